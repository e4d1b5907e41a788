using NationalInstruments.X3.ClientInterfaces;

namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a request to open a dialog box for getting the storage name (file path) from the user.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class X3StartPromptForStorageNameRequest : LauncherRequest
    {
        /// <summary>
        /// Gets or sets the prompt for storage name options prepared by the client to serialize over to the server.
        /// </summary>
        /// <value>
        /// The options.
        /// </value>
        public X3PromptForStorageNameOptions Options { get; set; }
    }
}
