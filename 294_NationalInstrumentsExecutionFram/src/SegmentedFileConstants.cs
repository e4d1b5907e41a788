namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Constants of the segmented file format
	/// </summary>
	public static class SegmentedFileConstants
	{
		/// <summary>
		/// Magic number identifying a segmented file "SEGF"
		/// </summary>
		public static readonly string MagicNumber = "SEGF";

		/// <summary>
		/// Version number of the file format that will be written
		/// </summary>
		public static readonly uint CurrentFileFormatVersion = 1;
	}
}
