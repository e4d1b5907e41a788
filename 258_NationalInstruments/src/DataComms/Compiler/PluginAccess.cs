namespace NationalInstruments.DataComms.Compiler
{
    /// <summary>
    /// Used by the Create and Associate operations to define the read or write access mode for an endpoint
    /// </summary>
    public enum PluginAccess
    {
        /// <summary>
        /// Read is 0 and is therefore the default. ReadWrite is 2.
        /// </summary>
        Read,
        Write,
        ReadWrite
    }
}
