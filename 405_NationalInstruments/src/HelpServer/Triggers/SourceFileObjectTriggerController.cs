using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HelpServer.Triggers
{
    /// <summary>
    /// Runs the trigger that highlights an object of a source file (written new from the composition cache's export of
    /// this controller and its caller, 133's conversion report, after 341's system diagram controller): the file named by
    /// its absolute qualified name in the active project is bound to its document, and the object of the given content
    /// id is shown and selected in it. What isn't found is reported NotFound with its name.
    /// </summary>
    [Export(typeof(ITriggerController))]
    [ExportMetadata("Triggers", new[] { HighlightSourceFileObjectTriggerName })]
    public class SourceFileObjectTriggerController : ITriggerController
    {
        /// <summary>The trigger's name.</summary>
        public const string HighlightSourceFileObjectTriggerName = "HIGHLIGHTSOURCEFILEOBJECT";

        /// <summary>Gets or sets the host.</summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <inheritdoc />
        public void InvokeTrigger(Dictionary<string, string[]> parameters, string triggerName, Action<TriggerStatus, string> triggerComplete)
        {
            if (!parameters.TryGetValue("SOURCEFILEABSOLUTEQUALIFIEDNAME", out var names) || !parameters.TryGetValue("SOURCEFILEOBJECTID", out var ids))
            {
                triggerComplete?.Invoke(TriggerStatus.UnknownException, triggerName);
                return;
            }
            var documentManager = Host.GetSharedExportedValue<IDocumentManager>();
            var envoy = documentManager.ActiveProject?.LocalResolve(QualifiedName.Parse(names[0])).FirstOrDefault();
            var document = documentManager.BindDocument(envoy);
            if (document == null)
            {
                triggerComplete?.Invoke(TriggerStatus.NotFound, names[0]);
                return;
            }
            Content element = null;
            if (!ContentId.TryParse(ids[0], out var contentId) || !document.Envoy.TransactionRecruiter.IdentifierDictionary.TryGetValue(contentId, out element) || element == null)
            {
                triggerComplete?.Invoke(TriggerStatus.NotFound, ids[0]);
                return;
            }
            document.FindViewModelForModelElement(element, new FindViewModelOptions(true, true, true), null);
            triggerComplete?.Invoke(TriggerStatus.Success, string.Empty);
        }
    }
}
