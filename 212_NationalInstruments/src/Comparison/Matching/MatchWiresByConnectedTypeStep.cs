using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.Matching;

namespace NationalInstruments.Comparison.Matching
{
	/// <summary>
	/// Class that matches wires in two diagrams using their connected types and hotspots as wires topology signature
	/// since the connected matches of a wire has to be matched before it can be considered as a matching candidate.
	/// </summary>
	public class MatchWiresByConnectedTypeStep : GenericMatchStep
	{
		private const int ConnectedTypeScore = 1000;

		/// <summary>
		/// Constructor.
		/// </summary>
		public MatchWiresByConnectedTypeStep(IDictionary<NationalInstruments.SourceModel.Content, ContentWrapper> contentWrappersSource, IDictionary<NationalInstruments.SourceModel.Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
			: base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
		{
		}

		/// <summary>
		/// Constructor with matching candidates in AdjustMatchWireResult as argument.
		/// </summary>
		public MatchWiresByConnectedTypeStep(IDictionary<NationalInstruments.SourceModel.Content, ContentWrapper> contentWrappersSource, IDictionary<NationalInstruments.SourceModel.Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult)
			: base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult)
		{
		}

		/// <summary>
		/// Method to match wires.
		/// </summary>
		public override void MatchStep()
		{
			// Set up matched relation between wires' possible connectinos
			IEnumerable<WireWrapper> sourcelockedWires = GenericMatchStepUtility.GetSpecificWrappers<WireWrapper>(ContentWrappersSource, MatchInfoManager.IsSourceLocked);
			// The target list is materialized because it is walked once per source wire.
			var targetlockedWires = GenericMatchStepUtility.GetSpecificWrappers<WireWrapper>(ContentWrappersTarget, MatchInfoManager.IsTargetLocked).ToList();
			foreach (var sourceWireWrapper in sourcelockedWires)
			{
				foreach (var targetWireWrapper in targetlockedWires)
				{
					foreach (var sourceConnection in sourceWireWrapper.ImmediateConnectionInfoList)
					{
						foreach (var targetConnection in targetWireWrapper.ImmediateConnectionInfoList)
						{
							// Every connected content must be a key in the wrapper maps, or the
							// indexer throws.
							var sourceConnectedContentWrapper = ContentWrappersSource[sourceConnection.ConnectedContent];
							var targetConnectedContentWrapper = ContentWrappersTarget[targetConnection.ConnectedContent];
							// A match needs the same direction, matchable connected wrappers and
							// the same hotspot on the connected terminal.
							if (sourceConnection.Direction == targetConnection.Direction && sourceConnectedContentWrapper.CanBeMatched(targetConnectedContentWrapper)
								&& sourceConnection.ConnectedTerminal.Hotspot == targetConnection.ConnectedTerminal.Hotspot
							)
							{
								MatchInfoManager.UpdateMatchScoreList(sourceWireWrapper, targetWireWrapper, ConnectedTypeScore);
								// Each source connection adds at most 1000 per pair. Example:
								// three source connections, two of which find a counterpart, give
								// the pair 2000.
								break;
							}
						}
					}
				}
			}
		}
	}
}
