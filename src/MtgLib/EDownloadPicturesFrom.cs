/*
 * Serializable enum naming picture download sources, with zero reserved for Unknown.
 */
using System;

namespace MtgLib {

	[Serializable]
	public enum EDownloadPicturesFrom {
		Unknown = 0,
		MagicCards_info = 0x01,
		MtgVault_com = 0x02,
	}

}
