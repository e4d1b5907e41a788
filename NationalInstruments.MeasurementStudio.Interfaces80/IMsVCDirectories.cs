namespace NationalInstruments.MeasurementStudio.Interfaces80
{
    /// <summary>
    /// The host's directory service for Visual C++: where the Visual C++ product is installed.
    /// </summary>
    public interface IMsVCDirectories
    {
        string VCProductDirectory { get; }
    }
}
