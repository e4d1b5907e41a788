namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// The texts a store item install shows the user when it fails, instead of raising the failure (341's required
    /// software command gives its own "unable to install" text).
    /// Written new: declared in no part.
    /// </summary>
    public class StoreItemInstallErrorMessageProvider
    {
        /// <summary>Gets or sets the message shown when the software could not be installed.</summary>
        public string UnableToInstallSoftwareMessage { get; set; }
    }
}
