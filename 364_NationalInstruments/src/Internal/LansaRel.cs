namespace NationalInstruments.Internal;

internal class LansaRel
{
    /// <summary>
    /// The version.
    /// </summary>
    public const string Version = "9.0.0.0";

    /// <summary>
    /// The readable file version which can be used for display in addition to using the file version.
    /// </summary>
    public const string ReadableFileVersion = "9.11.0f353";

    /// <summary>
    /// The file version.
    /// </summary>
    public const string FileVersion = "9.11.0.49505";

    /// <summary>
    /// The product version.
    /// </summary>
    public const string ProductVersion = "2024 Q1";

    /// <summary>
    /// The file build year.
    /// </summary>
    public const int FileBuildYear = 2024;
}
