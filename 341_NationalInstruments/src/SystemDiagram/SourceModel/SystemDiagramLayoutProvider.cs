/*
 * Exported through MEF as a shared system-diagram layout provider. Placing dropped content hands
 * only its Wireable items to a helper that arranges them on the diagram. A full layout prepares an
 * auto-layout context for the diagram and runs the imported AutoLayoutManager with it.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel;

[Export(typeof(ISystemDiagramLayoutProvider))]
[PartCreationPolicy(CreationPolicy.Shared)]
[PartMetadata("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
internal sealed class SystemDiagramLayoutProvider : ISystemDiagramLayoutProvider
{
	private readonly AutoLayoutManager _autoLayoutManager;

	[ImportingConstructor]
	public SystemDiagramLayoutProvider(AutoLayoutManager autoLayoutManager)
	{
		_autoLayoutManager = autoLayoutManager;
	}

	public void LayOutContent(IEnumerable<ISystemDocumentContent> content, Diagram diagram, bool shouldTransactLayout)
	{
		// Items that are not Wireable are filtered out and receive no placement.
		List<Wireable> droppedWireables = content.OfType<Wireable>().ToList();
		SystemDiagramAutoLayoutUtilities.ArrangeDroppedContent(diagram, droppedWireables);
	}

	public AutoLayoutResult DoLayout(Diagram diagram, bool shouldTransactLayout)
	{
		SourceModelDiagramAutoLayoutContext arg = SystemDiagramAutoLayoutUtilities.PrepareContext(diagram, new List<Content>());
		return _autoLayoutManager.DoLayout(diagram, arg);
	}
}
