using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Matching
{
	/// <summary>
	/// Class that matches wires in two diagrams using wire topology as the match criterion.  
	/// </summary>
	public class MatchWireByTopologyStep : GenericMatchStep
	{
		private const int SameTopologyScore = 1000;

		/// <summary>
		/// Constructor.
		/// </summary>
		public MatchWireByTopologyStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
			: base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
		{
		}

		/// <summary>
		/// Constructor with matching candidates in AdjustMatchWireResult as argument.
		/// </summary>
		public MatchWireByTopologyStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager,
			IEnumerable<AdjustMatchResult> adjustMatchResult)
			: base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult)
		{
		}

		/// <summary>
		/// Method to match wires.
		/// </summary>
		public override void MatchStep()
		{
			IEnumerable<WireWrapper> sourcelockedWires = GenericMatchStepUtility.GetSpecificWrappers<WireWrapper>(ContentWrappersSource, MatchInfoManager.IsSourceLocked);
			IEnumerable<WireWrapper> targetlockedWires = GenericMatchStepUtility.GetSpecificWrappers<WireWrapper>(ContentWrappersTarget, MatchInfoManager.IsTargetLocked);

			// Wires are compared only within buckets of equal joint count, which cuts the number
			// of pairs.
			var wiresClassifiedByNumberOfJoints = ClassifyWiresByNumberOfJoints(sourcelockedWires);
			var matchedWiresClassifiedByNumberOfJoints = ClassifyWiresByNumberOfJoints(targetlockedWires);

			foreach (var wires in wiresClassifiedByNumberOfJoints)
			{
				ICollection<WireWrapper> matchedWires;
				// TryGetValue leaves matchedWires null when the target has no bucket for this
				// count.
				matchedWiresClassifiedByNumberOfJoints.TryGetValue(wires.Key, out matchedWires);
				// Source wires whose joint count is absent from the target get no score from this
				// step.
				if (matchedWires != null)		//if null, no need to compare those wires
				{
					foreach (var wire in wires.Value)
					{
						foreach (var matchedWire in matchedWires)
						{
							// Every pair with the same topology scores 1000, so one source wire
							// may gain scores against several targets.
							if (wire.WireTopologyAreSame(matchedWire))
							{
								MatchInfoManager.UpdateMatchScoreList(wire, matchedWire, SameTopologyScore);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Groups wires by joint count in enumeration order. Empty input gives an empty dictionary.
		/// </summary>
		private IDictionary<int, ICollection<WireWrapper>> ClassifyWiresByNumberOfJoints(IEnumerable<WireWrapper> wireWrappers)
		{
			Dictionary<int, ICollection<WireWrapper>> wiresClassifiedByNumberOfJoints = new Dictionary<int, ICollection<WireWrapper>>();
			foreach (var wire in wireWrappers)
			{
				//wires with the same scalarType should have same number of joints, and a joint shouldn't be owner of other wires,
				//so, sorting wires with the same scalarType by the number of corner(or joint) and then comparing them 
				//within the classfication will get results fast.
				ICollection<WireWrapper> tempWires;
				int numberOfJoints = wire.SpecificWire.Joints.Count();
				wiresClassifiedByNumberOfJoints.TryGetValue(numberOfJoints, out tempWires);
				if (tempWires != null)
				{
					tempWires.Add(wire);
				}
				else
				{
					tempWires = new Collection<WireWrapper> { wire };
					wiresClassifiedByNumberOfJoints.Add(numberOfJoints, tempWires);
				}
			}
			return wiresClassifiedByNumberOfJoints;
		}
	}
}
