/*
 * Runs the program's real entry point and checks how it loads settings.xml from its work folder.
 * With no file it starts on defaults and writes them to the file. With an unreadable file it first
 * shows an ExceptionForm, then uses defaults and writes them over the file. A saved file's values
 * reach Program.AppConfig and the downloader. Each instance moves the work folder into a new
 * temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GeneralTools;
using MtgLib;
using Xunit;

namespace MtgPrinter.Tests
{
    public class StartTests
    {
        private readonly string settingsFile;

        public StartTests()
        {
            // Mono puts ApplicationData under XDG_CONFIG_HOME.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Ui.NewFolder());
            // The file name is added by concatenation, so the work path is taken to end with a
            // separator.
            settingsFile = Program.getWorkpath() + "settings.xml";
        }

        /// <summary>
        /// Runs Program.Main; each window it opens is recorded and closed as soon as it is idle.
        /// </summary>
        private static List<string> runProgram()
        {
            var windows = new List<string>();
            // Cleared, so the values checked afterwards can only have been set by the program's
            // start.
            Program.AppConfig = null;
            Ui.Run(() =>
            {
                EventHandler closeWindows = (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        windows.Add(form.GetType().Name);
                        form.Close();
                    }
                };
                Application.Idle += closeWindows;
                try
                {
                    typeof(Program).Assembly.EntryPoint.Invoke(null, null);
                }
                finally
                {
                    // Application.Idle is static, so the handler is removed even on failure;
                    // otherwise it would keep closing windows in later tests.
                    Application.Idle -= closeWindows;
                }
            });
            return windows;
        }

        [Fact]
        public void MissingSettingsGiveDefaultsWrittenOnClose()
        {
            List<string> windows = runProgram();

            // Distinct, since the handler may record the same window more than once before it has
            // closed.
            Assert.Equal(new[] { "Form1" }, windows.Distinct());
            var written = ApplicationConfiguration.Deserialize<MtgPrinterConfiguration>(settingsFile);
            // 8.8 cm and A4 are the values a new MtgPrinterConfiguration is expected to start
            // with.
            Assert.Equal(8.8M, written.CardHeightCM);
            Assert.Equal(EExportPdfPageSize.A4, written.PdfPageSize);
        }

        [Fact]
        public void UnreadableSettingsShowTheErrorAndUseDefaults()
        {
            Directory.CreateDirectory(Program.getWorkpath());
            File.WriteAllText(settingsFile, "not settings");

            List<string> windows = runProgram();

            Assert.Equal(new[] { "ExceptionForm", "Form1" }, windows.Distinct());
            // The default width of 6.3 cm is checked twice: in memory and in the file written back
            // on close.
            Assert.Equal(6.3M, Program.AppConfig.CardWidthCM);
            Assert.Equal(6.3M, ApplicationConfiguration.Deserialize<MtgPrinterConfiguration>(settingsFile).CardWidthCM);
        }

        [Fact]
        public void SavedSettingsReachTheDownloader()
        {
            var settings = new MtgPrinterConfiguration
            {
                DownloadPicturesFrom = EDownloadPicturesFrom.MtgVault_com,
                PdfPageSize = EExportPdfPageSize.Letter,
                AllowDiskCaching = false,
                MaxCacheSize = 5000,
                RemoveFromCacheAfter = 3,
            };
            ApplicationConfiguration.Serialize(settings, settingsFile);

            runProgram();

            Assert.Equal(EExportPdfPageSize.Letter, Program.AppConfig.PdfPageSize);
            Assert.Equal(EDownloadPicturesFrom.MtgVault_com, MtgCardDownloader.DownloadPicturesFrom);
            Assert.False(MtgCardDownloader.AllowDiskCaching);
            Assert.Equal(5000, MtgCardDownloader.DiskCacheMaxSize);
            Assert.Equal(TimeSpan.FromDays(3), MtgCardDownloader.DiskCacheRemoveAfter);
            // The cache folder comes from the work folder, not from the saved settings.
            Assert.Equal(Path.Combine(Program.getWorkpath(), "Cache") + Path.DirectorySeparatorChar, MtgCardDownloader.DiskCachePath);
        }
    }
}
