/*
 * Internal enumerations for arc, multicore, reference, rounding, scaling and selection modes plus
 * image file types; each names a single choice with explicit values starting at 0.
 */
namespace NationalInstruments.Vision.Analysis.Internal
{
	internal enum CVI_MeterArcMode
	{
		Roi = 0,
		Points = 1,
	}
	
	internal enum CVI_MulticoreOperation
	{
		GetCores = 0,
		SetCores = 1,
		UseMaxAvailable = 2,
	}
	
	internal enum CVI_ReferenceMode
	{
		CoordXY = 0,
		CoordOriginX = 1,
	}
	
	internal enum CVI_RoundingMode
	{
		Optimize = 0,
		Truncate = 1,
	}
	
	internal enum CVI_ScalingMode
	{
		Larger = 0,
		Smaller = 1,
	}
	
	internal enum CVI_SelectionMode
	{
		None = 0,
		Click = 1,
		Line = 2,
		Rectangle = 3,
		Oval = 4,
		Polygon = 5,
		Free = 6,
		Annulus = 7,
		Zoom = 8,
		Pan = 9,
		BrokenLine = 10,
		FreeLine = 11,
		RotatedRectangle = 12,
	}
	
	internal enum VB_FileType
	{
		Bmp = 0,
		Aipd = 1,
		Tiff = 2,
		Jpeg = 3,
		Png = 4,
		Raw = 5,
		Jpeg2000 = 6,
	}
}
