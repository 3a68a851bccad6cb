using System.Collections.Generic;
using System.IO;
using MtgLib;
using Xunit;

namespace MtgPrinter.Tests
{
    public class ExportTests
    {
        private readonly string folder = Ui.NewFolder();

        [Fact]
        public void TxtListsOneLinePerEntryAndReplacesTheFile()
        {
            string file = Path.Combine(folder, "deck.txt");
            File.WriteAllText(file, "an older and much longer list\nof cards\nthan the new one\n");

            Exporters.exportToTxt(file, new List<DeckEntry> { new DeckEntry("Forest", 4), new DeckEntry("Llanowar Elves", 2) });

            Assert.Equal(new[] { "4x Forest", "2x Llanowar Elves" }, File.ReadAllLines(file));
        }
    }
}
