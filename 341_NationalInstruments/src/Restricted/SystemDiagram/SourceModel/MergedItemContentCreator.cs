/*
 * For processes added or pasted under a merged owner, creates diagram content for the process and
 * for each descendant process that the nearest system document content manager does not yet map.
 * It runs on intermediate transactions, in the data structure completion bucket.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Creates new diagram contents for merged models. 
	/// </summary>
	[Export(typeof(FilteredRule))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class MergedItemContentCreator : FilteredRule
	{
		/// <inheritdoc />
		public override bool ShouldRunOnIntermediateTransactions => true;

		/// <inheritdoc />
		public override void Execute(IProvideFilteredTransactionCaches provider)
		{
			// Considers only superimposition owner changes of kind Add or Paste whose target is an
			// IProcess and whose new owner has a merge.
			foreach (var addOwnerChangeItem in provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>().Changes.Where(change => change.Target is IProcess && (change.Kind == OwnerChangeKind.Add || change.Kind == OwnerChangeKind.Paste) && RuleHelper.HasMerge((Element)change.NewOwner)))
			{
				// We may be part of larger compound structure, so find all
				// owned processes as well
				var model = (IProcess)addOwnerChangeItem.Target;
				// With no content manager above the new owner, nothing is created for this change.
				var diagramDef = DocumentModelUtilities.FindSystemDocumentContentManager(addOwnerChangeItem.NewOwner);
				if (diagramDef != null)
				{
					foreach (var process in model.SelfAndDescendantProcesses)
					{
						IEnumerable<ISystemDocumentContent> contents;

						// Only processes with no mapped content get new content; those already
						// mapped are left as they are.
						if (!diagramDef.TryGetSystemDocumentContent(process, out contents))
						{
							diagramDef.CreateAndAddSystemDocumentContent(process);
						}
					}
				}
			}
		}

		/// <inheritdoc />
		public override Guid Bucket => DataStructureCompletionFilteredRuleBucket.Guid;
	}
}
