/*
 * Drives harvests against the local suggestion server started by Stub. The tests cover the Go
 * button's result in the main window, input checks, level and count limits, duplicate handling and
 * the task queue's behaviour after a failure.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NicheTarget_Discovery;
using Xunit;

namespace NicheTargetDiscovery.Tests
{
    public class HarvestTests
    {
        // The first ten phrases of stubs/phrases.txt that start with "dog".
        static readonly string[] DogSuggestions = { "dog training", "dog training tips", "dog food", "dog toys", "dog beds",
            "dog grooming", "dog names", "dog breeds", "dog walking", "dog health" };

        [Fact]
        public void GoListsTheHarvestInTheMainWindow()
        {
            Stub.Lookups();
            Globals.Main = new Main();
            Globals.Main.Show();
            new HarvestSettings().btnGo("dog", "1", "20");
            ListView list = (ListView)Globals.Main.Controls["lvKeywords"];
            // The seed comes first, at level 0, followed by its ten suggestions in the server's
            // list order. With one level, none of them is expanded further.
            Assert.Equal(new[] { "dog" }.Concat(DogSuggestions), list.Items.Cast<ListViewItem>().Select(i => i.Text));
            // Row 1 holds "dog training" at level 1, and its competition of 3 is the number of
            // phrases containing it.
            Assert.Equal(new[] { "dog training", "1", "3" }, list.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            Globals.Main.Close();
        }

        [Theory]
        [InlineData(" ", "1", "20")]
        [InlineData("dog", "x", "20")]
        [InlineData("dog", "1", "x")]
        [InlineData("a keyword longer than 150 characters ..................................................................................................................", "1", "20")]
        public void InvalidSettingsWarnAndStartNothing(string keyword, string levels, string count)
        {
            List<string> shown = new List<string>();
            // The timer ticks inside whatever modal loop btnGo starts. Each tick records and
            // closes every open form, so the test cannot hang on a dialog.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    shown.Add(form.GetType().Name);
                    form.Close();
                }
            };
            closer.Start();
            new HarvestSettings().btnGo(keyword, levels, count);
            closer.Stop();
            // Exactly one form must open and it must not be the harvest dialog, so bad input only
            // warns.
            Assert.Single(shown);
            Assert.NotEqual("HarvestWait", shown[0]);
        }

        static Harvestor Harvest(string seed, int levels, int count)
        {
            Harvestor harvestor = new Harvestor(seed, levels, count);
            ManualResetEvent done = new ManualResetEvent(false);
            harvestor.Alldone += () => done.Set();
            harvestor.Harvest();
            // The test blocks until Alldone fires and fails after 30 seconds instead of hanging.
            Assert.True(done.WaitOne(30000));
            return harvestor;
        }

        [Fact]
        public void LevelsAndCountBoundTheHarvest()
        {
            Stub.Lookups();
            Harvestor oneLevel = Harvest("dog", 1, 20);
            Assert.Equal(new[] { "dog" }.Concat(DogSuggestions), oneLevel.Keywords.Select(k => k.KWord));
            Assert.Equal(new[] { 0 }.Concat(Enumerable.Repeat(1, 10)), oneLevel.Keywords.Select(k => k.Level));
            Assert.Equal(DogSuggestions, oneLevel.KeyMap.Children.Select(k => k.KWord));
            // Called only to empty the log of the one-level run's requests.
            Stub.Lookups();

            // "dog training tips for puppies" is suggested for both "dog training" and "dog training tips".
            List<Globals.Keyword> twoLevels = Harvest("dog", 2, 20).Keywords;
            string[] lookups = Stub.Lookups();
            Assert.Equal(new[] { "dog training tips for puppies", "dog food recipes" }, twoLevels.Skip(11).Select(k => k.KWord));
            Assert.All(twoLevels.Skip(11), k => Assert.Equal(2, k.Level));
            // Each keyword is looked up once and listed once, even where two parents suggest it.
            // That makes twelve suggestion requests in all.
            Assert.Equal(lookups.Distinct(), lookups);
            Assert.Equal(12, lookups.Length);

            // The count is checked before a keyword's children are listed, so all of the seed's come.
            Assert.Equal(11, Harvest("dog", 3, 5).Keywords.Count);

            // "cat food" ends the earlier "cat treats and cat food" and is listed all the same.
            Assert.Contains("cat food", Harvest("cat", 1, 20).Keywords.Select(k => k.KWord));
        }

        [Fact]
        public void AFailedLookupLeavesTheQueuedOnesRunning()
        {
            Tasker tasker = new Tasker();
            ManualResetEvent ran = new ManualResetEvent(false);
            // The first queued action throws. The second must still run, so one failed lookup does
            // not stall the rest of the queue.
            tasker.Addaction(() => { throw new System.Net.WebException(); });
            tasker.Addaction(() => ran.Set());
            tasker.Spiderit();
            Assert.True(ran.WaitOne(5000));
            tasker.Continue = false;
        }
    }
}
