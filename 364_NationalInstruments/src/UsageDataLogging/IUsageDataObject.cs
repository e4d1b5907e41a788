namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// This interface is used to define a parameter that
    /// can be used in UDL.LogMessage.
    /// </summary>
    public interface IUsageDataObject
    {
        /// <summary>
        /// Gets the usage data(usage data is defined by a target system).
        /// </summary>
        /// <value>The usage data.</value>
        string UsageData { get; }
    }
}
