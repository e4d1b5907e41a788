using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.VI.Design;
using NationalInstruments.VireoTarget.SystemModel;
using NationalInstruments.LabVIEW.VireoTarget.Resources;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.VireoTarget.Design
{
    /// <summary>
    /// Registers a toolbar command to run a Web Application in the browser.
    /// </summary>
    [ExportPushCommandContent]
    public class WebApplicationPushCommandContent : PushCommandContent
    {
        /// <summary>
        /// The ICommandEx for RunInBrowser.
        /// </summary>
        public static readonly ICommandEx RunInBrowserCommand;

        /// <summary>
        /// Checks to see if the header button command RunInBrowser can execute.
        /// </summary>
        /// <param name="parameter">The selection of the command.</param>
        /// <param name="host">The host of what the action is add to.</param>
        /// <param name="site">The DocumentEditSite that tab button command is being added in.</param>
        /// <returns>True if the VI is running, its component is buildable on the current target and it is the top-level VI of the active configuration.</returns>
        private static bool CanRunInBrowser(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Only VI documents can run in the browser. Any other active document disables the
            // command.
            var viDocument = site.ActiveDocument as VIDocument;
            if (viDocument == null)
            {
                return false;
            }

            // Runs on every can-execute query for a VI document, before the checks below, so the
            // tooltip is set even while the command is disabled.
            UpdateCommandTooltip(parameter, viDocument);

            // Run in browser only when the VI is running, its component is buildable on the current target
            // and it is the top-level VI of the active component configuration.
            if (viDocument.QueryActiveRunImageState() == RunImageState.Running)
            {
                // Null when the VI has no owning component, and the command then stays disabled.
                var owningComponentEnvoy = viDocument.Envoy.GetSelfOrOwningComponentDefinitionEnvoy();
                if (owningComponentEnvoy != null && ComponentSubtypeHelpers.IsBuildableOnCurrentTarget(owningComponentEnvoy))
                {
                    var activeConfiguration = viDocument.Envoy.GetActiveComponentConfiguration();
                    // A missing active configuration also disables the command.
                    return activeConfiguration != null && activeConfiguration.IsTopLevelEnvoy(viDocument.Envoy);
                }
            }

            return false;
        }

        /// <summary>
        /// On execute handler for Run in browser button command.
        /// </summary>
        /// <param name="parameter">The selection of the command.</param>
        /// <param name="host">The host of what the action is add to.</param>
        /// <param name="site">The DocumentEditSite that tab button command is being added in</param>
        private static void OnRunInBrowser(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The run task is not awaited, so the handler returns at once.
            AsyncHelpers.IgnoreAwait(RunInBrowserAsync(site));
        }

        /// <summary>
        /// Creates a command to run the active document in the browser,
        /// given a document edit site.
        /// </summary>
        /// <param name="site">The document edit site.</param>
        /// <returns>A task used to wait for completion.</returns>
        internal static Task RunInBrowserAsync(DocumentEditSite site)
        {
            // Runs with a non-cancellable token, so nothing passed here can stop the run once it
            // has started.
            return ComponentOperationCommandService.GetService(site.ActiveDocument.Envoy.GetSelfOrOwningComponentDefinitionEnvoy()).RunApplicationAsync(site, CompileCancellationToken.NonCancellableToken);
        }

        /// <inheritdoc />
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            // Base content is added first. The split run button is added only when the split run
            // toggle is on and the document's overriding type is the HTML VI.
            base.CreateCommandContentForDocument(context, document);

            if (FeatureToggles.MocCommonFeatureToggles.IsSplitRunButtonEnabled && document.Envoy.OverridingModelDefinitionType == new BindingKeyword("NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument"))
            {
                using (ShellCommands.AddDocumentToolBarContent(context))
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    DebuggingCommands.AddRunButton(
                        context,
                        c =>
                        {
                            // Both the normal run and run-in-browser appear under the split run
                            // button.
                            c.Add(DebuggingCommands.Run);
                            c.Add(RunInBrowserCommand);
                        });
                }
            }
        }

        /// <summary>
        /// Updates the tooltip of the command.
        /// </summary>
        /// <param name="parameter">The selection of the command.</param>
        /// <param name="viDocument">The document the command belongs to.</param>
        private static void UpdateCommandTooltip(ICommandParameter parameter, VIDocument viDocument)
        {
            // Get the Command Framework element to slap on the tooltip
            var frameworkElement = parameter.AssociatedVisual as System.Windows.FrameworkElement;
            // No tooltip is attached when the associated visual is not a FrameworkElement.
            if (frameworkElement != null)
            {
                CustomInfoTipProvider infoTipProvider = new CustomInfoTipProvider(LocalizedStrings.RunInBrowser_InfoTipTitle,
                    LocalizedStrings.RunInBrowser_InfoTipDescription,
                    null);
                InfoTipFramework.SetupInfoTip(frameworkElement, infoTipProvider);
            }
        }

        static WebApplicationPushCommandContent()
        {
            // Built once in the static constructor, so the readonly field holds a single command
            // shared by every document. It is also placed under the Run menu.
            var runInBrowserCommand = new ShellRelayCommand(
                OnRunInBrowser,
                CanRunInBrowser)
            {
                UniqueId = "NI.DebuggingCommands:RunInBrowser",
                LabelTitle = LocalizedStrings.RunInBrowser_CommandLabel,
                MenuParent = MenuPathCommands.RunMenu,
                Weight = 0.1
            };

            RunInBrowserCommand = runInBrowserCommand;
        }
    }
}
