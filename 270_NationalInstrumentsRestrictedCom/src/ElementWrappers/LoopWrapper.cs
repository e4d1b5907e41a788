using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    #region LoopWrapper

    /// <summary>
    /// Represents a element wrapper of loop element. This element wrapper wraps two kind of loops:
    /// while loop and for loop.
    /// </summary>
    public class LoopWrapper : SimpleStructureWrapper
    {
        #region Properties

        /// <summary>
        /// The specific loop element represented by this element wrapper.
        /// </summary>
        public Loop SpecificLoop
        {
            // Content is always a Loop because the constructor only accepts a while loop or a for
            // loop.
            get { return (Loop)Content; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="loop">
        /// The element to be wrapped by this element wrapper. It can be a while loop or a for loop.
        /// </param>
        /// <param name="ownerWrapper">The owner of this element wrapper.</param>
        public LoopWrapper(Loop loop, ContentWrapper ownerWrapper)
            : base(loop, ownerWrapper)
        {
            // A loop without a condition skips it, while the iteration is always registered.
            if (SpecificLoop.LoopCondition != null)
            {
                BuiltInElementsContents.Add(SpecificLoop.LoopCondition);
            }
            BuiltInElementsContents.Add(SpecificLoop.LoopIteration);

            // The key is built from the Loop base type, so while loops and for loops share one
            // match key and can be matched against each other.
            MatchKey = typeof (Loop).ToString();
        }

        #endregion

        #region GetFollowerPairsToCompare

        /// <summary>
        /// Get the element's declarations and the sub element wrappers in the structure to compare with its counterpart.
        /// </summary>
        /// <param name="source">The collection of the source element's declarations and sub elements to be compared.</param>
        /// <param name="target">The collection of the target element's declarations and sub elements to be compared.</param>
        /// <param name="matchResultSet">The set that stores the match results of the sub elements.</param>
        /// <returns>
        /// A collection of the pairs of the declarations and sub elements to be compared with their counterparts in the target.
        /// </returns>
        protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>>
            GetFollowerPairsToCompare(IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target,
                                      IMatchResultSet matchResultSet)
        {
            // Nested diagrams are filtered out of both sides, so only declarations and other sub
            // elements are paired here. The filtered sequences are materialized before the base
            // call.
            return
                base.GetFollowerPairsToCompare(source.Where(item => !(item.Element is NestedDiagram)).ToList(),
                                                       target.Where(item => !(item.Element is NestedDiagram)).ToList(),
                                                       matchResultSet);
        }

        #endregion
    }

    #endregion
}
