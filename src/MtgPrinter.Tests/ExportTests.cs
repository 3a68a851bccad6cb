/*
 * Runs the three exporters on one deck of seven copies, one of which names a card that cannot be
 * found. Text export lists the entries, PDF export places one picture per found copy and reports
 * progress ending at 1, and HTML export writes an img tag per copy and saves each found card's
 * picture once, in a folder named after the output file. The constructor resets the shared
 * settings and turns disk caching off before each test.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using MtgLib;
using Xunit;

namespace MtgPrinter.Tests
{
    public class ExportTests
    {
        private readonly string folder = Ui.NewFolder();

        /// <summary>
        /// Six copies of known cards, and one unknown card.
        /// </summary>
        private readonly List<DeckEntry> deck = new List<DeckEntry>
        {
            new DeckEntry("Forest", 4), new DeckEntry("Llanowar Elves", 2), new DeckEntry("No Such Card", 1)
        };

        public ExportTests()
        {
            Program.AppConfig = new MtgPrinterConfiguration();
            MtgCardDownloader.DownloadPicturesFrom = EDownloadPicturesFrom.MagicCards_info;
            MtgCardDownloader.AllowDiskCaching = false;
        }

        [Fact]
        public void TxtListsOneLinePerEntryAndReplacesTheFile()
        {
            string file = Path.Combine(folder, "deck.txt");
            // The old content is longer than the new output, so any leftover line would show if
            // the export wrote over the file in place instead of replacing it.
            File.WriteAllText(file, "an older and much longer list\nof cards\nthan the new one\n");

            Exporters.exportToTxt(file, deck.Take(2).ToList());

            Assert.Equal(new[] { "4x Forest", "2x Llanowar Elves" }, File.ReadAllLines(file));
        }

        [Fact]
        public void PdfHoldsOnePicturePerCopyOfAKnownCard()
        {
            string file = Path.Combine(folder, "deck.pdf");
            var progress = new List<float>();

            Exporters.exportToPdf(file, deck, EExportPdfPageSize.Letter, progress.Add);

            var reader = new PdfReader(file);
            // 612 points is the width of a Letter page (8.5 inches at 72 points per inch), so the
            // requested page size was used.
            Assert.Equal(612, reader.GetPageSize(1).Width);
            string content = File.ReadAllText(file);
            // Counts image objects in the raw PDF: 4 Forest plus 2 Llanowar Elves gives 6, and the
            // unknown card adds none.
            Assert.Equal(6, Regex.Matches(content, @"/Subtype\s*/Image").Count);
            Assert.Equal(1f, progress.Last());
        }

        [Fact]
        public void HtmlShowsOneImagePerCopyFromTheFolderBesideIt()
        {
            string file = Path.Combine(folder, "deck.html");

            Exporters.exportToHtml(file, deck, Graphics.FromImage(new Bitmap(1, 1)), null);

            string[] sources = Regex.Matches(File.ReadAllText(file), "<img src=\"([^\"]*)\"").Cast<Match>()
                .Select(m => m.Groups[1].Value).ToArray();
            // Every one of the seven copies gets a tag, the unknown card included, but only the
            // two found cards get a file.
            Assert.Equal(7, sources.Length);
            Assert.Equal(4, sources.Count(s => s == "deck_Images/Forest.jpg"));
            Assert.Equal(new[] { "Forest.jpg", "Llanowar_Elves.jpg" },
                Directory.GetFiles(Path.Combine(folder, "deck_Images")).Select(Path.GetFileName).OrderBy(f => f));
        }
    }
}
