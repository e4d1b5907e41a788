namespace NationalInstruments.GuidedHelpFramework.Model.Interfaces
{
    /// <summary>
    /// Get product info.
    /// Import into the model so that SimpleData MEF dlls can
    /// access information about the enivornmental variables that
    /// modify settings.
    /// </summary>
    public interface IConfigTokens
    {
        /// <summary>
        /// Gets or sets the guided help private key.  The server uses this key to 
        /// perform authentication.
        /// </summary>
        /// <value>
        /// The remote guided help private key.
        /// </value>
        string GuidedHelpPrivateKey { get; set; }

        /// <summary>
        /// Gets a value indicating whether we should allow sending over the 30mb size limit to the server.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow over30 MB]; otherwise, <c>false</c>.
        /// </value>
        bool AllowOver30MB { get; }
    }
}
