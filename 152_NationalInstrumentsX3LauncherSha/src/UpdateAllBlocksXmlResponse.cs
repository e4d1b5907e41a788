namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a response to an <see cref="UpdateAllBlocksXmlRequest"/>.
    /// </summary>
    public class UpdateAllBlocksXmlResponse : LauncherResponse
    {
    }
}
