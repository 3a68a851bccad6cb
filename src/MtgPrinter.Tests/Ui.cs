using System;
using System.IO;
using System.Threading;
using Xunit;

// The forms, Program.AppConfig and MtgCardDownloader's settings are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MtgPrinter.Tests
{
    static class Ui
    {
        /// <summary>
        /// Runs the action on a new STA thread, as the program runs its forms, and rethrows its
        /// error.
        /// </summary>
        public static void Run(Action action)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception exp) { error = exp; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)), "the forms did not close");
            if (error != null)
                throw new Exception("failed on the UI thread", error);
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "MtgPrinterTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
