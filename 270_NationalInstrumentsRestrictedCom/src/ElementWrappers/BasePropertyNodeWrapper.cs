using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.VICompare.Resources;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// Base for property nodes
    /// </summary>
    public class BasePropertyNodeWrapper : NodeWrapper
    {
        /// <summary>
        /// String value for the itemSequence difference in Property Nodes
        /// </summary>
        public const string ItemSequenceProperty = "BasePropertyNode_ItemSequence";

        /// <summary>
        /// The <see cref="ArtificialPropertySymbol"/> that represents the Source and Target property items of a Property node.
        /// </summary>
        public static readonly ArtificialPropertySymbol ItemSequencePropertySymbol = new ArtificialPropertySymbol(
            ItemSequenceProperty,
            LocalizedStrings.PropertyNode_ItemSequence_PropertyName,
            (owner, source, target, types) =>
            {
                // Both values are the item name lists built in
                // AddDifferenceIfPropertyItemSequenceHasChanged, so anything other than a string
                // is rejected.
                Verifier.VerifyArgumentIsOfType<string>(source);
                Verifier.VerifyArgumentIsOfType<string>(target);
                return new ArtificialPropertyDifferenceDescription(owner, source, target, ItemSequencePropertySymbol, types);
            });

        /// <summary>
        /// Initializes a new instance of the <see cref="BasePropertyNodeWrapper"/> class.
        /// </summary>
        /// <param name="basePropertyNode">the BasePropertyNode</param>
        /// <param name="owner">owner content wrapper</param>
        public BasePropertyNodeWrapper(BasePropertyNode basePropertyNode, ContentWrapper owner)
            : base(basePropertyNode, owner)
        {
        }

        /// <summary>
        /// Customize the compare result after comparison is done.
        /// </summary>
        /// <param name="target">Counterpart wrapper of the current object</param>
        /// <param name="matchResult">IMatchResult of the current comparison wrappers</param>
        /// <param name="compareResult">CompareResult for compare</param>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // The base differences must exist before the list view layout difference can be found
            // and removed below.
            base.CustomizeCompareResult(target, matchResult, compareResult);

            // Remove list view layout symbol since the node doesn't have layout info and 
            // this difference just indicates a structure change in the node's layout (i.e. a change inside some terminal)
            var listViewLayoutDifference = compareResult.DifferenceDescriptions.FirstOrDefault(
                difference => difference.Symbol.Equals(ListViewLayoutPropertySymbol));
            // Only the first difference carrying the list view layout symbol is removed.
            if (listViewLayoutDifference != null)
            {
                compareResult.Remove(listViewLayoutDifference);
            }

            // Add check for property change
            AddDifferenceIfPropertyItemSequenceHasChanged(target, matchResult, compareResult);
        }

        /// <summary>
        /// Gets the list of followers to compare.
        /// </summary>
        /// <param name="source">Source enumerator.</param>
        /// <param name="target">Target enumerator.</param>
        /// <param name="matchResultSet">The match result set</param>
        /// <returns>
        /// List of KeyValuePair pair wrappers to compare.
        /// </returns>
        protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetFollowerPairsToCompare(
            IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target, IMatchResultSet matchResultSet)
        {
            // Split the followers into Property Item terminals and Ordinary Terminals before comparing them. Otherwise,
            // a change in the order of the property items will cause the ordinary terminals to also be flagged.
            // The property terminals need to be compared by an exact match within the existing lists.
            // This makes the comparisons more strict in that the index positions are maintained.
            var ordinaryTerminalSource = source.Where(wrapper => !(wrapper.Element is PropertyItemTerminal)).ToList();
            // Only non property item terminals go through the base matching, so a reordering of
            // property items cannot shift how these terminals pair up.
            var ordinaryTerminalTarget = target.Where(wrapper => !(wrapper.Element is PropertyItemTerminal)).ToList();
            var pairsToCompare = base.GetFollowerPairsToCompare(ordinaryTerminalSource, ordinaryTerminalTarget, matchResultSet);

            // Property item terminals are paired by path instead, and their pairs are appended
            // after the ordinary pairs.
            var propertyItemTerminalSources = source.Where(wrapper => wrapper.Element is PropertyItemTerminal).ToList();
            var propertyItemTerminalTargets = target.Where(wrapper => wrapper.Element is PropertyItemTerminal).ToList();
            pairsToCompare.AddRange(MatchPropertyNodeTerminals(propertyItemTerminalSources, propertyItemTerminalTargets));
            return pairsToCompare;
        }

        /// <summary>
        /// Adds compare result difference if Property item sequence has changed.
        /// </summary>
        /// <param name="target">Corresponding element to compare from. Cannot be null.</param>
        /// <param name="matchResult">Match result for current node.</param>
        /// <param name="compareResult">Compare result for current node.</param>
        private void AddDifferenceIfPropertyItemSequenceHasChanged(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // Followers are taken in their own order, and that order is the item sequence being
            // checked. Only property item terminals take part.
            var sourceSubElements = Followers.Where(subElement => subElement.Element is PropertyItemTerminal).ToList();
            var targetSubElements = target.Followers.Where(subElement => subElement.Element is PropertyItemTerminal).ToList();
            // These are the matched targets listed in source order, with unmatched source items
            // dropped.
            var sourcePropertyTerminalsInTargetSequence = sourceSubElements.Select(wrapper => matchResult.FindMatchedTarget(wrapper)).WhereNotNull();
            // These are the matched target items listed in target order. For example, source [A,
            // B, C] against target [B', A'] gives [A', B'] against [B', A']. The two lists differ,
            // so a difference is reported. Items added or removed without a match do not change
            // the result by themselves.
            var targetPropertyTerminalsInSourceSequence = targetSubElements
                .Where(wrapper => matchResult.FindMatchedSource(wrapper) != null);

            // Check if there are any changes in the source and target Property Item sequences
            // i.e. if the source Property item sequence matches the target and vice-versa
            if (!sourcePropertyTerminalsInTargetSequence.SequenceEqual(targetPropertyTerminalsInSourceSequence))
            {
                // The reported text lists every item name on each side, including items that have
                // no match.
                var richSource = VICompareUtilityFunctions.BuildStringSequences(
                    sourceSubElements.Select(wrapper => wrapper.Element.Documentation.Name),
                    LocalizedStrings.PropertyItemChanges_Blank_Template);
                var richTarget = VICompareUtilityFunctions.BuildStringSequences(
                    targetSubElements.Select(wrapper => wrapper.Element.Documentation.Name),
                    LocalizedStrings.PropertyItemChanges_Blank_Template);

                // This difference is created only when the matched items appear in a different
                // order.
                var difference = ItemSequencePropertySymbol.CreateDifference(compareResult, richSource, richTarget, DifferenceTypes);
                compareResult.Add(difference);
            }
        }

        /// <summary>
        /// Matches the Property Node Terminals in the source and target
        /// </summary>
        /// <param name="sourceWrappers">Sub elements corresponding to the source node</param>
        /// <param name="targetWrappers">Sub elements corresponding to the target node</param>
        /// <returns>Match result for every element in the source and the target</returns>
        private static IEnumerable<KeyValuePair<ElementWrapper, ElementWrapper>> MatchPropertyNodeTerminals(
            IReadOnlyCollection<ElementWrapper> sourceWrappers, IReadOnlyCollection<ElementWrapper> targetWrappers)
        {
            // Maintain a list of matched sources and targets
            var matchedPairs = new Dictionary<ElementWrapper, ElementWrapper>();

            // Iterate through every source and every target, match a source and target only if
            // their paths match, break out of the loop because we have found the match for that particular
            // source
            foreach (var wrapperSource in sourceWrappers)
            {
                // Targets that are already paired are skipped, so each target pairs with at most
                // one source. ContainsValue scans the dictionary each time, so the cost grows with
                // the square of the item count.
                foreach (var wrapperTarget in targetWrappers.Where(x => !matchedPairs.ContainsValue(x)))
                {
                    // Both elements must be PropertyItemTerminal. The caller filters for that, and
                    // any other type would make these null and throw below.
                    var source = (wrapperSource.Element as PropertyItemTerminal);
                    var target = (wrapperTarget.Element as PropertyItemTerminal);
                    // Paths are compared as their member names joined with no separator, for
                    // example "Font" and "Size" giving "FontSize".
                    var sourcePathMembers = string.Join(string.Empty, source.Property.Path.MemberNames);
                    var targetPathMembers = string.Join(string.Empty, target.Property.Path.MemberNames);
                    // string.Equals(string) is ordinal and case sensitive.
                    if (sourcePathMembers.Equals(targetPathMembers))
                    {
                        // The first free target with an equal path wins, so duplicate paths pair
                        // up in the order they appear.
                        yield return new KeyValuePair<ElementWrapper, ElementWrapper>(wrapperSource, wrapperTarget);
                        // This is a lazy iterator, so the pair is recorded only when the caller
                        // resumes enumeration, which still happens before the next target is
                        // tested.
                        matchedPairs.Add(wrapperSource, wrapperTarget);
                        // Once a source has its target, stop looking so it gets no second pair.
                        break;
                    }
                }
            }

            // Add any sources and targets that didn't match to the result
            foreach (var wrapperSource in sourceWrappers)
            {
                // A source with no equal path is returned paired with a null target.
                if (!matchedPairs.ContainsKey(wrapperSource))
                {
                    yield return new KeyValuePair<ElementWrapper, ElementWrapper>(wrapperSource, null);
                }
            }

            // The output order is matched pairs in source order, then unmatched sources, then
            // unmatched targets.
            foreach (var wrapperTarget in targetWrappers)
            {
                if (!matchedPairs.ContainsValue(wrapperTarget))
                {
                    yield return new KeyValuePair<ElementWrapper, ElementWrapper>(null, wrapperTarget);
                }
            }
        }
    }
}
