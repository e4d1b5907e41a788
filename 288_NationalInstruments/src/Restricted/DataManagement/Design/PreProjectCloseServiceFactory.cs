/*
 * Provides a service that runs before a project closes, for envoys bound to the data index
 * definition keyword. The factory creates the service through its host. The service checks each
 * data pane root envoy under its associated envoy for a recording in progress. When a recording is
 * running and prompts are allowed, the user is asked whether to go on closing.
 */
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Resources;
using NationalInstruments.SourceModel.Envoys;
using DataManagementStrings = NationalInstruments.Resources.DataDepotStrings;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// Factory for <see cref="PreProjectCloseService"/>
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IPreProjectCloseService))]
    [BindsToKeyword("DataIndexDefinition", InternalStringResources.DataXmlNamespace)]
    public class PreProjectCloseServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return Host!.CreateInstance<PreProjectCloseService>();
        }
    }

    internal sealed class PreProjectCloseService : EnvoyService, IPreProjectCloseService
    {
        private bool DataRecordingInProgress
        {
            get
            {
                // With no associated envoy, recording counts as not in progress. The first root
                // that is recording ends the search.
                if (AssociatedEnvoy is not null)
                {
                    foreach (var dataPaneRootEnvoy in AssociatedEnvoy.Envoys)
                    {
                        var rootItemInfo = dataPaneRootEnvoy.GetDataPaneRootItemInfo();
                        if (rootItemInfo is not null && rootItemInfo.IsRecording)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <inheritdoc/>
        public bool PerformPreCloseAction(bool allowPrompts)
        {
            // When prompts are not allowed, no question is asked and the method returns false even
            // during a recording.
            if (DataRecordingInProgress && allowPrompts)
            {
                if ((System.Windows.MessageBoxResult)NIMessageBox.Show(DataManagementStrings.ProjectCloseWhileRecordingWarningMessage,
                    DataManagementStrings.ProjectCloseWhileRecordingCaption,
                    NIMessageBoxButton.YesNo) == System.Windows.MessageBoxResult.No)
                {
                    // True is returned only when the user answers No. False is returned when
                    // nothing is recording, when prompts are off, or when the user answers Yes.
                    return true;
                }
            }

            return false;
        }
    }
}
