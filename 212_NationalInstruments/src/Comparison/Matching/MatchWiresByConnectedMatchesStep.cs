using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.Matching;

namespace NationalInstruments.Comparison.Matching
{
	/// <summary>
	/// Class that matches wires in two diagrams using their connected matches and hotspots as wires topology signature
	/// since the connected matches of a wire has to be matched before it can be considered as a matching candidate.
	/// </summary>
	public class MatchWiresByConnectedMatchesStep : GenericMatchStep
	{
		/// <summary>
		/// Hotspot scores are ten times the location scores, and input scores are one higher than
		/// output, so inputs win ties. Example: a same-hotspot input whose owner is matched scores
		/// 1001 + 5 = 1006.
		/// </summary>
		private const int OutputConnectedMatchScoreByHospot = 1000;
		private const int InputConnectedMatchScoreByHospot = 1001;
		private const int OutputConnectedMatchScoreByLocation = 100;
		private const int InputConnectedMatchScoreByLocation = 101;
		private const int MatchedOwnerMatchScore = 5;

		/// <summary>
		/// Constructor.
		/// </summary>
		public MatchWiresByConnectedMatchesStep(IDictionary<NationalInstruments.SourceModel.Content, ContentWrapper> contentWrappersSource, IDictionary<NationalInstruments.SourceModel.Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
			:base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
		{
		}

		/// <summary>
		/// Constructor with matching candidates in AdjustMatchWireResult as argument.
		/// </summary>
		public MatchWiresByConnectedMatchesStep(IDictionary<NationalInstruments.SourceModel.Content, ContentWrapper> contentWrappersSource, IDictionary<NationalInstruments.SourceModel.Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult)
			: base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult)
		{
		}

		/// <summary>
		/// Method to match wires.
		/// </summary>
		public override void MatchStep()
		{
			// Set up matched relation between wires' possible connectinos
			var wiresMatched = from contentWrapper in ContentWrappersSource.Values
					   where MatchInfoManager.MatchResult.FindMatchedTarget(contentWrapper) != null && contentWrapper is WireableWrapper && !(contentWrapper is DiagramWrapper)
					   select (WireableWrapper)contentWrapper;

			// Only source wireables that are already matched are walked, with diagrams excluded.
			// Their partner is cast to WireableWrapper.
			foreach (var wireableWrapperSource in wiresMatched)
			{
				var matchedWireableWrapperTarget = (WireableWrapper)MatchInfoManager.MatchResult.FindMatchedTarget(wireableWrapperSource);
				var sameInputHotspot = HasSameHotspots(wireableWrapperSource.SpecificConnectable.InputTerminals, matchedWireableWrapperTarget.SpecificConnectable.InputTerminals);
				var sameOutputHostSpot = HasSameHotspots(wireableWrapperSource.SpecificConnectable.OutputTerminals, matchedWireableWrapperTarget.SpecificConnectable.OutputTerminals);
				foreach (var sourceConnection in wireableWrapperSource.ImmediateConnectionInfoList)
				{
					// This stays false when terminals are found by hotspot, so location scores are
					// used only in the fallback below.
					bool sameConnectableAndConnectionIndex = false;

					// Connectables here for MethodCallWrapper may be different if the function is changed after cloning, 
					// then should use the SpecificKind of connectables to locate connected wires instead of Hotspots and ClassType
					var connectables = matchedWireableWrapperTarget.ImmediateConnectionInfoList.Where(
						connection =>
							(connection.OwnerTerminal.Hotspot == sourceConnection.OwnerTerminal.Hotspot) &&
							(connection.OwnerTerminal.Direction == sourceConnection.OwnerTerminal.Direction));

					// The connectables may not be the same if the function is changed after cloning, and connection.GetType() is different for sourceConnection 
					// (SourceModelConnection, eg) and matchedWireableWrapperTarget.ImmediateConnectionInfoList (ModelConnection, eg)
					// So here will find connection according to terminal index instead of terminal hotspot and type.
					if (connectables.Count() == 0)
					{
						// Use SpecifiKind to locate terminal for MethodCallWrapper.
						if (wireableWrapperSource is MethodCallWrapper && matchedWireableWrapperTarget is MethodCallWrapper)
						{
							sameConnectableAndConnectionIndex = wireableWrapperSource.SpecificKind == matchedWireableWrapperTarget.SpecificKind;
						}
						else	//For other cases matching terminals without changes, terminals with the same scalarType will have same classType.
						{
							sameConnectableAndConnectionIndex = wireableWrapperSource.Content.GetType() == matchedWireableWrapperTarget.Content.GetType();
						}
						// If neither the kind nor the type agrees, connectables stays empty and
						// this source connection scores nothing.
						connectables = sameConnectableAndConnectionIndex ?
							matchedWireableWrapperTarget.ImmediateConnectionInfoList.Where(
								connection =>
									((TerminalLocationWithIndex.GetTerminalIndex(sourceConnection.OwnerTerminal.Hotspot, wireableWrapperSource) ==
									  TerminalLocationWithIndex.GetTerminalIndex(connection.OwnerTerminal.Hotspot, matchedWireableWrapperTarget)) &&
									 connection.OwnerTerminal.Direction == sourceConnection.OwnerTerminal.Direction)) :

							connectables;
					}

					foreach (var targetConnection in connectables)
					{
						// Every connected content must be a key in the wrapper maps, or the
						// indexer throws.
						var sourceConnectedContentWrapper = ContentWrappersSource[sourceConnection.ConnectedContent];
						var targetConnectedContentWrapper = ContentWrappersTarget[targetConnection.ConnectedContent];
						// This is null when the owner of the connected content has no match yet,
						// and then the owner bonus is not added.
						var foundTargetContentWrapper = (ContentWrapper)MatchInfoManager.MatchResult.FindMatchedTarget(sourceConnectedContentWrapper.Owner);
						int score = 0;

						// Vertical grow nodes always get the hotspot score, whatever the hotspot
						// comparison gave.
						if (wireableWrapperSource.SpecificConnectable is NationalInstruments.SourceModel.IVerticalGrowNode && matchedWireableWrapperTarget.SpecificConnectable is NationalInstruments.SourceModel.IVerticalGrowNode)
						{
							score = targetConnection.Direction == NationalInstruments.SourceModel.Direction.Output ? OutputConnectedMatchScoreByHospot : InputConnectedMatchScoreByHospot;
						}
						else
						{
							if (targetConnection.Direction == NationalInstruments.SourceModel.Direction.Input)
							{
								// With neither the same hotspots nor the fallback match, the score
								// is 0 but is still passed on, plus 5 if the owners match.
								score = sameInputHotspot ? InputConnectedMatchScoreByHospot :
								sameConnectableAndConnectionIndex ? InputConnectedMatchScoreByLocation : 0;
							}
							else
							{
								score = sameOutputHostSpot ? OutputConnectedMatchScoreByHospot :
								sameConnectableAndConnectionIndex ? OutputConnectedMatchScoreByLocation : 0;
							}
						}

						score = foundTargetContentWrapper != null && foundTargetContentWrapper.Identifier.Equals((targetConnectedContentWrapper.Owner as ContentWrapper)?.Identifier)
							? score + MatchedOwnerMatchScore
							: score;

						MatchInfoManager.UpdateMatchScoreList(sourceConnectedContentWrapper, targetConnectedContentWrapper, score);
					}
				}
			}
		}

		private bool HasSameHotspots(IEnumerable<NationalInstruments.SourceModel.Terminal> sourceTerminals, IEnumerable<NationalInstruments.SourceModel.Terminal> targetTerminals)
		{
			// This compares counts and hotspot membership, not order or multiplicity, so hotspots
			// {a, a, b} against {a, b, b} count as the same.
			return sourceTerminals.Count() == targetTerminals.Count() && sourceTerminals.All(sourceTerminal => targetTerminals.Any(targetTerminal => targetTerminal.Hotspot == sourceTerminal.Hotspot));
		}
	}
}
