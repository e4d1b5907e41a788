/*
 * Defines the abstract base for launcher requests on top of ClientRequest and a static list of the
 * concrete request types. The list is written out by hand, so a new request subclass appears in it
 * only once it is added to the array. Its order matches LauncherResponse.AllClasses entry for
 * entry.
 */
using NationalInstruments.X3.ClientInterfaces;

namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a launcher-specific request in the client-server launch protocol.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public abstract class LauncherRequest : ClientRequest
    {
        #region Public Static Members

        /// <summary>
        /// Gets an array of all the <see cref="LauncherRequest"/> types supported by NationalInstruments.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "TODO")]
        public static System.Type[] AllClasses
        {
            // Each read allocates a new array, so a caller that edits the returned array affects
            // no other caller, but every read costs one allocation.
            get
            {
                // There are sixteen concrete types here, and the abstract base itself is not
                // listed.
                return new[]
                {
                    typeof(X3StartPromptForStorageNameRequest),
                    typeof(GetClipboardRequest),
                    typeof(OpenUrlRequest),
                    typeof(OpenPdfRequest),
                    typeof(ChangeResolutionRequest),
                    typeof(AppFullyLoadedRequest),
                    typeof(ReceiveServerMessagesOnConnectionRequest),
                    typeof(AppShutdownRequest),
                    typeof(DeliverInitialSilverlightSuppliedInfoRequest),
                    typeof(BatchUpdateMenuItemRequest),
                    typeof(DeliverWebServerLocalizedMappingsRequest),
                    typeof(ShareProjectRequest),
                    typeof(UpdateAllBlocksXmlRequest),
                    typeof(MP3ToWavRequest),
                    typeof(FindFontAndPushIntoDllRequest),
                    typeof(SpecifyFontFileAndPushIntoDllRequest)
                };
            }
        }

        #endregion
    }
}
