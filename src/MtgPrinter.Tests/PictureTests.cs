/*
 * Tests MtgCardDownloader against each picture site and against its disk cache. Each instance
 * points the cache at a new folder, with a size limit of 0 and a 14-day age limit. The age test
 * relies on that size limit removing nothing. Each test then changes one setting and checks
 * fetching, reading from the cache, a missing cache path, a corrupt cached file, or removal by age
 * or by total size. Calling getImageFromCache for a card never cached returns null, and still runs
 * the cleanup that the last two tests check.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MtgLib;
using Xunit;

namespace MtgPrinter.Tests
{
    /// <summary>
    /// Needs the card sites, or their stand-in as the README's test command gives it.
    /// </summary>
    public class PictureTests
    {
        /// <summary>
        /// Ends with a separator because the tests add file names to it by plain concatenation.
        /// </summary>
        private readonly string cache = Ui.NewFolder() + Path.DirectorySeparatorChar;

        public PictureTests()
        {
            MtgCardDownloader.DownloadPicturesFrom = EDownloadPicturesFrom.MagicCards_info;
            MtgCardDownloader.AllowDiskCaching = true;
            MtgCardDownloader.DiskCachePath = cache;
            MtgCardDownloader.DiskCacheMaxSize = 0;
            MtgCardDownloader.DiskCacheRemoveAfter = TimeSpan.FromDays(14);
        }

        [Theory]
        [InlineData(EDownloadPicturesFrom.MagicCards_info)]
        [InlineData(EDownloadPicturesFrom.MtgVault_com)]
        public void KnownCardsComeFromEachSite(EDownloadPicturesFrom site)
        {
            MtgCardDownloader.DownloadPicturesFrom = site;
            MtgCardDownloader.AllowDiskCaching = false;

            using (Image picture = MtgCardDownloader.GetCardImage("Llanowar Elves"))
                Assert.Equal(new Size(312, 445), picture.Size);
            // An unknown card gives null rather than an exception.
            Assert.Null(MtgCardDownloader.GetCardImage("No Such Card"));
        }

        [Fact]
        public void SecondCallReadsTheCachedFile()
        {
            MtgCardDownloader.GetCardImage("Forest").Dispose();
            string cached = cache + "Forest.jpg";
            Assert.True(File.Exists(cached));

            // Overwrites the cached file with a 7 by 5 bitmap, so a picture of that size can only
            // have come from the cache and not from a new download.
            using (var marked = new Bitmap(7, 5))
                marked.Save(cached);
            using (Image picture = MtgCardDownloader.GetCardImage("Forest"))
                Assert.Equal(new Size(7, 5), picture.Size);
        }

        [Fact]
        public void WithoutACacheFolderThePictureIsStillReturned()
        {
            MtgCardDownloader.DiskCachePath = null;

            using (Image picture = MtgCardDownloader.GetCardImage("Forest"))
                Assert.NotNull(picture);
        }

        [Fact]
        public void ACorruptCachedFileFailsOnlyItsOwnCard()
        {
            File.WriteAllBytes(cache + "Forest.jpg", new byte[] { 1, 2, 3 });
            // Three bytes are not an image, so reading the cached picture throws.
            Assert.ThrowsAny<Exception>(() => MtgCardDownloader.GetCardImage("Forest"));

            // The next export runs on another thread and has to take the cache's write lock.
            Assert.True(Task.Run(() => MtgCardDownloader.GetCardImage("Island").Dispose()).Wait(TimeSpan.FromSeconds(30)));
            Assert.True(File.Exists(cache + "Island.jpg"));
        }

        private void cachedFile(string name, int daysOld, int size)
        {
            File.WriteAllBytes(cache + name, new byte[size]);
            File.SetLastWriteTime(cache + name, DateTime.Now.AddDays(-daysOld));
        }

        [Fact]
        public void FilesPastTheirAgeAreRemoved()
        {
            // With the 14-day limit, 15 days old is past it and 13 is not.
            cachedFile("Old.jpg", 15, 10);
            cachedFile("Young.jpg", 13, 10);

            Assert.Null(MtgCardDownloader.getImageFromCache("Island"));

            Assert.False(File.Exists(cache + "Old.jpg"));
            Assert.True(File.Exists(cache + "Young.jpg"));
        }

        [Fact]
        public void OldestFilesGoFirstWhenTheCacheIsTooBig()
        {
            // Three 100-byte files make 300 bytes, over the 250 limit. Removing only the oldest
            // brings the total to 200, so Older and Newest remain.
            MtgCardDownloader.DiskCacheMaxSize = 250;
            cachedFile("Oldest.jpg", 3, 100);
            cachedFile("Older.jpg", 2, 100);
            cachedFile("Newest.jpg", 1, 100);

            MtgCardDownloader.getImageFromCache("Island");

            Assert.Equal(new[] { cache + "Newest.jpg", cache + "Older.jpg" }, Directory.GetFiles(cache).OrderBy(f => f));
        }
    }
}
