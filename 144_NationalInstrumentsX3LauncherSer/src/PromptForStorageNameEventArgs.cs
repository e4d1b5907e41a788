/*
 * Carries an X3StartPromptForStorageNameRequest as event data. The private setter fixes the
 * request at construction, so handlers can read it but cannot swap it.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.X3.LauncherShared;

namespace NationalInstruments.X3.LauncherService
{
    /// <summary>
    /// PromptForStorageNameEventArgs
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class PromptForStorageNameEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="x3StartPromptForStorageNameRequest"></param>
        public PromptForStorageNameEventArgs(X3StartPromptForStorageNameRequest x3StartPromptForStorageNameRequest)
        {
            // The reference is stored as given and null is not rejected, so handlers should check
            // it before use.
            X3StartPromptForStorageNameRequest = x3StartPromptForStorageNameRequest;
        }

        /// <summary>
        /// X3StartPromptForStorageNameRequest
        /// </summary>
        public X3StartPromptForStorageNameRequest X3StartPromptForStorageNameRequest { get; private set; }
    }
}
