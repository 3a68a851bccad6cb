/*
 * Fetches a card picture by name, first from a local disk cache and otherwise by scraping one of
 * two card sites chosen by DownloadPicturesFrom, then writes a successful download back into the
 * cache. GetCardImage drives the path: getImageFromCache prunes the cache through CheckCache
 * before loading the file named by getDefaultCardPictureFilename, and downloadCardPicture
 * dispatches to a site routine. Each site routine builds a query URL, hands an XPath and a
 * callback to GeneralTools.HtmlTools.parsePage, and downloads the image that the callback picks.
 * All settings are static and shared process-wide, and one ReaderWriterLockSlim orders cache reads
 * against cache writes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using HtmlAgilityPack;

namespace MtgLib
{
    public static class MtgCardDownloader
    {
        /// <summary>
        /// When false, GetCardImage and getImageFromCache bypass the disk cache entirely; it starts
        /// as true.
        /// </summary>
        public static bool AllowDiskCaching
        {
            get { return _allowCaching; }
            set
            {
                _allowCaching = value;
            }
        }

        /// <summary>
        /// Joined to the file name by plain string concatenation, so it needs a trailing directory
        /// separator for files to land inside the directory; null or empty disables cache reads,
        /// writes and pruning.
        /// </summary>
        public static string DiskCachePath { get; set; }

        /// <summary>
        /// Byte limit on the summed size of cache files; zero means CheckCache applies no size
        /// limit.
        /// </summary>
        public static long DiskCacheMaxSize { get; set; }

        public static EDownloadPicturesFrom DownloadPicturesFrom
        {
            get { return _downloadFrom; }
            set
            {
                _downloadFrom = value;
            }
        }

        /// <summary>
        /// Age after file creation at which CheckCache deletes a cached file; zero turns age
        /// pruning off, and the default is 14 days.
        /// </summary>
        public static TimeSpan DiskCacheRemoveAfter
        {
            get
            {
                return _diskCacheRemoveAfter;
            }
            set
            {
                _diskCacheRemoveAfter = value;
            }
        }

        /// <summary>
        /// Returns null when the cache misses and the chosen site yields no picture; only a
        /// non-null download is saved, and exceptions from the download reach the caller.
        /// </summary>
        public static Image GetCardImage(string cardName)
        {
            Image outImage = null;

            if (AllowDiskCaching)
            {
                outImage = getImageFromCache(cardName);
                if (outImage != null)
                    return outImage;
            }

            outImage = downloadCardPicture(cardName);

            if (AllowDiskCaching && outImage != null)
            {
                saveImageToCache(cardName, outImage);
            }
            return outImage;
        }

        /// <summary>
        /// Prunes the cache oldest-first, deleting files while the total exceeds DiskCacheMaxSize
        /// or while a file is older than DiskCacheRemoveAfter, and stops at the first file that
        /// passes both tests.
        /// </summary>
        private static void CheckCache()
        {
            if (string.IsNullOrEmpty(DiskCachePath))
                return;

            if (!Directory.Exists(DiskCachePath))
                return;

            List<string> fileList = Directory.GetFiles(DiskCachePath).ToList();

            // Sorting by creation time puts the oldest files first, so size pruning removes the
            // oldest entries before newer ones.
            fileList.Sort((n1, n2) =>
            {
                FileInfo fileInfo1 = new FileInfo(n1);
                FileInfo fileInfo2 = new FileInfo(n2);
                return fileInfo1.CreationTime.CompareTo(fileInfo2.CreationTime);
            });

            long currentSize = 0;
            foreach (var curFile in fileList)
            {
                FileInfo curFileinfo = new FileInfo(curFile);
                currentSize += curFileinfo.Length;
            }

            foreach (var curFile in fileList)
            {
                FileInfo curFileinfo = new FileInfo(curFile);
                long fileSize = curFileinfo.Length;


                // Example: with a 10 MB limit and 12 MB of files, the oldest files are deleted one
                // by one until the running total is 10 MB or less.
                if (DiskCacheMaxSize != 0 && currentSize > DiskCacheMaxSize)
                {
                    try
                    {
                        try
                        {
                            File.Delete(curFile);
                        }
                        catch (IOException)
                        {
                        }
                        continue; // to the next file
                    }
                    finally
                    {
                        // The size is subtracted even when the delete failed with IOException and
                        // the file remains, so the running total treats it as gone.
                        currentSize -= fileSize;
                    }
                }

                if (DiskCacheRemoveAfter != TimeSpan.Zero && curFileinfo.CreationTime + DiskCacheRemoveAfter < DateTime.Now)
                {
                    try
                    {
                        try
                        {
                            File.Delete(curFile);
                        }
                        catch (IOException)
                        {
                        }
                        continue; // to the next file
                    }
                    finally
                    {
                        currentSize -= fileSize;
                    }
                }

                // Files are in creation order, so once a file is still within its age the later
                // ones are too and the scan ends; it also ends here when no size limit is set.
                if (curFileinfo.CreationTime + DiskCacheRemoveAfter >= DateTime.Now ||
                    DiskCacheMaxSize == 0 || DiskCacheMaxSize < currentSize)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Runs CheckCache on every call, so pruning happens as a side effect of lookups; returns
        /// null for a null name, disabled caching, a missing directory or a missing file.
        /// </summary>
        public static Image getImageFromCache(string cardName)
        {
            if (cardName == null)
                return null;

            if (!AllowDiskCaching)
            {
                return null;
            }

            CheckCache();

            if (string.IsNullOrEmpty(DiskCachePath))
                return null;

            if (!Directory.Exists(DiskCachePath))
                return null;

            string imagePath = DiskCachePath + getDefaultCardPictureFilename(cardName);

            if (File.Exists(imagePath))
            {
                // The read lock keeps saveImageToCache from writing while the file is opened;
                // Image.FromFile keeps the file locked until the returned Image is disposed, so a
                // later delete of it may fail and be ignored.
                _diskRWL.EnterReadLock();
                Image image;
                try
                {
                    image = Image.FromFile(imagePath);
                }
                finally
                {
                    _diskRWL.ExitReadLock();
                }
                return image;
            }

            return null;
        }

        /// <summary>
        /// Example: "Card: Name Two" becomes "Card:_Name_Two" after the space pass and
        /// "Card__Name_Two.jpg" after the colon pass; only spaces and colons are replaced.
        /// </summary>
        public static string getDefaultCardPictureFilename(string cardName)
        {
            return cardName.Replace(' ', '_').Replace(':', '_') + ".jpg";
        }

        /// <summary>
        /// Replaces an existing file by deleting it first; errors from the delete and from the save
        /// are ignored, so a failed write just leaves no cached picture.
        /// </summary>
        private static void saveImageToCache(string cardName, Image cardImage)
        {
            if (string.IsNullOrEmpty(DiskCachePath))
                return;

            if (!Directory.Exists(DiskCachePath))
                Directory.CreateDirectory(DiskCachePath);

            string imagePath = DiskCachePath + getDefaultCardPictureFilename(cardName);

            if (File.Exists(imagePath))
            {
                try
                {
                    File.Delete(imagePath);
                }
                catch (Exception) { }
            }


            // The write lock excludes readers in getImageFromCache during the save; since save
            // errors are caught, ExitWriteLock is reached after a failed save too.
            _diskRWL.EnterWriteLock();
            try
            {
                cardImage.Save(imagePath);
            }
            catch (Exception) { }
            _diskRWL.ExitWriteLock();
        }


        /// <summary>
        /// Any enum value not listed falls to the default label and uses the MagicCards_info
        /// routine.
        /// </summary>
        public static Image downloadCardPicture(string cardName)
        {
            switch (_downloadFrom)
            {
                default:
                case EDownloadPicturesFrom.MagicCards_info:
                    return downloadCardPictureMagicCards(cardName);
                case EDownloadPicturesFrom.MtgVault_com:
                    return downloadCardPictureMtgVault(cardName);
            }
        }

        
        /// <summary>
        /// Trims the name and turns spaces into plus signs for the query string; no other
        /// characters are escaped.
        /// </summary>
        private static string constructAddressMtgVault(string cardName)
        {
            if (cardName == null)
                return null;
            cardName = cardName.Trim();

            cardName = cardName.Replace(' ', '+');

            string targetLocation =
                string.Format("http://mtgvault.com/ViewCard.aspx?CardName={0}",
                               cardName);
            return targetLocation;
        }


        /// <summary>
        /// Joins a relative src to the site root, adding a slash only when the path lacks one;
        /// target must be non-empty because its first character is read.
        /// </summary>
        private static string getImageAddressMtgVault(string target)
        {
            if (target[0] == '/')
            {
                return "http://mtgvault.com" + target;
            }
            
            return "http://mtgvault.com/" + target;
        }

        /// <summary>
        /// The callback stores its download in the captured outImage, which is returned once
        /// parsePage returns; it stays null when no element qualifies.
        /// </summary>
        private static Image downloadCardPictureMtgVault(string cardName)
        {
            if (cardName == null)
                return null;

            Image outImage = null;
            try
            {
                Uri siteAddress = new Uri(constructAddressMtgVault(cardName));

                string xpath = "//img[@id='ctl00_ContentPlaceHolder1_Image_Card']";

                GeneralTools.HtmlTools.ParseElementDelegate del = (HtmlNode targetElement, int row, int totalRows) =>
                {
                    // An img with no src is skipped, which also guarantees getImageAddressMtgVault
                    // gets a non-empty string.
                    string url = targetElement.GetAttributeValue("src", "");
                    if (url.Length < 1)
                    {
                        return;
                    }
                    string[] urlParts = url.Split('/');
                    string filename = urlParts.Last();

                    // This file name is taken to mean the card has no picture, so the result is
                    // reset to null instead of downloading it.
                    if (filename.Equals("nopicture.jpg"))
                    {
                        outImage = null;
                        return;
                    }
                    
                    var client = (HttpWebRequest)WebRequest.Create(getImageAddressMtgVault(url));
                    // Timeout is in milliseconds, so GetResponse waits up to 30 seconds.
                    client.Timeout = 30000;
                    using (var response = (HttpWebResponse)client.GetResponse())
                    using (var str = response.GetResponseStream())
                    {
                        // Image.FromStream needs its stream for as long as the image lives, so the
                        // picture is copied into one that stays open.
                        var picture = new MemoryStream();
                        str.CopyTo(picture);
                        outImage = Image.FromStream(picture);
                    }
                    client.Abort();
                };

                GeneralTools.HtmlTools.parsePage(siteAddress, xpath, del);
            }
            catch (Exception)
            {
                // Rethrows unchanged, so parse, network and image errors reach GetCardImage's
                // caller with their stack intact.
                throw;
            }

            return outImage;
        }

        /// <summary>
        /// Builds the search URL from the trimmed name with spaces turned into plus signs; other
        /// characters are not escaped.
        /// </summary>
        private static string constructAddressMagicCards(string cardName)
        {
            if (cardName == null)
                return null;
            cardName = cardName.Trim();

            cardName = cardName.Replace(' ', '+');

            string targetLocation =
                string.Format("http://magiccards.info/query?q=!{0}", cardName);

            return targetLocation;
        }

        /// <summary>
        /// An absolute http src is used as is; otherwise it is joined to the site root like the
        /// MtgVault_com case.
        /// </summary>
        private static string getImageAddressMagicCards(string target)
        {
            if (target.StartsWith("http://"))
                return target;

            if (target[0] == '/')
            {
                return "http://magiccards.info" + target;
            }
            return "http://magiccards.info/" + target;
        }

        private static Image downloadCardPictureMagicCards(string cardName)
        {
            if (cardName == null)
                return null;

            Image outImage = null;
            try
            {
                Uri siteAddress = new Uri(constructAddressMagicCards(cardName));

                // Every img inside any table is offered to the callback, which picks the card
                // picture by its height attribute.
                string xpath = "//table//img";

                GeneralTools.HtmlTools.ParseElementDelegate del = (HtmlNode targetElement, int row, int totalRows) =>
                {
                    string url = targetElement.GetAttributeValue("src", "");
                    
                    // Images with no height or a height under 200 are skipped; a non-numeric
                    // height makes int.Parse throw FormatException, which propagates to the
                    // caller.
                    string heightText = targetElement.GetAttributeValue("height", "");
                    if (heightText == null || heightText.Length == 0)
                        return;

                    int height = int.Parse(heightText);
                    
                    if (height < 200)
                        return;

                    if (url.Length < 1)
                    {
                        return;
                    }

                    var client = (HttpWebRequest)WebRequest.Create(getImageAddressMagicCards(url));
                    client.Timeout = 30000;
                    using (var response = (HttpWebResponse)client.GetResponse())
                    using (var str = response.GetResponseStream())
                    {
                        // Image.FromStream needs its stream for as long as the image lives, so the
                        // picture is copied into one that stays open.
                        var picture = new MemoryStream();
                        str.CopyTo(picture);
                        outImage = Image.FromStream(picture);
                    }
                    client.Abort();
                };

                GeneralTools.HtmlTools.parsePage(siteAddress, xpath, del);
            }
            catch (Exception)
            {
                throw;
            }

            return outImage;
        }

        static bool _allowCaching = true;
        public static TimeSpan _diskCacheRemoveAfter = new TimeSpan(14,0,0,0);

        /// <summary>
        /// One lock for all threads: readers in getImageFromCache, the writer in saveImageToCache.
        /// </summary>
        static ReaderWriterLockSlim _diskRWL = new ReaderWriterLockSlim();
        /// <summary>
        /// Holds default(EDownloadPicturesFrom) until DownloadPicturesFrom is set.
        /// </summary>
        static EDownloadPicturesFrom _downloadFrom;
    }
}
