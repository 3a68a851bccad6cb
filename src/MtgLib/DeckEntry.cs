/*
 * Serializable deck line pairing a card name with a copy count; the constructors never set
 * Edition.
 */
using System;

namespace MtgLib
{
    [Serializable]
    public class DeckEntry
    {
        public string CardName { get; set; }

        public int Quantity { get; set; }

        public string Edition { get; set; }

        public DeckEntry()
        { }

        public DeckEntry(string cardName, int quantity)
        {
            CardName = cardName;
            Quantity = quantity;
        }
    }
}
