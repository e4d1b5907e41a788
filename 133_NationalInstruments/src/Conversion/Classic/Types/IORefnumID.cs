namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Stores an API ref id type for I/O like Files.
    /// </summary>
    public class IORefnumID : ExternalRefnumID
    {
    }
}
