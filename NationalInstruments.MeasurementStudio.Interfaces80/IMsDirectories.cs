namespace NationalInstruments.MeasurementStudio.Interfaces80
{
    /// <summary>
    /// The host's directory service: where Measurement Studio and Visual Studio are installed.
    /// </summary>
    public interface IMsDirectories
    {
        string CommonDirectory { get; }

        string VisualStudioEnvironmentDirectory { get; }
    }
}
