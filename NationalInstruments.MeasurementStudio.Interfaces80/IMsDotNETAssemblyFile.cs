namespace NationalInstruments.MeasurementStudio.Interfaces80
{
    /// <summary>
    /// A .NET assembly of a Measurement Studio library.
    /// </summary>
    public interface IMsDotNETAssemblyFile
    {
    }
}
