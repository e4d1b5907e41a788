namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Usage information about a source file.
    /// </summary>
    public interface ISourceFileUsageInfo
    {
    }
}
