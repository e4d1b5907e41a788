/*
 * Wraps a Literal node for comparison. It gives every literal the same match key, drops the facade
 * property and the size difference, and handles docked constant behavior separately from ordinary
 * followers. Followers whose element is a DockedConstantBehavior are filtered out before follower
 * pairing. CustomizeCompareResult then reports whether each side has one, through the artificial
 * DockedConstantBehavior property symbol, or nests the result of comparing the two behaviors. The
 * symbol's difference factory accepts only string source and target values.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// LiteralWrapper
    /// </summary>
    public class LiteralWrapper : NodeWrapper
    {
        /// <summary>
        /// DockedConstantBehavior property. Used when comparing literals.
        /// </summary>
        public static readonly string DockedConstantBehaviorProperty = LocalizationHelpers.
                                NotLocalized("Literal_DockedConstantBehavior");

        /// <summary>
        /// PropertySymbol representing the Literal's docked expression
        /// </summary>
        public static readonly ArtificialPropertySymbol DockedConstantBehaviorPropertySymbol = new ArtificialPropertySymbol(
            DockedConstantBehaviorProperty,
            Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.Literal_DockedConstantBehavior_PropertyName,
            (owner, source, target, types) =>
            {
                // Source and target must both be strings. The two callers below pass the localized
                // docked and undocked labels, so any other value type fails verification.
                Verifier.VerifyArgumentIsOfType<string>(source, "Argument must of type correct type");
                Verifier.VerifyArgumentIsOfType<string>(target, "Argument must of type correct type");
                // The description refers back to this same static symbol. The lambda only runs
                // when a difference is created, which happens after the field has been assigned.
                return new ArtificialPropertyDifferenceDescription(owner, source, target, DockedConstantBehaviorPropertySymbol, types);
            });

        public NationalInstruments.MocCommon.SourceModel.Literal SpecificLiteral
        {
            get
            {
                return (NationalInstruments.MocCommon.SourceModel.Literal)Content;
            }
        }

        /// <summary>
        /// Creates an instance of the class
        /// </summary>
        /// <param name="literal"></param>
        /// <param name="ownerWrapper"></param>
        public LiteralWrapper(
            NationalInstruments.MocCommon.SourceModel.Literal literal,
            ContentWrapper ownerWrapper)
            : base(literal, ownerWrapper)
        {
            // Every LiteralWrapper gets the same match key, the full name of the Literal type,
            // instead of a key taken from the wrapped instance.
            MatchKey = typeof(NationalInstruments.MocCommon.SourceModel.Literal).ToString();
        }

        /// <summary>
        /// ComparableDynamicPropertiesFromSelf
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                return base.ComparableDynamicPropertiesFromSelf.Where(
                    dynamicProperty =>
                    {
                        var keyValuePair = dynamicProperty;
                        // Content.FacadePropertySymbol is excluded from comparison. Every other
                        // base property is kept in its original order.
                        if (keyValuePair.Key == Content.FacadePropertySymbol)
                        {
                            return false;
                        }

                        return true;
                    });
            }
        }

        /// <inheritdoc />
        protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetFollowerPairsToCompare(
            IEnumerable<ElementWrapper> source,
            IEnumerable<ElementWrapper> target,
            IMatchResultSet matchResultSet)
        {
            // Docked constant behavior followers are removed from both sides before pairing, so
            // the base never pairs or compares them as ordinary followers. CustomizeCompareResult
            // compares them instead.
            return base.GetFollowerPairsToCompare(
                source.Where(item => !(item.Element is DockedConstantBehavior)),
                target.Where(item => !(item.Element is DockedConstantBehavior)),
                matchResultSet);
        }

        /// <inheritdoc />
        protected override void CustomizeCompareResult(ElementWrapper target,
            IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            base.CustomizeCompareResult(target, matchResult, compareResult);
            // The size difference is removed after the base has filled the result, so a literal
            // that was only resized reports no size change. Doing this before the base call would
            // leave the difference in place.
            compareResult.RemoveDifference(ContentWrapper.SizePropertySymbol);

            // Docked-constant handling applies only when the target is also a LiteralWrapper. For
            // any other target, the result is the base result without the size difference.
            if (target is LiteralWrapper literalTarget)
            {
                // Each side is expected to have at most one DockedConstantBehavior follower,
                // because FirstOrDefault below looks only at the first one.
                Log.Assert(2890258834, Followers.Count(item => item.Element is DockedConstantBehavior) <= 1, Identifier + LocalizationHelpers.NotLocalized(" has multiple DockedConstantBehavior!"));
                Log.Assert(2817578793, literalTarget.Followers.Count(item => item.Element is DockedConstantBehavior) <= 1, literalTarget.Identifier + LocalizationHelpers.NotLocalized("has multiple DockedConstantBehavior!"));

                var thisMaybeFollowDC = Followers.FirstOrDefault(item => item.Element is DockedConstantBehavior);
                var targetMaybeFollowDC = literalTarget.Followers.FirstOrDefault(item => item.Element is DockedConstantBehavior);
                // There are four cases, based on which sides have a behavior. Neither side adds
                // nothing. Only this side adds a docked-to-undocked difference. Only the target
                // adds the reverse. Both sides compare the two behaviors.
                if ((thisMaybeFollowDC == null) && (targetMaybeFollowDC == null))
                {
                    // no docked constant behaviors, do nothing
                }
                else if ((thisMaybeFollowDC != null) && (targetMaybeFollowDC == null))
                {
                    // Docked-Undocked
                    var difference = DockedConstantBehaviorPropertySymbol.CreateDifference(compareResult,
                        Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.Literal_DockedConstantBehavior_DockedValue,
                        Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.Literal_DockedConstantBehavior_UndockedValue,
                        DifferenceTypes.VisualChanged);
                    // For example, a docked source and an undocked target record the value pair
                    // (Docked, Undocked) as a VisualChanged difference.
                    compareResult.Add(difference);
                }
                else if ((thisMaybeFollowDC == null) && (targetMaybeFollowDC != null))
                {
                    // Undocked-Docked
                    var difference = DockedConstantBehaviorPropertySymbol.CreateDifference(compareResult,
                        Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.Literal_DockedConstantBehavior_UndockedValue,
                        Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.Literal_DockedConstantBehavior_DockedValue,
                        DifferenceTypes.VisualChanged);
                    // This is the mirror case: the source is undocked and the target is docked, so
                    // the pair is (Undocked, Docked).
                    compareResult.Add(difference);
                }
                else
                {
                    // When both sides are docked, the two behavior wrappers are compared directly
                    // using the same match result set.
                    var behaviorDifferences = thisMaybeFollowDC.Compare(targetMaybeFollowDC, matchResult);
                    // The nested result is attached as a child only when it holds at least one
                    // difference, so identical behaviors add nothing.
                    if (behaviorDifferences.DifferenceCount > 0)
                    {
                        compareResult.AddChild(behaviorDifferences);
                    }
                }
            }
        }
    }
}
