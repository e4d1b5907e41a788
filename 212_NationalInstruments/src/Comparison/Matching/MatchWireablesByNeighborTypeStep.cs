using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Matching
{
	/// <summary>
	/// Class that matches wireables in two diagrams using their neighbor types  
	/// since the neighbor of a wireable has to be matched before it can be considered as a matching candidate.
	/// </summary>
	public class MatchWireablesByNeighborTypeStep : GenericMatchStep
	{
		/// <summary>
		/// One matched neighbor adds 1000 and the terminal-order bonus adds only 1, so order only
		/// breaks ties. Example: two neighbors matched, one of them with the same connection,
		/// scores 2001.
		/// </summary>
		private const int NeighborTypeScore = 1000;
		private const int TerminalOrderMatchScore = 1;

		/// <summary>
		/// Both maps need an entry for every wireable's Content, because the indexer in the queries
		/// below throws on a missing key.
		/// </summary>
		private readonly IDictionary<Content, bool> _isTraversedSource;
		private readonly IDictionary<Content, bool> _isTraversedTarget;

		/// <summary>
		/// Constructor.
		/// </summary>
		public MatchWireablesByNeighborTypeStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IDictionary<Content, bool> isTraversedSource, IDictionary<Content, bool> isTraversedTarget)
			:base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
		{
			_isTraversedSource = isTraversedSource;
			_isTraversedTarget = isTraversedTarget;
		}

		/// <summary>
		/// Constructor with matching candidates in adjustMatchResult as argument.
		/// </summary>
		public MatchWireablesByNeighborTypeStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget,
			IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult, IDictionary<Content, bool> isTraversedSource, IDictionary<Content, bool> isTraversedTarget)
			: base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult)
		{
			_isTraversedSource = isTraversedSource;
			_isTraversedTarget = isTraversedTarget;
		}

		/// <summary>
		/// Method to match wireables.
		/// </summary>
		public override void MatchStep()
		{
			// Get not matched wireables  In different diagrams
			IEnumerable<WireableWrapper> wireableWrappersSource = ContentWrappersSource.Values.Select(content => new { content, wireable = content as WireableWrapper })
			.Where(a => a.wireable != null && MatchInfoManager.MatchResult.FindMatchedTarget(a.content) == null && !_isTraversedSource[a.wireable.Content]).Select(a => a.wireable);

			// This is a lazy query that is re-evaluated for every source wireable, so the matched
			// and traversed checks read the current state each time.
			IEnumerable<WireableWrapper> wireableWrappersTarget = ContentWrappersTarget.Values.Select(content => new { content, wireable = content as WireableWrapper })
			.Where(a => a.wireable != null && MatchInfoManager.MatchResult.FindMatchedSource(a.content) == null && !_isTraversedTarget[a.wireable.Content]).Select(a => a.wireable);

			foreach (var wireableSource in wireableWrappersSource)
			{
				foreach (var wireableTarget in wireableWrappersTarget)
				{
					// A pair is scored when the wrappers can be matched or when each terminal has
					// the same number of neighbor connections.
					if (wireableSource.CanBeMatched(wireableTarget) || wireableSource.SameNumberOfNeighborConnectionsInEachTerminal(wireableTarget))
					{
						// neighborWireableInfoList is sorted by TerminalIndex and the index of terminal in ContentWrapper.ModelChildren.
						foreach (var connectInfoWireableSource in wireableSource.NeighborWireableInfoList)
						{
							foreach (var connectInfoWireableTarget in wireableTarget.NeighborWireableInfoList)
							{
								var contentWrapperSource = ContentWrappersSource[connectInfoWireableSource.ConnectedContent];
								var contentWrapperTarget = ContentWrappersTarget[connectInfoWireableTarget.ConnectedContent];

								// The first target neighbor with the same direction and a
								// matchable wrapper is taken and the break below ends the search,
								// so each source neighbor scores at most once.
								if (connectInfoWireableSource.Direction == connectInfoWireableTarget.Direction && contentWrapperSource.CanBeMatched(contentWrapperTarget))
								{
									// Don't calculate score for matching between a borderNode and a node that is not the owner of the borderNode.
									var borderNodeWrapperSource = wireableSource as BorderNodeWrapper;
									var borderNodeWrapperTarget = wireableTarget as BorderNodeWrapper;
									// Border nodes score only against border nodes whose owner is
									// the match of the source owner. An unmatched owner gives
									// null, so no score is added.
									if ((borderNodeWrapperSource != null || borderNodeWrapperTarget != null)
										&& (borderNodeWrapperSource == null || borderNodeWrapperTarget == null || !ReferenceEquals(MatchInfoManager.MatchResult.FindMatchedTarget(borderNodeWrapperSource.Owner), borderNodeWrapperTarget.Owner)))
									{
										// This leaves only the inner loop, so the next source
										// neighbor is still tried.
										break;
									}

									MatchInfoManager.UpdateMatchScoreList(wireableSource, wireableTarget, NeighborTypeScore);

									// Consider connection info which contains the order information of terminals of a wireables if the scalarType is the same, 
									// the order information should be same if the diagrams are exactly the same.
									if (connectInfoWireableSource.IsSameConnection(connectInfoWireableTarget))
									{
										MatchInfoManager.UpdateMatchScoreList(wireableSource, wireableTarget, TerminalOrderMatchScore);
									}

									break;
								}
							}
						}
					}
				}
			}
		}
	}
}
