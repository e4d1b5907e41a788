/*
 * Names image file formats, numbered from 0 for unknown up to 6 for JPEG2000.
 */
namespace NationalInstruments.CWIMAQControls
{
	public enum CWIMAQFileFormats
	{
		cwimaqFileUnknown,
		cwimaqFileAIPD,
		cwimaqFileTIFF,
		cwimaqFileBMP,
		cwimaqFileJPEG,
		cwimaqFilePNG,
		cwimaqFileJPEG2000
	}
}
