/*
 * When system diagram content is newly added, with no previous owner, under an owner that
 * RuleHelper reports as merged, every descendant diagram content that has system model content is
 * registered with the nearest ISystemDocumentContentManager up the owner chain, mapping model
 * content to diagram content. It runs on intermediate transactions, in the data structure
 * initialization bucket.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Handles merged target. In this case, make sure the DSC content is uper to date.
	/// </summary>
	[Export(typeof(FilteredRule))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class MergedItemAddHandler : FilteredRule
	{
		/// <inheritdoc />
		public override bool ShouldRunOnIntermediateTransactions => true;

		/// <inheritdoc />
		public override void Execute(IProvideFilteredTransactionCaches provider)
		{
			var addedItems = provider.QueryFilter<OwnerChangeFilteredTransactionCache>()
				.Changes.OfType<ISystemDiagramContent, Element>()
				.Where(change => change.OldOwner == null && RuleHelper.HasMerge(change.NewOwner));
			foreach (var changeItem in addedItems)
			{
				var diagramDef = changeItem.NewOwner.GetFirstSelfAndAncestorOfType<ISystemDocumentContentManager>();
				if (diagramDef != null && changeItem.Target.SystemModelContent != null)
				{
					var targetElement = changeItem.Target as Element;
					if (targetElement != null)
					{
						// Walks the added element and all of its descendants breadth first, so
						// nested content is mapped too, not just the top element.
						var elementsInDiagram = targetElement.GetSelfAndDescendantsBreadthFirst(_ => true).OfType<ISystemDiagramContent>().Where(content => content.SystemModelContent != null);
						foreach (var diagramContent in elementsInDiagram)
						{
							diagramDef.AddMapping(diagramContent.SystemModelContent, diagramContent);
						}
					}
				}
			}
		}

		public override Guid Bucket => DataStructureInitializationFilteredRuleBucket.Guid;
	}
}
