using System.Linq;
using System.Windows.Media;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    ///   Defines various commands that can be used in the VisualDefinitionDesigner.
    /// </summary>
    public static class VisualDefinitionDocumentCommands
    {
        private const string UniqueIdPrefix = "NI.VisualDefinitionDocument:";

        private static readonly ImageSource _errorImage = (ImageSource)ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "SourceModel/Shell/Images/error_red_16x16.png");

        /// <summary>
        /// This command updates the visual definition document status to show an error image if the document has errors
        /// </summary>
        public static readonly ICommandEx DocumentErrorStatusCommand = new ShellRelayCommand(OnClickDocumentErrorStatus, CanClickDocumentErrorStatus)
        {
            UIType = "button",
            UniqueId = UniqueIdPrefix + nameof(DocumentErrorStatusCommand),
            Weight = 1
        };

        /// <summary>
        /// Check if current active document has error messages.
        /// </summary>
        /// <param name="document">Active document.</param>
        /// <returns>true if current active document has compilation error message.</returns>
        private static bool HasErrorMessages(Shell.Document document)
        {
            if (document == null) return false;
            // Only Error severity counts; warnings alone leave the indicator hidden and the
            // command disabled.
            return document.Envoy.MessageScope.AllMessages.Any(message => message.Severity == MessageSeverity.Error);
        }

        /// <summary>
        /// The CanClickDocumentErrorStatus method is used to implement the CanExecuteCallback which determines if the button that this command is wired to should be enabled or disabled.
        /// </summary>
        private static bool CanClickDocumentErrorStatus(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Check out the current document
            bool hasErrorMessages = HasErrorMessages(site.ActiveDocument);

            // Change the document status image when current document has errors or not.
            parameter.SmallImageSource = hasErrorMessages ? _errorImage : null;
            // The infotip is refreshed on every CanExecute query, so it follows the error state as
            // messages come and go.
            if (parameter.AssociatedVisual is System.Windows.FrameworkElement visual)
            {
                if (hasErrorMessages)
                {
                    InfoTipFramework.SetupInfoTip(visual, new CustomInfoTipProvider(LocalizedStrings.VisualDefinitionCommands_DocumentErrorStatus_Infotip_Title,
                        LocalizedStrings.VisualDefinitionCommands_DocumentErrorStatus_Infotip_Text));
                }
                else
                {
                    InfoTipFramework.RemoveInfoTip(visual);
                }
            }

            // The button is enabled only while errors exist, so clicking always opens the message
            // window for a document that has errors.
            return hasErrorMessages;
        }

        /// <summary>
        /// The OnClickDocumentErrorStatus method is used to implement the ExecuteCallback which determines that action that should be performed when the button that this command is wired to is clicked.
        /// </summary>
        private static void OnClickDocumentErrorStatus(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Show the error message window if document has error.
            site.ShowToolWindow(Shell.StandardToolWindowIDs.MessageWindowID, true);
        }
    }
}
