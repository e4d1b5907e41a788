namespace NationalInstruments.DataComms.Compiler
{
    /// <summary>
    /// Defines whether an endpoint is reachable only locally or over the network
    /// </summary>
    public enum PluginScope
    {
        /// <summary>
        /// Local is 0 and is therefore the default value. Network is 1.
        /// </summary>
        Local,
        Network
    }
}
