/*
 * Helpers shared by the match steps that filter and group the content wrappers of a source or
 * target dictionary, and that test whether two models look like an incremental edit of each other.
 * The filtering helpers are lazy iterators, so their predicates run only as the caller enumerates
 * the result. Each grouping helper walks its input once and builds a dictionary of lists keyed by
 * match key, specific kind, runtime wireable type, owner, or match key with owner, appending
 * wrappers in input order. IsIncrementalEdit uses GetContentsWithIdentifier to index the target
 * contents by identifier before it scans the source.
 */
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments.Restricted.Comparison.Matching
{
    internal static class GenericMatchStepUtility
    {
        /// <summary>
        /// Thresholds for IsIncrementalEdit: the share of source contents that have a target
        /// sharing their identifier, and the share of those whose first such target has the same
        /// specific kind.
        /// </summary>
        private const double MinPercentOfSameIdentifierForIncrementalEdit = 0.5;
        private const double MinPercentOfSameTypeForIncrementalEdit = 0.9;

        /// <summary>
        /// Yields the dictionary values that are TWrapper instances. When skipScoring is given, a
        /// wrapper is left out if the predicate returns true for its Content; a null predicate
        /// keeps every such wrapper.
        /// </summary>
        public static IEnumerable<TWrapper> GetSpecificWrappers<TWrapper>(this IDictionary<Content, ContentWrapper> contentWrappers, Func<Content, bool> skipScoring = null)
            where TWrapper : ContentWrapper
        {
            foreach (var contentWrapper in contentWrappers.Values)
            {
                if (contentWrapper is TWrapper specificContentWrapper && (skipScoring == null || !skipScoring(contentWrapper.Content)))
                {
                    yield return specificContentWrapper;
                }
            }
        }

        /// <summary>
        /// Unlike GetSpecificWrappers, this filters on the type of the dictionary key rather than
        /// the wrapper, passes the key itself to skipScoring, and drops entries whose wrapper is
        /// null.
        /// </summary>
        public static IEnumerable<ContentWrapper> GetWrappersOfElementType<TElement>(this IDictionary<Content, ContentWrapper> contentWrappers, Func<Content, bool> skipScoring = null)
            where TElement : Content
        {
            foreach (var contentAndWrapper in contentWrappers)
            {
                if (contentAndWrapper.Value != null
                 && contentAndWrapper.Key is TElement contentElement
                 && (skipScoring == null || !skipScoring(contentElement)))
                {
                    yield return contentAndWrapper.Value;
                }
            }
        }

        public static bool ShouldSkipElementInGreedySteps(ElementWrapper wrapper)
        {
            // True only for a UIModelWrapper whose DataItem exists and has at least one linked
            // data accessor; a null DataItem makes the comparison with true fail, so the result is
            // false.
            return wrapper is UIModelWrapper unknownUIViItemWrapper && unknownUIViItemWrapper.DataItem?.LinkedDataAccessors.Any() == true;
        }

        /// <summary>
        /// Return true if at least 50% of the source contents share an identifier with a target content
        /// and at least 90% of those have the same kind.
        /// </summary>
        public static bool IsIncrementalEdit(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget)
        {
            double noOfContentWithSameIdentifier = 0;
            double noOfContentWithSameType = 0;
            var targetContentsWithIdentifier = GetContentsWithIdentifier(contentWrappersTarget);
            foreach (var contentAndWrapper in contentWrappersSource)
            {
                // Only the first target content with this identifier is used for the kind check,
                // even when several target contents share it.
                targetContentsWithIdentifier.TryGetValue(contentAndWrapper.Key.Identifier, out var contentsSharingSameIdentifier);
                if (contentsSharingSameIdentifier != null &&
                    contentWrappersTarget.ContainsKey(contentsSharingSameIdentifier.First()))
                {
                    noOfContentWithSameIdentifier++;
                    if (contentAndWrapper.Value.SpecificKind == contentWrappersTarget[contentsSharingSameIdentifier.First()].SpecificKind)
                    {
                        noOfContentWithSameType++;
                    }
                }
            }

            // Example: with 10 source contents of which 6 share an identifier, 0.6 passes the
            // first test; if 5 of those 6 share the kind, 5/6 is about 0.83 and the result is
            // false, while 6 of 6 returns true. An empty source gives 0/0, which is NaN, so the
            // comparison fails and the result is false.
            if (noOfContentWithSameIdentifier / contentWrappersSource.Count >= MinPercentOfSameIdentifierForIncrementalEdit
                && noOfContentWithSameType / noOfContentWithSameIdentifier >= MinPercentOfSameTypeForIncrementalEdit)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Groups the dictionary keys by their Identifier, so contents with a duplicate identifier
        /// end up in one collection in enumeration order.
        /// </summary>
        public static IDictionary<ContentId, ICollection<NationalInstruments.SourceModel.Content>> GetContentsWithIdentifier(IDictionary<Content, ContentWrapper> contents)
        {
            var results = new Dictionary<ContentId, ICollection<NationalInstruments.SourceModel.Content>>();
            foreach (var contentAndWrapper in contents)
            {
                if (results.ContainsKey(contentAndWrapper.Key.Identifier))
                {
                    results[contentAndWrapper.Key.Identifier].Add(contentAndWrapper.Key);
                }
                else
                {
                    results.Add(contentAndWrapper.Key.Identifier, new Collection<NationalInstruments.SourceModel.Content>() { contentAndWrapper.Key });
                }
            }

            return results;
        }

        /// <summary>
        /// Each list starts with the first wrapper seen for its key, and later wrappers with the
        /// same MatchKey are appended, so order follows the input sequence. A null MatchKey makes
        /// Dictionary throw.
        /// </summary>
        public static IDictionary<string, IList<T>> ClassifyContentWrappersByMatchKey<T>(IEnumerable<T> contentWrappers)
            where T : ContentWrapper
        {
            var result = new Dictionary<string, IList<T>>();
            foreach (T contentWrapper in contentWrappers)
            {
                var matchKey = contentWrapper.MatchKey;
                IList<T> listForKind;
                if (!result.TryGetValue(matchKey, out listForKind))
                {
                    listForKind = new List<T>() { contentWrapper };
                    result.Add(matchKey, listForKind);
                }
                else
                {
                    listForKind.Add(contentWrapper);
                }
            }

            return result;
        }

        public static IDictionary<string, IList<T>> ClassifyContentWrappersBySpecificKind<T>(this IEnumerable<T> contentWrappers)
            where T : ContentWrapper
        {
            var result = new Dictionary<string, IList<T>>();
            foreach (T contentWrapper in contentWrappers)
            {
                var specificKind = contentWrapper.SpecificKind;
                IList<T> listForKind;
                if (!result.TryGetValue(specificKind, out listForKind))
                {
                    listForKind = new List<T>() { contentWrapper };
                    result.Add(specificKind, listForKind);
                }
                else
                {
                    listForKind.Add(contentWrapper);
                }
            }

            return result;
        }

        /// <summary>
        /// Keys on the runtime type of SpecificWireable, so wireables of different derived types
        /// land in separate groups even when they share a base type.
        /// </summary>
        public static IDictionary<System.Type, IList<WireableWrapper>> ClassifyWireableWrappersByType(IEnumerable<WireableWrapper> wireableWrappers)
        {
            var result = new Dictionary<System.Type, IList<WireableWrapper>>();
            foreach (WireableWrapper wireableWrapper in wireableWrappers)
            {
                var copiedWireableType = wireableWrapper.SpecificWireable.GetType();
                IList<WireableWrapper> listForKind;
                if (!result.TryGetValue(copiedWireableType, out listForKind))
                {
                    listForKind = new List<WireableWrapper>() { wireableWrapper };
                    result.Add(copiedWireableType, listForKind);
                }
                else
                {
                    listForKind.Add(wireableWrapper);
                }
            }

            return result;
        }

        /// <summary>
        /// Wrappers whose Owner is not a ContentWrapper, including a null Owner, are left out of
        /// the result.
        /// </summary>
        public static IDictionary<ContentWrapper, ICollection<TElement>> GroupedWireablesByOwner<TElement>(this IEnumerable<TElement> contents)
            where TElement : ElementWrapper
        {
            var result = new Dictionary<ContentWrapper, ICollection<TElement>>();
            foreach (TElement content in contents)
            {
                if (content.Owner is ContentWrapper parent)
                {
                    ICollection<TElement> listForKind = null;
                    result.TryGetValue(parent, out listForKind);
                    if (listForKind != null)
                    {
                        listForKind.Add(content);
                    }
                    else
                    {
                        listForKind = new Collection<TElement>() { content };
                        result.Add(parent, listForKind);
                    }
                }
            }

            return result;
        }

        public static IDictionary<OwnerAndKind, IList<T>> ClassifyContentWrappersByMatchKeyAndOwner<T>(this IEnumerable<T> contentWrappers)
            where T : ContentWrapper
        {
            var result = new Dictionary<OwnerAndKind, IList<T>>();
            foreach (T contentWrapper in contentWrappers)
            {
                // Wrappers are grouped together only when OwnerAndKind treats their match key and
                // owner pairs as equal.
                var matchKey = new OwnerAndKind(contentWrapper.MatchKey, contentWrapper.Owner);
                IList<T> listForOwnerAndKind;
                if (!result.TryGetValue(matchKey, out listForOwnerAndKind))
                {
                    listForOwnerAndKind = new List<T>() { contentWrapper };
                    result.Add(matchKey, listForOwnerAndKind);
                }
                else
                {
                    listForOwnerAndKind.Add(contentWrapper);
                }
            }

            return result;
        }
    }
}
