/*
 * Writes a deck out in three forms: a plain text list, a PDF of card pictures laid out in a grid,
 * and an HTML page with a folder of pictures beside it. The PDF and HTML exports fetch each
 * entry's picture once through MtgCardDownloader.GetCardImage and reuse it for every copy. They
 * size cards from Program.AppConfig, which must be set before either is called. Each export
 * replaces any file already at the target path.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using MtgLib;

namespace MtgPrinter
{
    public static class Exporters
    {
        static public void exportToTxt(string filename, List<DeckEntry> deck)
        {
            // OpenWrite does not truncate, so the old file is removed first; otherwise a shorter
            // list would leave the tail of the old file behind.
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }

            using (Stream s = File.OpenWrite(filename))
            {
                TextWriter tw = new StreamWriter(s);
                foreach (DeckEntry de in deck)
                {
                    // Quantity 4 and name Island give the line "4x Island".
                    tw.WriteLine(de.Quantity + "x " + de.CardName);
                }
                tw.Close();
                tw.Dispose();
            }
        }

        /// <summary>
        /// Receives the fraction of deck entries finished, ending at 1 after the last entry.
        /// </summary>
        public delegate void ReportExportingProgress(float percent);

        static public void exportToPdf(string filename, List<DeckEntry> deck, EExportPdfPageSize pageSize, ReportExportingProgress progressDelegate)
        {
            float cardWidthPoint, cardHeightPoint;
            iTextSharp.text.Image img;
            System.Drawing.Image cardImage;

            FileInfo fi = new FileInfo(filename);

            if (fi.Exists)
                fi.Delete();

            Document doc;

            // A card's size in millimetres over the page's size in millimetres gives the share of
            // the page it covers. On A4, which is 595 by 842 points, 6.3 cm gives 63 / 210 × 595 =
            // 178.5 points wide and 8.8 cm gives 88 / 297 × 842 ≈ 249.5 points high.
            switch (pageSize)
            { 
                case EExportPdfPageSize.Legal:
                    doc = new Document(PageSize.Legal);
                    cardWidthPoint = ((float)Program.AppConfig.CardWidthCM * 10 / 216) * PageSize.Legal.Width;
                    cardHeightPoint = ((float)Program.AppConfig.CardHeightCM * 10 / 356) * PageSize.Legal.Height;
                    break;
                case EExportPdfPageSize.Letter:
                    doc = new Document(PageSize.Letter);
                    cardWidthPoint = ((float)Program.AppConfig.CardWidthCM * 10 / 215.9f) * PageSize.Letter.Width;
                    cardHeightPoint = ((float)Program.AppConfig.CardHeightCM * 10 / 279.4f) * PageSize.Letter.Height;
                    break;
                case EExportPdfPageSize.A4:
                default:
                    doc = new Document(PageSize.A4);
                    cardWidthPoint = ((float)Program.AppConfig.CardWidthCM * 10 / 210) * PageSize.A4.Width;
                    cardHeightPoint = ((float)Program.AppConfig.CardHeightCM * 10 / 297) * PageSize.A4.Height;
                    break;
            }

            // Centres the grid by halving the leftover space. On A4, floor(595 / 178.5) = 3
            // columns use 535.5 points and leave 29.75 on each side; 3 rows of 249.5 leave about
            // 46.8 at top and bottom. A zero card size makes the decimal division throw.
            float marginWidthPoint = (doc.PageSize.Width - (float)Math.Floor((decimal)doc.PageSize.Width / (decimal)cardWidthPoint) * cardWidthPoint) / 2;
            float marginHeightPoint = (doc.PageSize.Height - (float)Math.Floor((decimal)doc.PageSize.Height / (decimal)cardHeightPoint) * cardHeightPoint) / 2;

            Stream pdfStream = System.IO.File.Create(filename);
            try
            {
                // GetInstance binds the document to the stream, and it comes before doc.Open so
                // the opened document writes there.
                PdfWriter writer = PdfWriter.GetInstance(doc, pdfStream);

                doc.Open();
                writer.SetFullCompression();
                doc.NewPage();

                // Cards fill rows from the bottom-left margin, because PDF coordinates grow
                // upward.
                float curX = marginWidthPoint, curY = marginHeightPoint;
                int c = 0;

                foreach (DeckEntry de in deck)
                {
                    // An entry whose picture is null places nothing, but it still counts toward
                    // progress.
                    cardImage = MtgCardDownloader.GetCardImage(de.CardName);

                    for (int i = 0; i < de.Quantity; i++)
                    {
                        if (cardImage != null)
                        {
                            // Re-encodes the picture as JPEG bytes so iTextSharp can build its
                            // image from them.
                            var jpeg = new MemoryStream();
                            cardImage.Save(jpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
                            img = iTextSharp.text.Image.GetInstance(jpeg.ToArray());

                            // Each copy is stretched to the configured card size, whatever the
                            // picture's own pixel size.
                            img.ScaleAbsolute(cardWidthPoint, cardHeightPoint);

                            img.SetAbsolutePosition(curX, curY);

                            doc.Add(img);

                            curX += img.ScaledWidth;

                            // Wraps when the next card would reach the right edge. On A4 the third
                            // card leaves curX at about 567, and 567 + 178.5 passes 595, so the
                            // next card starts a new row.
                            if (curX >= doc.PageSize.Width || curX + img.ScaledWidth >= doc.PageSize.Width)  
                            {
                                curX = marginWidthPoint;
                                curY += img.ScaledHeight;
                            }

                            // Starts a new page when the next row would reach the top, and resets
                            // the position to the bottom-left margin.
                            if (curY >= doc.PageSize.Height || curY + img.ScaledHeight >= doc.PageSize.Height) 
                            {
                                curX = marginWidthPoint;
                                curY = marginHeightPoint;
                                doc.NewPage();
                            }
                        }

                        // Runs for every copy, so cards placed side by side sit one point apart.
                        curX++;
                    }

                    // Disposed only after all copies of the entry are placed, since each copy
                    // re-encodes it.
                    if (cardImage != null)
                        cardImage.Dispose();

                    // Reports once per entry, not once per copy: after 2 of 4 entries the delegate
                    // receives 0.5.
                    if (progressDelegate != null)
                        progressDelegate((float)++c / deck.Count);
                }

                doc.Close();
            }
            finally
            {
                // iTextSharp.LGPLv2.Core leaves the stream open when the document closes, and an
                // error during the export must not leave the file open either.
                pdfStream.Close();
            }
        }

        /// <summary>
        /// "Two Words" becomes "Two_Words.jpg". exportToHtml uses this both for the saved file and
        /// for the img src, so the two always match.
        /// </summary>
        static string getDefaultCardPictureFilename(string cardName)
        {
            return cardName.Replace(' ', '_') + ".jpg";
        }

        /// <summary>
        /// Exports deck to html file
        /// 
        /// Size of card is determined by config
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="deck"></param>
        static public void exportToHtml(string filename, List<DeckEntry> deck, Graphics g, ReportExportingProgress progressDelegate)
        {
            // At 96 dpi there are 37.8 pixels per cm, so 6.3 cm gives 238 px and 8.8 cm gives
            // 332 px after truncation.
            decimal pixelsPerCmX = (decimal)g.DpiX / 2.54M;
            decimal pixelsPerCmY = (decimal)g.DpiY / 2.54M;

            int cardWidth = (int)(pixelsPerCmX * Program.AppConfig.CardWidthCM);
            int cardHeight = (int)(pixelsPerCmY * Program.AppConfig.CardHeightCM);

            // The method disposes the Graphics it was given once the DPI is read, so the caller
            // must not use it afterward.
            g.Dispose();

            FileInfo htmlFile = new FileInfo(filename);
            DirectoryInfo htmlFileDir = Directory.GetParent(filename);
            // For "deck.html" the pictures go into the folder "deck_Images" beside it.
            string imageDirname = Path.Combine(htmlFileDir.ToString(), htmlFile.Name.Replace(".html", "") + "_Images") + Path.DirectorySeparatorChar;

            if(!Directory.Exists(imageDirname))
            {
                Directory.CreateDirectory(imageDirname);
            }
            else
            {
                // Full path of all images, across all decks, will be different even when name is the same
                // Must always delete
                try
                {
                    // Recreating the folder empties it of pictures from an earlier export; a
                    // failure here is ignored and the export carries on.
                    Directory.Delete(imageDirname, true);
                    Directory.CreateDirectory(imageDirname);
                }
                catch (Exception)
                {
                    // Ignore folders that are in use
                }
            }
            // save all images

            foreach (DeckEntry de in deck)
            { 
                string imagePath = imageDirname + getDefaultCardPictureFilename(de.CardName);
                // Each entry's picture is saved once, whatever its quantity, and the page repeats
                // the img tag instead. Entries with no picture get no file, but their tags are
                // still written with the card name as alt text.
                System.Drawing.Image img = MtgCardDownloader.GetCardImage(de.CardName);

                if (img != null)
                {
                    img.Save(imagePath);
                    img.Dispose();
                }
            }
            
            // FileMode.Create truncates an existing file, so no delete is needed here, unlike the
            // text export.
            using (Stream s = File.Open(filename, FileMode.Create))
            {
                using (StreamWriter sw = new StreamWriter(s))
                {
                    sw.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3.org/TR/html4/loose.dtd\">");
                    sw.WriteLine("<html>\n<head>");
                    sw.WriteLine("<title>Mtg Deck</title>");
                    sw.WriteLine("<style type=\"text/css\">");
                    sw.WriteLine("img {");
                    sw.WriteLine("width: " + cardWidth + "px;");
                    sw.WriteLine("height: " + cardHeight + "px;");
                    sw.WriteLine("margin-right: 1px;");
                    sw.WriteLine("margin-bottom: 1px;");
                    sw.WriteLine("margin-left: 0px;");
                    sw.WriteLine("margin-top: 0px;");
                    sw.WriteLine("padding: 0px;");
                    sw.WriteLine("}");
                    sw.WriteLine("body {");
                    sw.WriteLine("padding: 0;");
                    sw.WriteLine("margin: 0;");
                    sw.WriteLine("border: none;");
                    sw.WriteLine("}");
                    sw.WriteLine("</style>");
                    sw.WriteLine("</head>");
                    sw.WriteLine("<body>");

                    foreach (DeckEntry de in deck)
                    {
                        for (int i = 0; i < de.Quantity; i++)
                        {
                            // The src is relative to the page, so the page and its _Images folder
                            // must stay side by side.
                            sw.Write("<img src=\"{0}{1}\" alt=\"{2}\"/>",
                                htmlFile.Name.Replace(".html", "") + "_Images/",
                                getDefaultCardPictureFilename(de.CardName),
                                de.CardName);
                        }
                    }

                    sw.WriteLine();
                    sw.WriteLine("</body>");
                    sw.WriteLine("</html>");

                    sw.Close();
                    sw.Dispose();
                }
            }
        }
    }
}
