/*
 * Holds a deck as a list of entries and saves or loads only that list as XML, so no other deck
 * state round-trips.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace MtgLib
{
	[Serializable]
	public class MtgDeck
	{
		public List<DeckEntry> DeckEntries { get; set; }

		public MtgDeck() {}

		public MtgDeck(List<DeckEntry> deckEntries)
		{
			DeckEntries = deckEntries;
		}

		public bool deserialize(string path)
		{
			// A missing file returns false and leaves DeckEntries untouched; otherwise the list is
			// replaced.
			if (!File.Exists(path)) return false;
			using (Stream stream = File.OpenRead(path)) {
				var serializer = new XmlSerializer(typeof(List<DeckEntry>));
				DeckEntries = (List<DeckEntry>)serializer.Deserialize(stream);
			}
			return true;
		}

		public void serialize(string path)
		{
			// OpenWrite does not truncate, so without this delete a shorter write would leave
			// stale trailing bytes.
			if (File.Exists(path)) File.Delete(path);
			var serializer = new XmlSerializer(typeof(List<DeckEntry>));
			using (Stream writer = File.OpenWrite(path))
			{
				serializer.Serialize(writer, DeckEntries);
			}
		}
	}
}
