/*
 * Defines exported switchers that each tie one model definition type to a display name, a weight
 * and a way to find that document's envoy in the active project. GetFrom collects all exported
 * switchers in ascending weight. SwitchToNextDocument finds the switcher that matches the active
 * document's type and takes the one after it, wrapping to the first. It then opens an existing or
 * new editor for that switcher's envoy.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using Project = NationalInstruments.SourceModel.Envoys.Project;
using Core = NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.Design
{
    internal abstract class DocumentSwitcher
    {
        public abstract BindingKeyword ModelDefinitionType { get; }

        public abstract string DisplayName { get; }

        protected abstract Envoy GetEnvoy(Project project);

        public bool IsEnabled(DocumentEditSite site)
        {
            return ModelDefinitionType == site?.ActiveDocument?.Envoy.ModelDefinitionType;
        }

        public void Switch(ICompositionHost host)
        {
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            var activator = new SystemDiagramActivator(documentManager);
            // The open is started and not awaited, so Switch returns before the editor is shown.
            activator.OpenExistingOrNewEditorForDocumentAsync(GetEnvoy(documentManager.ActiveProject)).IgnoreAwait();
        }

        /// <summary>
        /// Lower weights come first in GetFrom; the switchers here use 0.3 and 0.31, so they
        /// precede any that keep this default.
        /// </summary>
        public virtual double Weight => 0.5;

        public static IEnumerable<DocumentSwitcher> GetFrom(ICompositionHost host)
        {
            return host.GetSharedExportedValues<DocumentSwitcher>().OrderBy(x => x.Weight);
        }

        /// <summary>
        /// Switch to the next document in the system document switchers.
        /// </summary>
        /// <param name="host">The composition site.</param>
        /// <param name="site">The active mod edit site.</param>
        public static void SwitchToNextDocument(ICompositionHost host, DocumentEditSite site)
        {
            // Unlike IsEnabled, this needs a non-null site with an active document.
            Core.BindingKeyword activeModelDefinitionType = site.ActiveDocument.Envoy.ModelDefinitionType;
            GetNextDocumentSwitcher(host, activeModelDefinitionType)?.Switch(host);
        }

        private static DocumentSwitcher GetNextDocumentSwitcher(ICompositionHost host, Core.BindingKeyword activeModelDefinitionType)
        {
            var switchers = GetFrom(host).ToList();
            // For switchers [A, B, C] with active type B, SkipWhile yields [B, C] and element 1 is
            // C. For C it yields [C], so it falls back to A. An unmatched type yields nothing and
            // also falls back to A. With no switchers the result is null and nothing opens.
            return switchers.SkipWhile(x => x.ModelDefinitionType != activeModelDefinitionType).ElementAtOrDefault(1)
                   ?? switchers.FirstOrDefault();
        }
    }
}
