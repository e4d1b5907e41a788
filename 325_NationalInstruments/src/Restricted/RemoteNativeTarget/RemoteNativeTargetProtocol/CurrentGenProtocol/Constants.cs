namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Justifications of the protocol's code-analysis suppressions.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The created object is handed to the caller, who disposes it.
        /// </summary>
        public const string ResponsibilityTransferredToCaller = "The created object is handed to the caller, who disposes it.";
    }
}
