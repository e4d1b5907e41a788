/*
 * Sub-range counterpart of a grouped data element that builds one sub-range child for each
 * original child the optional plot filter keeps.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.SourceModel
{
    internal sealed class TDMSGroupedSubRangeDataElement : TDMSSubRangeDataElement, IGroupedDataElement
    {
        private readonly List<IDataElement> _childDataElements = new List<IDataElement>();

        public IEnumerable<IDataElement> ChildDataElements => _childDataElements;

        public TDMSGroupedSubRangeDataElement(TDMSSubRangeData subRangeData, IDataElement originalDataElement, Func<int, string, bool>? plotFilter) : base(subRangeData, originalDataElement)
        {
            if (!(originalDataElement is IGroupedDataElement originalGroupedDataElement))
            {
                // The child list is read from the original grouped element, so any other kind of
                // element is rejected.
                throw new ArgumentException($"{nameof(originalDataElement)} must be a grouped data element");
            }

            var i = 0;
            foreach (var child in originalGroupedDataElement.ChildDataElements)
            {
                // A filter returning true excludes the child, and a null filter keeps every child.
                if (plotFilter == null || !plotFilter(i, child.Name))
                {
                    var subDataElement = subRangeData.CreateSubDataElementFromChild(child);
                    _childDataElements.Add(subDataElement);
                }
                // The index counts every child, including skipped ones, so the filter sees each
                // child's position in the original group.
                i++;
            }
        }
    }
}
