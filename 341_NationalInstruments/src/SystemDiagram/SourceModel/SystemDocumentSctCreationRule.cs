using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using SM = NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
	/// <summary>
	/// A rule to remove/add row contents based on owner changes.
	/// </summary>
	internal sealed class SystemDocumentSctCreationRule : FilteredRule
	{
		private readonly SystemDocumentSctDataSource _dataSource;

		public SystemDocumentSctCreationRule(SystemDocumentSctDataSource dataSource)
		{
			_dataSource = dataSource;
		}

		public override void Execute(IProvideFilteredTransactionCaches provider)		
		{
			// Runs on intermediate transactions too, so rows follow each owner change as it
			// happens.
			var superimpositionCache = provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>();
			var changes = superimpositionCache.Changes.ToArray();
			if (changes.Any())
			{
				// A batch made only of inserts and pastes, or only one other kind, is applied with
				// a single call.
				if (!AreMixedOwnerChangeKinds(changes))
				{
					var contents = changes.Select(c => c.Target).ToArray();
					var firstOwnerChangeKind = changes[0].Kind;
					// If the contents were pasted (and not into a fresh layer), they should 
					// be shallowly copied and added as a child to an existing row content
					// instead of recreating new row contents for all its descendants, which
					// was what OwnerChangeKind.Paste will do, but OwnerChangeKind.Insert will do the job
					if (firstOwnerChangeKind == OwnerChangeKind.Paste)
					{
						firstOwnerChangeKind = OwnerChangeKind.Insert;
					}
					_dataSource.ContentOwnerChanged(contents, firstOwnerChangeKind);
				}
				else
				{
					foreach (var change in changes)
					{
						switch (change.Kind)
						{
							case OwnerChangeKind.Insert:
							case OwnerChangeKind.Paste:
								_dataSource.ContentOwnerChanged(new List<ISystemModelContent>
								{
									change.Target
								}, OwnerChangeKind.Insert);
								break;
							case OwnerChangeKind.Move:
								_dataSource.ContentOwnerChanged(new List<ISystemModelContent>
								{
									change.Target
								}, OwnerChangeKind.Move);
								break;
							case OwnerChangeKind.Remove:
								_dataSource.ContentOwnerChanged(new List<ISystemModelContent>
								{
									change.Target
								}, OwnerChangeKind.Remove);
								break;
						}
					}
				}
			}
		}

		public override bool ShouldRunOnIntermediateTransactions => true;

		/// <summary>
		/// Insert and Paste count as the same kind; any other mix is handled one change at a time.
		/// </summary>
		private bool AreMixedOwnerChangeKinds(OwnerChange<ISystemModelContent, ISystemModelContent>[] changes)
		{
			bool mixedKinds = false; 
			// The caller only passes a non-empty array, so changes[0] exists.
			var firstOwnerChangeKind = changes[0].Kind;
			var allowedKinds = new List<OwnerChangeKind>() { firstOwnerChangeKind };
			if (firstOwnerChangeKind == OwnerChangeKind.Insert)
			{
				allowedKinds.Add(OwnerChangeKind.Paste);
			}
			else if (firstOwnerChangeKind == OwnerChangeKind.Paste)
			{
				allowedKinds.Add(OwnerChangeKind.Insert);
			}
			foreach (var change in changes)
			{
				if (!allowedKinds.Contains(change.Kind))
				{
					mixedKinds = true;
					break;
				}
			}
			return mixedKinds;
		}
	}
}
