/*
 * Runs as a forward XML mutation that reorders the DataItemCacheInfo elements inside every
 * FunctionDefinitionSignatureCache element of a document. MutateForward visits each cache element,
 * including the root itself, and MutateDataItemsInSignatureCache parses each item's call direction
 * and side index while checking adjacent pairs for disorder. Only when disorder is found are all
 * the items removed and appended back to the cache element, sorted by direction group and then by
 * side index. MutateBackward always reports no change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Mutation that puts the cached data items of a function definition signature cache in order
    /// of call direction and side index.
    /// </summary>
    internal sealed class FunctionDefinitionSignatureCacheParameterMutation : IXmlMutation
    {
        /// <summary>
        /// The namespace must match the one the signature cache is persisted under, or no elements
        /// will be found.
        /// </summary>
        private const string NamespaceName = "http://www.ni.com/MocCommon";

        /// <summary>
        /// Constructor
        /// </summary>
        public FunctionDefinitionSignatureCacheParameterMutation()
        {
        }

        /// <inheritdoc/>
        public MutationAttributes Attributes => MutationAttributes.Forward;

        /// <inheritdoc/>
        public DateTime DateAdded => new DateTime(2017, 6, 14);

        /// <inheritdoc/>
        public Version Version => VersionExtensions.Parse("5.1.0d1");

        private XName SignatureCacheElementName => XName.Get("FunctionDefinitionSignatureCache", NamespaceName);

        private XName DataItemCacheElementName => XName.Get("DataItemCacheInfo", NamespaceName);

        /// <inheritdoc/>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutated = false;
            // DescendantsAndSelf also matches a root that is itself a signature cache element. The
            // result reports true if any cache element in the document was reordered.
            foreach (var signatureCacheElement in rootElement.DescendantsAndSelf(SignatureCacheElementName))
            {
                mutated |= MutateDataItemsInSignatureCache(signatureCacheElement);
            }
            return mutated;
        }

        /// <inheritdoc/>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Forward only: the order the items had before is not known.
            addedNamespaces = null;
            // Returns false and leaves the element untouched in every case.
            return false;
        }

        private bool MutateDataItemsInSignatureCache(XElement signatureCacheElement)
        {
            bool outOfOrder = false;
            var parsedDataItems = new List<ParsedDataItemInfo>();
            // Items are found with Descendants, so nested matches are collected too. The order
            // flag accumulates, so one out-of-order pair anywhere in the sequence marks the whole
            // cache for reordering.
            foreach (var dataItemElement in signatureCacheElement.Descendants(DataItemCacheElementName))
            {
                parsedDataItems.Add(new ParsedDataItemInfo(dataItemElement));
                outOfOrder |= IsNewItemOutOfOrder(parsedDataItems);
            }

            if (outOfOrder)
            {
                // Every item is detached before any is re-added, so the reordered set ends up
                // appended after the cache element's other children.
                RemoveAllCachedDataItems(parsedDataItems);
                AddCachedDataItemsInOrder(signatureCacheElement, parsedDataItems);
            }
            return outOfOrder;
        }

        private bool IsNewItemOutOfOrder(List<ParsedDataItemInfo> parsedDataItems)
        {
            // With fewer than two items there is no adjacent pair to compare.
            if (parsedDataItems.Count < 2)
            {
                return false;
            }

            var previousItem = parsedDataItems[parsedDataItems.Count - 2];
            var newItem = parsedDataItems[parsedDataItems.Count - 1];
            // An input item directly after a non-input item is out of order. For example, an Out
            // item at side 0 followed by an In item at side 1 returns true.
            if (ParameterCallDirectionHelper.IsIn(newItem.CallDirection) && !ParameterCallDirectionHelper.IsIn(previousItem.CallDirection))
            {
                return true;
            }

            // Within the same call direction, a falling side index is out of order. Pairs with
            // different non-input directions are not compared by side index.
            return newItem.CallDirection == previousItem.CallDirection && newItem.SideIndex < previousItem.SideIndex;
        }

        private static void RemoveAllCachedDataItems(List<ParsedDataItemInfo> parsedDataItems)
        {
            foreach (var dataItem in parsedDataItems)
            {
                dataItem.Element.Remove();
            }
        }

        private static void AddCachedDataItemsInOrder(XElement signatureCacheElement, List<ParsedDataItemInfo> parsedDataItems)
        {
            // The sort is stable; ties on direction group and side index keep their parsed order.
            foreach (var dataItem in parsedDataItems.OrderBy(CallDirectionOrder).ThenBy(di => di.SideIndex))
            {
                signatureCacheElement.Add(dataItem.Element);
            }
        }

        private static int CallDirectionOrder(ParsedDataItemInfo dataItem)
        {
            // Input directions sort first, output directions second, and everything else,
            // including None, last.
            if (ParameterCallDirectionHelper.IsIn(dataItem.CallDirection))
            {
                return 1;
            }

            if (ParameterCallDirectionHelper.IsOut(dataItem.CallDirection))
            {
                return 2;
            }

            return 3;
        }

        private struct ParsedDataItemInfo
        {
            public ParsedDataItemInfo(XElement element)
            {
                Element = element;
                SideIndex = ParseSideIndex(element);
                CallDirection = ParseCallDirection(element);
            }

            public SideIndex SideIndex { get; }

            public ParameterCallDirection CallDirection { get; }

            public XElement Element { get; }

            private static ParameterCallDirection ParseCallDirection(XElement element)
            {
                // A missing attribute or a value that does not parse as a ParameterCallDirection
                // both yield None.
                var attribute = element.Attribute("CallDirection");
                var callDirection = ParameterCallDirection.None;
                if (attribute != null && !Enum.TryParse(attribute.Value, out callDirection))
                {
                    callDirection = ParameterCallDirection.None;
                }
                return callDirection;
            }

            private static SideIndex ParseSideIndex(XElement element)
            {
                // A missing or unparsable side index attribute yields SideIndex.Unknown.
                var attribute = element.Attribute("SideIndex");
                var sideIndex = SideIndex.Unknown;
                if (attribute != null && !SideIndex.TryParseSideIndex(attribute.Value, out sideIndex))
                {
                    sideIndex = SideIndex.Unknown;
                }
                return sideIndex;
            }
        }
    }
}
