using System;
using HtmlAgilityPack;

namespace GeneralTools
{
    public static class HtmlTools
    {
        public delegate void ParseElementDelegate(HtmlNode targetElement, int row, int totalRows);

        /// <summary>
        /// Loads the page and calls parseElement once for each element that the XPath selects, with
        /// its zero-based row and the number of matches; where nothing matches, it is not called.
        /// </summary>
        public static void parsePage(Uri address, string xpath, ParseElementDelegate parseElement)
        {
            HtmlDocument document = new HtmlWeb().Load(address);
            HtmlNodeCollection elements = document.DocumentNode.SelectNodes(xpath);
            if (elements == null)
                return;

            for (int row = 0; row < elements.Count; row++)
            {
                parseElement(elements[row], row, elements.Count);
            }
        }
    }
}
