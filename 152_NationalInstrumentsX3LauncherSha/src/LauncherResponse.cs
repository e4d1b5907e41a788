/*
 * Defines the abstract base for launcher responses on top of ClientResponse and a static list of
 * the concrete response types. Entry i of this list is the response named after entry i of
 * LauncherRequest.AllClasses. Keeping that alignment means adding a new message pair to both
 * arrays at the same position.
 */
using NationalInstruments.X3.ClientInterfaces;

namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a launcher-specific response to a client-server launcher request.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public abstract class LauncherResponse : ClientResponse
    {
        #region Public Static Members

        /// <summary>
        /// Gets an array of the <see cref="LauncherResponse"/> types that are supported by NationalInstruments.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "TODO")]
        public static System.Type[] AllClasses
        {
            // The getter builds a fresh array on every call, so changes to one returned array are
            // not seen by later reads.
            get
            {
                // There are sixteen types, matching the request list. The abstract
                // FontPushedIntoDllResponse is left out, while both of its concrete subclasses are
                // included.
                return new[]
                {
                    typeof(X3StartPromptForStorageNameResponse),
                    typeof(GetClipboardResponse),
                    typeof(OpenUrlResponse),
                    typeof(OpenPdfResponse),
                    typeof(ChangeResolutionResponse),
                    typeof(AppFullyLoadedResponse),
                    typeof(ReceiveServerMessagesOnConnectionResponse),
                    typeof(AppShutdownResponse),
                    typeof(DeliverInitialSilverlightSuppliedInfoResponse),
                    typeof(BatchUpdateMenuItemResponse),
                    typeof(DeliverWebServerLocalizedMappingsResponse),
                    typeof(ShareProjectResponse),
                    typeof(UpdateAllBlocksXmlResponse),
                    typeof(MP3ToWavResponse),
                    typeof(FindFontAndPushIntoDllResponse),
                    typeof(SpecifyFontFileAndPushIntoDllResponse)
                };
            }
        }

        #endregion
    }
}
