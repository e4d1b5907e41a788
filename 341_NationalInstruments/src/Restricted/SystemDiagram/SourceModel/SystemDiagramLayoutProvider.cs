/*
 * Provides system diagram layout on top of the auto-layout utilities. LayOutContent arranges the
 * Wireable items among the given content through ArrangeDroppedContent. DoLayout instead prepares
 * a context with no specific content and runs the injected AutoLayoutManager on the diagram.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [Export(typeof(ISystemDiagramLayoutProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
    internal class SystemDiagramLayoutProvider : ISystemDiagramLayoutProvider
    {
        private AutoLayoutManager _autoLayoutManager;

        [ImportingConstructor]
        public SystemDiagramLayoutProvider(AutoLayoutManager autoLayoutManager)
        {
            _autoLayoutManager = autoLayoutManager;
        }

        public void LayOutContent(IEnumerable<ISystemDocumentContent> content, Diagram diagram, bool shouldTransactLayout)
        {
            // Content that is not Wireable is left out without notice, and shouldTransactLayout is
            // never consulted.
            var wireables = content.OfType<Wireable>().ToList();
            SystemDiagramAutoLayoutUtilities.ArrangeDroppedContent(diagram, wireables);
        }

        public AutoLayoutResult DoLayout(Diagram diagram, bool shouldTransactLayout)
        {
            // An empty content list is passed to the context, and shouldTransactLayout is unused
            // here as well.
            var autoLayoutContext = SystemDiagramAutoLayoutUtilities.PrepareContext(diagram, new List<NationalInstruments.SourceModel.Content>());
            return _autoLayoutManager.DoLayout(diagram, autoLayoutContext);
        }
    }
}
