using System.Collections.Generic;
using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Regenerates custom content across the whole document whenever a diagram definition reports a
	/// hardware match or discovery change in the current transaction.
	/// </summary>
	internal class CustomContentRegenerationRule : FilteredRule
	{
		private readonly IFacade _facade;
		private readonly ISystemDocumentContentManager _documentContentManager;

		/// <summary>
		/// Constructor for CustomContentRegenerationRule.
		/// </summary>
		/// <param name="facade">Document-level <see cref="IFacade"/>.</param>
        /// <param name="documentContentManager">Document-level <see cref="ISystemDocumentContentManager"/>.</param>
        public CustomContentRegenerationRule(IFacade facade, ISystemDocumentContentManager documentContentManager)
		{
			_facade = facade;
			_documentContentManager = documentContentManager;
		}

		/// <inheritdoc />
		public override void Execute(IProvideFilteredTransactionCaches provider)
		{
			// Only notifications targeting a SystemDiagramDefinition are considered; changes on
			// other element types never trigger regeneration.
			var cache = provider.QueryFilter<TargetTypeFilteredTransactionCache>();
			var relevantItems = cache.WhereTargetIsType<SystemDiagramDefinition>();

			// Any() stops at the first matching notification, so regeneration runs at most once
			// per transaction however many changes arrive.
			var shouldRegenerateCustomContent = relevantItems.Any(IsDiscoveredSymbolOrMatchChangeNotification);

			if (shouldRegenerateCustomContent)
			{
				RegenerateCustomContent();
			}
		}

		/// <summary>
		/// We only care about two property changes. The first is when discovery is changed,
		/// the second is because discovered system changed and a match path was invalidated.
		/// </summary>
		/// <param name="item">Transaction notification.</param>
		/// <returns>true if we should regenerate.</returns>
		private bool IsDiscoveredSymbolOrMatchChangeNotification(TransactionItem item)
		{
			// Matching is by exact property name string; renaming one of these properties silently
			// stops regeneration for it.
			string name = item.PropertyName;
			return name == "HardwareMatchesChanged" ||
				   name == "MatchedDiscoveryContentChanged" ||
				   name == "DiscoveryChangeAffectedMatches";
		}

		private void RegenerateCustomContent()
		{
			// Walks every content element under the root tree, including the root itself, so
			// regeneration cost grows with document size.
			foreach (var element in _facade.RootTree.SelfAndDescendantContent)
			{
				RegenerateCustomContentOnSystemDocumentContent(element);
			}
		}

		private void RegenerateCustomContentOnSystemDocumentContent(ISystemModelContent content)
		{
			IEnumerable<ISystemDocumentContent> documentContents;
			var foundDocuments = _documentContentManager.TryGetSystemDocumentContent(content,
				out documentContents);
			// Content with no associated document content is skipped rather than treated as an
			// error.
			if (!foundDocuments)
			{
				return;
			}
			// It's possible for a Process to have multiple DocumentContent, in which case we do the regeneration for both.
			foreach (var documentContent in documentContents)
			{
				DocumentModelUtilities.RegenerateCustomContent(documentContent);
			}
		}
	}
}
