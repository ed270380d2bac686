/*
 * Grows a keyword tree from one root keyword and runs each newly listed keyword's child lookup on
 * a Tasker worker thread. Harvest lists the root and starts the worker. Each lookup that reports
 * children through GotChildren gets them listed and their own lookups queued. This goes on until
 * the target level or count is reached, a lookup finds nothing while the queue is empty, or
 * Continue is cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace NicheTarget_Discovery
{
    public class Harvestor
    {
        Globals.Keyword _root;
        public int TargetLevel;
        public int TargetCount;
        public int CurCount;
        public int CurDepth;
        public List<Globals.Keyword> Keywords = new List<Globals.Keyword>();
        /// <summary>
        /// Every listed keyword, each followed by the literal two-character separator "/n" rather
        /// than a newline.
        /// </summary>
        public string KeyTxt = "";
        public bool Continue = true;
        public event StatusHandler StatusUpdated;
        public event AllDoneHandler Alldone;
        private Tasker tasker;


        public Harvestor(string keyword, int targetLevel, int targetCount)
        {
            _root = new Globals.Keyword
            {
                KWord = keyword,
                Level = 0,
            };
            TargetCount = targetCount;
            TargetLevel = targetLevel;
            tasker = new Tasker();
        }





        public void Harvest()
        {
            Process(_root);
            tasker.Spiderit();

        }

        public Globals.Keyword KeyMap
        {
            get
            {
                return _root;
            }
        }


        public delegate void StatusHandler(int curkeywcount,int curlevel);

        public delegate void AllDoneHandler();

        private void Process(Globals.Keyword keyword)
        {
          
            if (Continue)
            {
                 // Both sides are wrapped in "/n" so only whole entries match: with KeyTxt
                 // "cat/ndog/n", "og" is tested as "/nog/n" against "/ncat/ndog/n" and counts as
                 // new.
                 if (!("/n" + KeyTxt).Contains("/n" + keyword.KWord + "/n"))
                {
                    KeyTxt = KeyTxt + keyword.KWord + "/n";

                    // The keyword itself is listed, so its children also hang under KeyMap.
                    keyword.Indepos = Keywords.Count;
                    Keywords.Add(keyword);

                 // Only the keyword just listed is looked up; a repeated keyword queues nothing.
                keyword.GotChildren += GotChildrenEvent;

                tasker.Addaction(keyword.GetChildren);

                }
                
                // Status goes out for duplicates too, and reports the level of the keyword just
                // processed, not the deepest level reached.
                CurDepth = keyword.Level;
                CurCount = Keywords.Count;

                if (StatusUpdated != null)

                    StatusUpdated(CurCount,CurDepth);


            }
            else
            {
                // Once Continue is false, the next keyword processed stops the worker loop and
                // drops the lookups still queued.
                tasker.Continue = false;
                tasker.Tasklist.Clear();
                
            }
        }

        private void GotChildrenEvent(Globals.Keyword sender)
        {
            // Each result resets the idle timer, so Tasker's ten-second cutoff counts from the
            // last lookup that answered.
            tasker.TaskTimer = DateTime.Now;

            if (sender.Children == null || sender.Children.Count==0)
            {
               // A childless result ends the run only when nothing is left in the queue.
               if (tasker.Tasklist.Count==0)
                {
                    tasker.Continue = false;
                }
            }

                // With TargetLevel 2, a sender at level 1 has its children processed but one at
                // level 2 does not, and Alldone is raised again for each such result.
                if (sender.Level < TargetLevel && Keywords.Count < TargetCount && tasker.Continue)
                {
                    // The count is checked once before the loop, so Keywords can pass TargetCount
                    // by up to one sender's children.
                    foreach (Globals.Keyword kw in sender.Children ?? new List<Globals.Keyword>()) Process(kw);
                }
                 else
                 {
                    tasker.Continue = false;

                    if (Alldone != null)

                        Alldone();
                 }

   
        }
    }
}
