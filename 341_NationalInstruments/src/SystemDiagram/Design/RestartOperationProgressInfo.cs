using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SystemManagement;
using NationalInstruments.Shell;
using System.Globalization;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Defines all of the strings for the dialogs shown when performing restart operation.
    /// </summary>
    public class RestartOperationProgressInfo : OperationProgressInfo
    {
        /// <summary>
        /// Initializes an instance of RestartOperationProgressInfo
        /// </summary>
        /// <param name="trackingInfo">The tracking info for the operation</param>
        /// <param name="hostname">The hostname of the device in restart</param>
        /// <param name="site">The edit site for executing the command</param>
        public RestartOperationProgressInfo(OperationTrackingInfo trackingInfo, string hostname, DocumentEditSite site) :
            base(trackingInfo)
        {
            // Only the captions take the hostname; the success and failure messages are used as
            // they stand, so all three titles name the device but their bodies do not.
            ProgressCaption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_RestartProgressDialogTitle, hostname);
            ProgressMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.OperationInProgressMessage,
                                            LocalizedStrings.SystemDiagramCommands_RestartIntermediateMessage);
            SuccessCaption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_RestartSuccessDialogTitle, hostname);
            SuccessMessage = LocalizedStrings.SystemDiagramCommands_RestartSuccessMessage;
            FailureCaption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_RestartFailureDialogTitle, hostname);
            FailureMessage = LocalizedStrings.SystemDiagramCommands_RestartFailureMessage;
            // The progress dialog is not shown as soon as the operation starts; when it appears is
            // left to the OperationProgressInfo base.
            ShowProgressImmediately = false;
            // The edit site is kept so the dialogs can be tied to the editor the restart command
            // came from.
            EditSite = site;
        }
    }
}
