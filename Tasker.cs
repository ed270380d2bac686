/*
 * Runs queued actions one at a time on a single STA background thread. Spiderit starts the loop.
 * The loop runs the next action whenever the queue has one. It stops once Continue is cleared or
 * ten seconds pass since TaskTimer was last set, so callers reset TaskTimer to keep it running.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NicheTarget_Discovery
{
    public class Tasker
    {
        public Queue<Action> Tasklist;

        public bool Continue;


        public DateTime TaskTimer;

        public Tasker()
        {
            Continue = true;
            Tasklist = new Queue<Action>();
        }


        public void Addaction(Action action)
        {

            Tasklist.Enqueue(action);

        }


        public void Spiderit()
        {

            TaskTimer = DateTime.Now;

            Thread t = new Thread(new ThreadStart(Loopit));

            t.SetApartmentState(ApartmentState.STA);

            t.Start();

        }

        private void Loopit()
        {
            while (Continue)
            {


                // With an empty queue the loop spins without pausing until work arrives or the
                // time limit passes.
                if (Tasklist.Count > 0)
                {
                    try
                    {

                        // An exception from an action drops that action alone; the queue runs on.
                        Parallel.Invoke(
                       Tasklist.Dequeue()
                       );


                    }
                    catch (Exception)
                    {
                    }
                         

                }

                // The limit is checked after every pass, even a pass that just ran an action.
                if (TaskTimer.AddSeconds(10) < DateTime.Now)
                {
                    Continue = false;
                }
                

            }
        }
    }
}
