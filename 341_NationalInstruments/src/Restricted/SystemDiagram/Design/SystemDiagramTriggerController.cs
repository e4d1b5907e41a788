#region Using Directives

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.HelpServer.Triggers;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.ExecutionFramework;

#endregion

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Controller that handles all System Diagram related trigger requests
    /// </summary>
    public class SystemDiagramTriggerController : ITriggerController
    {
        /// <summary>
        /// Trigger name to highlight device
        /// </summary>
        public const string HighlightSystemDiagramElementTriggerName = "HIGHLIGHTSYSTEMDIAGRAMOBJECT";

        /// <summary>
        /// Required Parameter name to highlight device
        /// </summary>
        public const string SystemDiagramElementName = "DIAGRAMOBJECTID";

        private const string ResourceAssemblyName = "NationalInstruments.PlatformFramework";
        private const string ResourceClass = "NationalInstruments.Restricted.HelpServer.Triggers.Resources.TriggerFeedbackMessages";
        /// <summary>
        /// Holds only the most recent callback; a second trigger arriving before the queued
        /// highlight runs makes the first completion report to the new caller.
        /// </summary>
        private System.Action<TriggerStatus, string> _onTriggerComplete;

        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>
        /// The host.
        /// </value>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "Import attributes must be public properties")]
        [System.ComponentModel.Composition.Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDiagramTriggerController"/> class.
        /// </summary>
        public SystemDiagramTriggerController()
        {
            
        }

        /// <summary>
        /// Constructor for use by other components that do not have MEFServices.ImportAttributedPartInstance
        /// to fill in the host when the component is created.
        /// </summary>
        /// <param name="host">Composition Host.</param>
        public SystemDiagramTriggerController(ICompositionHost host)
        {
            // Used when composition will not fill the imported Host; the parameterless constructor
            // leaves Host unset until MEF imports it.
            this.Host = host;
        }

        /// <summary>
        /// Highlights the specified document element with the given command name.
        /// </summary>
        /// <param name="parameters">Parameters from Help Server.</param>
        /// <param name="triggerName">Trigger Name.</param>
        /// <param name="triggerComplete">TriggerComplete Event Handler.</param>
        public void InvokeTrigger(Dictionary<string, string[]> parameters, string triggerName, System.Action<TriggerStatus, string> triggerComplete)
        {
            string diagramObjectId;
            _onTriggerComplete = triggerComplete;
            // The trigger name is compared case-insensitively by upper-casing it with the invariant
            // culture.
            if (triggerName.ToUpper(CultureInfo.InvariantCulture) == HighlightSystemDiagramElementTriggerName)
            {
                string[] value;
                // If the object id parameter is missing, the completion callback reports the object as not found.
                if (parameters.TryGetValue(SystemDiagramElementName, out value))
                {
                    // Only the first value of the parameter is used; any further values are
                    // ignored.
                    diagramObjectId = value[0];
                    // The highlight is queued on the host instead of run inline, so the completion
                    // callback is raised later, from that queued work.
                    Host.BeginInvoke(AsyncTaskPriority.Normal, () => HighlightSystemDiagramObject(diagramObjectId), "InvokeTrigger");
                }
                else
                {
                    _onTriggerComplete.InvokeIfNotNull(TriggerStatus.UnknownException, LocalizationHelpers.GetLocalizedString(ResourceAssemblyName, ResourceClass, "ErrorSourceFileObjectNotFound"));
                }
            }
            else
            {
                _onTriggerComplete.InvokeIfNotNull(TriggerStatus.UnknownException, LocalizationHelpers.GetLocalizedString(ResourceAssemblyName, ResourceClass, "ErrorUnsupportedTrigger"));
            }
        }

        /// <summary>
        /// Highlights the System Diagram object.
        /// </summary>
        /// <param name="commandName">Name of the command.</param>
        /// <returns><c>true</c> if highlight successful, otherwise <c>false</c>.</returns>
        public bool HighlightSystemDiagramObject([SuppressMessage("Microsoft.Usage", "CA2209", Justification = "Parameter 'commandName' is passed by caller.")] string commandName)
        {
            bool status = false;
            // A null id returns false without raising the completion callback.
            if (commandName != null)
            {
                IDocumentManager documentManager = Host.GetSharedExportedValue<IDocumentManager>();
                Envoy systemDiagramEnvoy = documentManager.ActiveProject.FindSystemDiagramEnvoy();
                // The system diagram of the active project is looked up and bound here, so a
                // project without one reaches the not-found branch below.
                Document systemDiagramDocument = documentManager.BindDocument(systemDiagramEnvoy);
                if (systemDiagramDocument != null)
                {
                    ContentId contentId = ContentId.EmptyId;
                    // An id that does not parse returns false and reports the object as not found.
                    if (ContentId.TryParse(commandName, out contentId))
                    {
                        Content element = null;
                        // Elements are resolved by their content id through the document's
                        // identifier dictionary; a miss leaves element null.
                        systemDiagramDocument.Envoy.TransactionRecruiter.IdentifierDictionary.TryGetValue(contentId, out element);
                        if (element != null)
                        {
                            // Locating the element's view model is what brings it into view; the
                            // three true flags are passed unchanged from this call.
                            systemDiagramDocument.FindViewModelForModelElement((Element)element, new FindViewModelOptions(true, true, true), null);
                            // Success is reported once the find call is made, whether or not a
                            // view model is actually returned.
                            status = true;
                            _onTriggerComplete.InvokeIfNotNull(TriggerStatus.Success, string.Empty);
                        }
                        else
                        {
                            _onTriggerComplete.InvokeIfNotNull(TriggerStatus.UnknownException, LocalizationHelpers.GetLocalizedString(ResourceAssemblyName, ResourceClass, "ErrorSourceFileObjectNotFound"));
                        }
                    }
                    else
                    {
                        _onTriggerComplete.InvokeIfNotNull(TriggerStatus.UnknownException, LocalizationHelpers.GetLocalizedString(ResourceAssemblyName, ResourceClass, "ErrorSourceFileObjectNotFound"));
                    }
                }
                else
                {
                    _onTriggerComplete.InvokeIfNotNull(TriggerStatus.UnknownException, LocalizationHelpers.GetLocalizedString(ResourceAssemblyName, ResourceClass, "ErrorSourceFileNotFound"));
                }
            }
            return status;
        }
    }
}
