/*
 * Customizes wiring shaping for the system diagram by taking the nodes to reshape from the
 * transaction's collapsed bounds changes of Node items, ignoring the node parent changes that are
 * passed in.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Editing;
using NationalInstruments.SourceModel.Editing.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Rule used to provide custom shaping for wirings.
	/// </summary>
	internal class SystemDiagramWiringBatchRule : WiringBatchRule
	{
		protected override IEnumerable<BoundsChange<Node>> GetNodesToShape(TransactionItemCollection transactionItems, IEnumerable<OwnerComponentChange<Node, Diagram>> nodeParentChanges)
		{
			return transactionItems.CollapsedBoundsChanges<Node>();
		}
	}
}
