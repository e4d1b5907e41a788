using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using MocSourceModel = NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Restricted = NationalInstruments.Restricted;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
	/// <summary>
	/// This class inherits from the <see cref="ElementWrapper"/> class.
	/// </summary>
	public class BehaviorWrapper<TBehaviorType> : ElementWrapper
		where TBehaviorType : MocSourceModel.LiteralBehavior
	{
		/// <summary>
		/// Instantiates an instance of <see cref="BehaviorWrapper{TBehaviorType}"/>.
		/// </summary>
		/// <param name="behaviorType">The LiteralBehavior used to construct this BehaviorWrapper</param>
		/// <param name="owner">Owner</param>
		public BehaviorWrapper(TBehaviorType behaviorType, ContentWrapper owner)
			: base(behaviorType, owner)
		{
		}

		/// <summary>
		/// Matches the followers by display value, so differently named items are considered added and deleted.
		/// </summary>
		/// <param name="source">Collection of the Source Follower ElementWrappers.</param>
		/// <param name="target">Collection of the Target Follower ElementWrappers.</param>
		/// <param name="matchResultSet">The ElementWrappers' match information.</param>
		/// <returns>List of pairs to compare.</returns>
		protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetFollowerPairsToCompare(
			IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target, IMatchResultSet matchResultSet)
		{
			var followerPairsToCompare = new Collection<KeyValuePair<ElementWrapper, ElementWrapper>>();
			// Source items come before target items in the concatenation, and GroupBy keeps that
			// order inside each group. Each group therefore lists its source followers first, then
			// its target followers.
			foreach (var items in source.Concat(target).GroupBy(
				wrapper => (wrapper as IDisplayValueElement)?.DisplayValue))
			{
				// One follower without a display value abandons the display-value pairing
				// entirely. Any pairs already collected are discarded in favour of the base
				// result.
				if (items.Key is null)
				{
					return base.GetFollowerPairsToCompare(source, target, matchResultSet);
				}

				// TakeWhile and SkipWhile split each group at the first item not owned by this
				// wrapper. This relies on the source-before-target order set up above.
				using (var sourceEnum = items.TakeWhile(e => e.LogicalOwner == this).GetEnumerator())
				using (var targetEnum = items.SkipWhile(e => e.LogicalOwner == this).GetEnumerator())
				{
					var hasSource = sourceEnum.MoveNext();
					var hasTarget = targetEnum.MoveNext();

					while (hasSource || hasTarget)
					{
						// Items are paired by position within a group. With two sources and one
						// target shown as "A", the first pair holds one of each, and the second
						// has no further target.
						followerPairsToCompare.Add(new KeyValuePair<ElementWrapper, ElementWrapper>
							(hasSource ? sourceEnum.Current : null, hasTarget ? targetEnum.Current : null));
						hasSource = hasSource && sourceEnum.MoveNext();
						hasTarget = hasTarget && targetEnum.MoveNext();
					}
				}
			}

			return followerPairsToCompare;
		}
	}
}
