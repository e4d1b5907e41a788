namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary> LabVIEWEnvironment </summary>
	public enum PlatformTarget
	{
		/// <summary> 32 bit </summary>
		Win32,

		/// <summary> 64 bit </summary>
		Win64,
	}
}
