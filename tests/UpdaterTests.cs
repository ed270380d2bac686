/*
 * Checks that Updater.CheckUpdate writes the update file with its URL, VERSION and PROCID fields
 * and starts the updater program. The updater's printed output is captured by redirecting this
 * process's standard output at the descriptor level.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using NicheTarget_Discovery;
using Xunit;

namespace NicheTargetDiscovery.Tests
{
    public class UpdaterTests
    {
        /// <summary>
        /// The libc calls work on raw file descriptors, so this test runs only where libc can be
        /// loaded.
        /// </summary>
        [DllImport("libc")]
        static extern int dup(int fd);
        [DllImport("libc")]
        static extern int dup2(int fd, int fd2);

        [Fact]
        public void CheckUpdateWritesTheUpdateFileAndStartsTheUpdater()
        {
            string fields = "URL=https://updates.example/appcasts/keywordsjeet.xml|VERSION=1.7|PROCID=" + Process.GetCurrentProcess().Id;
            string printed = Path.GetTempFileName();
            // The updater inherits this process's standard output: point it at a file while it starts.
            using (FileStream file = File.OpenWrite(printed))
            {
                // Descriptor 1 is saved, pointed at the file while CheckUpdate starts the child,
                // then restored. Console.SetOut alone would not reach a child process.
                int stdout = dup(1);
                dup2(file.SafeFileHandle.DangerousGetHandle().ToInt32(), 1);
                new Updater(AppDomain.CurrentDomain.BaseDirectory).CheckUpdate();
                dup2(stdout, 1);
            }
            string updateFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Teknikforce", "jeetupdate.txt");
            Assert.Equal(fields, File.ReadAllText(updateFile));
            // The updater runs on its own, so the file is polled for up to ten seconds (100 × 100
            // ms).
            for (int i = 0; i < 100 && !File.ReadAllText(printed).Contains("PROCID"); i++)
                Thread.Sleep(100);
            // Each |-separated field is expected on its own line, in order.
            Assert.Equal(fields.Replace("|", Environment.NewLine) + Environment.NewLine, File.ReadAllText(printed));
        }
    }
}
