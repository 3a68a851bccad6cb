/*
 * Checks MtgDeck's XML round trip. A saved deck reads back with its names, quantities and order,
 * and a second save replaces the first file rather than adding to it. A read that finds no file
 * returns false and keeps the deck's list. Each test gets its own new folder, so no file carries
 * over from another test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MtgLib;
using Xunit;

namespace MtgPrinter.Tests
{
    public class DeckTests
    {
        private readonly string file = Path.Combine(Ui.NewFolder(), "deck.xml");

        private static MtgDeck deck(params DeckEntry[] entries)
        {
            return new MtgDeck(entries.ToList());
        }

        [Fact]
        public void SavedDeckOpensAgain()
        {
            deck(new DeckEntry("Forest", 4), new DeckEntry("Llanowar Elves", 2)).serialize(file);

            var opened = new MtgDeck();
            Assert.True(opened.deserialize(file));

            // XmlSerializer names the root of a list of DeckEntry this way, so the file holds the
            // bare entry list and not a wrapper object.
            Assert.Equal("ArrayOfDeckEntry", XDocument.Load(file).Root.Name.LocalName);
            Assert.Equal(new[] { "Forest", "Llanowar Elves" }, opened.DeckEntries.Select(e => e.CardName));
            Assert.Equal(new[] { 4, 2 }, opened.DeckEntries.Select(e => e.Quantity));
        }

        [Fact]
        public void ShorterDeckReplacesTheFileWhole()
        {
            deck(new DeckEntry("Forest", 4), new DeckEntry("Llanowar Elves", 2)).serialize(file);
            deck(new DeckEntry("Shock", 1)).serialize(file);

            var opened = new MtgDeck();
            opened.deserialize(file);

            Assert.Equal("Shock", opened.DeckEntries.Single().CardName);
        }

        [Fact]
        public void MissingFileLeavesTheDeckAsItWas()
        {
            var entries = new List<DeckEntry> { new DeckEntry("Forest", 4) };
            var kept = new MtgDeck(entries);

            // Nothing was saved to this path, so there is no file to read.
            Assert.False(kept.deserialize(file));
            // Same reference, not merely equal contents: the deck must still hold the very list it
            // was built with.
            Assert.Same(entries, kept.DeckEntries);
        }
    }
}
