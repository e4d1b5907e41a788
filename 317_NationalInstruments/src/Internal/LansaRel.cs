namespace NationalInstruments.Internal;
/// <summary>
/// Contains version, build date, and other data for this assembly.
/// </summary>
internal class LansaRel
{
    /// <summary>
    /// The assembly version stays at the major version while the file and product versions identify
    /// the build.
    /// </summary>
    public const string Version = "9.0.0.0";
	public const string ReadableFileVersion = "9.11.0f353";
	public const string FileVersion = "9.11.0.49505";
	public const string ProductVersion = "2024 Q1";
	public const int FileBuildYear = 2024;
}
