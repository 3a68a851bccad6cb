using System;
using GeneralTools;
using MtgLib;

namespace MtgPrinter
{
    /// <summary>
    /// These defaults are used whenever Program cannot read a settings file.
    /// </summary>
    [Serializable]
    public class MtgPrinterConfiguration : ApplicationConfiguration
    {
        /// <summary>
        /// Width of a card in cm, used for printing the image
        /// </summary>
        public decimal CardWidthCM { get; set; }

        /// <summary>
        /// Height of a card in cm, used for printing the image
        /// </summary>
        public decimal CardHeightCM { get; set; }

        public decimal CardAspectRatio { get; set; }

        public bool CardMaintainRatio { get; set; }

        /// <summary>
        /// Number of downloading threads that will be allowed at the same time for downloading
        /// the images.
        /// </summary>
        public int NumberOfDownloadingThreads { get; set; }

        public EDownloadPicturesFrom DownloadPicturesFrom;

        public EExportPdfPageSize PdfPageSize;

        public bool AllowDiskCaching { get; set; }
        public long MaxCacheSize { get; set; }
        public int RemoveFromCacheAfter { get; set; }

        public MtgPrinterConfiguration()
        {
            CardMaintainRatio = true;
            CardAspectRatio = 0.701M;
            CardWidthCM = 6.3M;
            // A standard card is 6.3 by 8.8 cm. Both the PDF and the HTML export size their
            // pictures from these two values.
            CardHeightCM = 8.8M;

            // By default at most four pictures download at the same time.
            NumberOfDownloadingThreads = 4;

            DownloadPicturesFrom = EDownloadPicturesFrom.MagicCards_info;

            PdfPageSize = EExportPdfPageSize.A4;

            AllowDiskCaching = true;
            MaxCacheSize = 0;
            RemoveFromCacheAfter = 10;
        }
    }
}
