using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using System.Linq;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Restricted.Comparison;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using System;
using NationalInstruments.Comparison;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
	/// <summary>
	/// Element wrapper for <see cref="NationalInstruments.SourceModel.CanvasModel"/>.
	/// </summary>
	public class CanvasModelWrapper : VisualModelWrapper
	{        
		/// <summary>
		/// Constructs a wrapper for <see cref="CanvasModelWrapper"/>
		/// </summary>
		/// <param name="canvasModel">The Canvasmodel Instance that must be wrapped</param>
		/// <param name="owner">The wrapper to parentize the given CanvasModel in.</param>
		public CanvasModelWrapper(NationalInstruments.SourceModel.CanvasModel canvasModel, ContentWrapper owner)
			: base(canvasModel, owner)
		{
		}

		/// <summary>
		/// Cast <see cref="ContentWrapper.Content"/> to <see cref="NationalInstruments.SourceModel.CanvasModel"/>.
		/// </summary>
		public NationalInstruments.SourceModel.CanvasModel SpecificCanvasModel { get { return (NationalInstruments.SourceModel.CanvasModel)Content; } }


		/// <summary>
		/// Returns a list of key value pairs containing the follower elements from the former and latter versions to compare.
		/// </summary>
		/// <param name="source">Collection of the Source Follower ElementWrappers.</param>
		/// <param name="target">Collection of the Target Follower ElementWrappers.</param>
		/// <param name="matchResultSet">The ElementWrappers' match information.</param>
		/// <returns>List of pairs to compare.</returns>
		protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetFollowerPairsToCompare(
			IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target, IMatchResultSet matchResultSet)
		{
			// Pairing is left entirely to MatchElementWrappersByElementType, which is given only
			// the two follower lists. matchResultSet is not passed on, so the engine's match
			// information never changes which canvas followers are paired for comparison.
			return CompareEngineUtilityFunctions.MatchElementWrappersByElementType(source, target);
		}

		/// <inheritdoc/>
		public override bool IsIntermediateLayer => this.Owner is LVTabItemModelWrapper;
	}
}
