using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System;

using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.Matching;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementMatcher;

namespace NationalInstruments.Comparison
{
	/// <summary>
	/// Base class for engines that match and compare source and target content.
	/// </summary>
	public abstract class CompareEngineBase
	{
		/// <summary>
		/// Gets the content wrappers that represent the source (left) of the comparison.
		/// </summary>
		public IDictionary<NationalInstruments.SourceModel.Content, ContentWrapper> ContentWrappersSource { get; private set; }

		/// <summary>
		/// Gets the content wrappers that represent the target (right) of the comparison.
		/// </summary>
		public IDictionary<NationalInstruments.SourceModel.Content, ContentWrapper> ContentWrappersTarget { get; private set; }

		/// <summary>
		/// Gets a predicate that determines if a element is a leaf in the compare.
		/// </summary>
		protected abstract Func<ContentWrapper, bool> IsLeaf { get; }

		/// <summary>
		/// Gets the matches computed by Match().
		/// </summary>
		/// <remarks>This method will return the composition of all matches performed by the
		/// definition only compare engine.</remarks>
		public IMatchResultSet MatchSet { get; private set; }

		/// <summary>
		/// Gets the changes that were identified as a result of the match being performed.
		/// </summary>
		public ICollection<CompareResult> CompareResults { get; private set; }

		///<summary>
		/// Initializes a new instance of the CompareEngineBase class.
		///</summary>
		///<param name="source">The source content wrappers.</param>
		///<param name="target">The target content wrappers.</param>
		protected CompareEngineBase(IDictionary<Content, ContentWrapper> source, IDictionary<Content, ContentWrapper> target)
		{
			// The dictionaries are stored by reference, so later changes to them are seen by
			// Compare.
			ContentWrappersSource = source;
			ContentWrappersTarget = target;
		}

		/// <summary>
		/// Performs the match between the source and the target.
		/// </summary>
		/// <param name="definitionMatchSet">the match performed by the definition only compare.</param>
		public abstract IMatchResultSet Match(IMatchResultSet definitionMatchSet);

		/// <summary>
		/// Compares the source and target for changes between them.
		/// </summary>
		/// <param name="definitionMatchSet">the composition of match set that has been computed before.</param>
		/// <returns>Collection of identified changes.</returns>
		protected virtual ICollection<CompareResult> Compare(IMatchResultSet definitionMatchSet)
		{
			// we compare all elements in the new element collection
			var compareResults = new List<CompareResult>();

			// Each non-follower source is either compared with its match or recorded as deleted.
			foreach (ContentWrapper sourceWrapper in ContentWrappersSource.Values)
			{
				// followers will be compared by their owners so skip them here to avoid double comparing
				if (sourceWrapper.IsFollower)
					continue;

				// Uses the merged set from all engines, not only this engine's MatchSet.
				ElementWrapper matchedOnTarget = definitionMatchSet.FindMatchedTarget(sourceWrapper);
				if (matchedOnTarget != null)
				{
					CompareResultModified currentResult = sourceWrapper.Compare(matchedOnTarget, definitionMatchSet);
					// A matched pair with no differences produces no result.
					if (currentResult.DifferenceCount > 0)
						compareResults.Add(currentResult);
				}
				else
				{
					var deleteDifference = new CompareResultDeleted(
						sourceWrapper, sourceWrapper.DifferenceTypes);
					compareResults.Add(deleteDifference);
				}
			}

			// this can't be merged in the foreach loop because foreach throws when modifying a collection during iteration
			compareResults.AddRange(
				ContentWrappersTarget.Values
					.Where(
						target => !target.IsFollower && definitionMatchSet.FindMatchedSource(target) == null)
					.Select(target => new CompareResultAdded(target, target.DifferenceTypes)));

			//process z order
			ZOrderCompareUtilities.CompareZOrder(MatchSet, compareResults, IsLeaf, ContentWrappersSource,
				ContentWrappersTarget);

			// Targets with no matched source were added as additions just above, skipping
			// followers as on the source side.
			return compareResults;
		}

		/// <summary>
		/// Must run after MatchSet is assigned. ToList makes a copy, so any changes MatchFollowers
		/// makes to MatchSet do not change which pairs are visited.
		/// </summary>
		private void PostMatchStep()
		{
			foreach (var match in MatchSet.MatchedPairs.ToList())
			{
				match.Key.MatchFollowers(match.Value, MatchSet);
			}
		}

		/// <summary>
		/// This method is trying to verify incremental edit actions ignoring the COs when matching is done, and matching against COs otherwise.
		/// </summary>
		/// <returns>true if this is an incremental edit, false if not</returns>
		public bool IsIncrementalEdit()
		{
			return GenericMatchStepUtility.IsIncrementalEdit(ContentWrappersSource, ContentWrappersTarget);
		}

		/// <summary>
		/// Run all compare engines in a specific order.
		/// </summary>
		/// <param name="compareEngines">The engines to run.</param>
		/// <remarks>
		/// This method is used to chain instances of different compare engines together and have them run in a specific order.
		/// The engines in the set will be ordered set of the specific order that is specified when creating the
		/// CompositeCompareEngine.For example a definition compare engine would run first and a diagram compare engine
		/// would run second when calling the RunCompareEngines method with a definition compare engine followed by a diagram
		/// compare engine.
		/// </remarks>
		public static void RunCompareEngines(params CompareEngineBase[] compareEngines)
		{
			//Start Match
			MatchResultSet definitionMatchSet = new MatchResultSet();
			// Every engine matches before any engine compares. Each engine sees the merged matches
			// of the engines before it, so the order of the arguments matters.
			foreach (CompareEngineBase compareEngine in compareEngines)
			{
				// MatchSet is assigned before PostMatchStep because PostMatchStep reads it.
				compareEngine.MatchSet = compareEngine.Match(definitionMatchSet);
				compareEngine.PostMatchStep();
				// Merged after follower matching, so follower pairs reach the shared set as well.
				definitionMatchSet.Merge(compareEngine.MatchSet);
			}

			//Start Compare
			foreach (CompareEngineBase compareEngine in compareEngines)
			{
				// Every engine compares against the complete merged set, including matches made by
				// engines that come after it.
				compareEngine.CompareResults = compareEngine.Compare(definitionMatchSet);
			}
		}
	}
}
