/*
 * Holds a card's text fields and the editions it appeared in, and MTGCard pairs that content with
 * a picture.
 */
using System;
using System.Collections.Generic;

namespace MtgLib
{
    [Serializable]
    class MTGCardContent
    {
        public MTGCardContent()
        { }

        public string Name { get; set; }

        public string Text { get; set; }

        public string FlavorText { get; set; }

        public string Type { get; set; }

        public string ManaCost { get; set; }

        protected List<string> _editions = new List<string>();
        /// <summary>
        /// The getter always returns the list created with the object, so callers fill Editions by
        /// adding to it and cannot replace it.
        /// </summary>
        public List<string> Editions
        {
            get
            {
                return _editions;
            }
        }
    }

    class MTGCard
    {
        public MTGCard()
        { }

        public MTGCardContent cardContent { get; set; }
        public System.Drawing.Image cardPicture { get; set; }
    }
}
