/*
 * Serializable enum of PDF export page sizes, with Unknown as zero.
 */
namespace MtgPrinter {
	using System;

	[Serializable]
	public enum EExportPdfPageSize {
		Unknown = 0,
		A4 = 0x01,
		Letter = 0x02,
		Legal = 0x03
	}
}
