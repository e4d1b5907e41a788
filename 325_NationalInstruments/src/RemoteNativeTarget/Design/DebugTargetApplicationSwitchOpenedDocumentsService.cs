using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Design
{
    /// <summary>
    /// Service that implements a call back to switch all debug-target VIs that are open to their original-target counterparts.
    /// </summary>
    internal class DebugTargetApplicationSwitchOpenedDocumentsService : EnvoyService
    {
        /// <summary>
        /// Set in OnAttached; OnDetach depends on it to unregister the same callback.
        /// </summary>
        private IApplicationExecutionService _applicationExecutionService;
        private Envoy _originalApplicationEnvoy;

        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            // Throws if the debug application has no counterpart in the original target, since
            // First is used.
            _originalApplicationEnvoy = ResolveOriginalApplicationEnvoy(associatedEnvoy);
            _applicationExecutionService = _originalApplicationEnvoy.QueryService<IApplicationExecutionService>().First();
            // The callback runs before an abort so open documents move off the debug target first.
            _applicationExecutionService.RegisterAboutToAbortCallback(SwitchOpenedDocumentsFromDebugTargetToOriginalTargetAsync);
        }

        protected override void OnDetach(Envoy associatedEnvoy)
        {
            _applicationExecutionService.UnregisterAboutToAbortCallback(SwitchOpenedDocumentsFromDebugTargetToOriginalTargetAsync);
            base.OnDetach(associatedEnvoy);
        }

        private Envoy ResolveOriginalApplicationEnvoy(Envoy associatedEnvoy)
        {
            var debugTargetApplicationMemberName = associatedEnvoy.MakeAbsoluteQualifiedName();
            // The counterpart name is resolved relative to the true owning target of this debug
            // application.
            var owningTarget = associatedEnvoy.GetOwningTrueTargetScope().Envoy;
            var originalApplicationMemberName =
                BuiltApplicationDebugTargetUtilities.GetDebuggingGroupCounterpartName(debugTargetApplicationMemberName,
                    owningTarget);
            return associatedEnvoy.Project.Resolve(originalApplicationMemberName).First();
        }

        private async Task SwitchOpenedDocumentsFromDebugTargetToOriginalTargetAsync()
        {
            // Only documents whose true owning target is this debug target are switched.
            var debugTarget = AssociatedEnvoy.GetOwningTrueTargetScope();
            var documentsToSwitch = Host.GetSharedExportedValue<IDocumentManager>()
                .OpenDocuments
                .Where(document => document.Envoy.GetOwningTrueTargetScope() == debugTarget)
                .ToList();
            // Documents whose original is a top-level member are reused in place; others open in a
            // new document.
            var originalTopLevelVIEnvoys = _originalApplicationEnvoy.GetActiveComponentConfiguration().TopLevelMembers;
            foreach (var document in documentsToSwitch)
            {
                var originalEnvoy = document.Envoy.GetLinkedEnvoyInDebuggingGroup();
                try
                {
                    // The load handle stays held through bind and edit so the envoy stays loaded
                    // while the document is switched.
                    using (await originalEnvoy.LoadAsync())
                    {
                        // The existing document is rebound to the original envoy before editing,
                        // so the edit can reuse it.
                        document.DocumentManager.BindDocument(originalEnvoy);

                        var editDocumentInfo = new EditDocumentInfo
                        {
                            // Only focus the document if it is the active document in its site.
                            FocusMode = (document.EditSite.ActiveDocument == document
                                ? ActivationFocusMode.Default
                                : ActivationFocusMode.NeverFocus),
                            ActivateExistingMode =
                                    originalTopLevelVIEnvoys.Any(ei => ei.Identifier == originalEnvoy.Identifier)
                                        ? ActivateExistingMode.ActivateAny
                                        : ActivateExistingMode.ActivateExistingOrCreateNew,
                        };

                        await originalEnvoy.EditAsync(editDocumentInfo);
                    }
                }
                catch (EnvoyLoadException exception)
                {
                    // This may occur for classes that are not in deploy components, such as memoryless vi built into
                    // user classes. We don't have a way of determining whether this is the case here, but it seems
                    // better to just log the error here than to attempt to determine a priori whether it will happen.
                    Log.ReportErrorInternal(756267938,
                        $"Cannot load envoy {originalEnvoy.Name} when trying to open its document. " +
                        $"Error message: {exception.Message}");
                }
            }
        }
    }
}
