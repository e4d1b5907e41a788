/*
 * Wraps a data item for comparison and keeps two lists of linked data accessor and UI model
 * wrappers, which callers fill through the exposed collections. The item's own comparable
 * properties leave out call index and call direction, so those two never show up as differences of
 * the item itself. The static CompareDataItems lets another wrapper, such as a data accessor
 * during CustomizeCompareResult, compare the data items it refers to and nest any differences
 * under its own result. A data item offers no element to highlight.
 */
using NationalInstruments.DynamicProperties;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// DataItem wrapper class.
    /// </summary>
    public class DataItemWrapper : ContentWrapper
    {
        /// <summary>
        /// Handed out as an ICollection, so callers add to this same list; it is never reassigned
        /// in this class, so references they hold stay current.
        /// </summary>
        private List<DataAccessorWrapper> _linkedDataAccessors = new List<DataAccessorWrapper>();

        private List<UIModelWrapper> _linkedUIModels = new List<UIModelWrapper>();

        /// <summary>
        /// Initializes a new instance of the DataItemWrapper class.
        /// </summary>
        public DataItemWrapper(DataItem dataItem, ContentWrapper owner) : base(dataItem, owner)
        {
            
        }

        /// <summary>
        /// SpecificDataItem
        /// </summary>
        public DataItem SpecificDataItem
        {
            get
            {
                // The constructor only accepts a DataItem, so this cast holds for every instance.
                return (DataItem)Content;
            }
        }

        /// <summary>
        /// LinkedUIModels
        /// </summary>
        public ICollection<UIModelWrapper> LinkedUIModels { get { return _linkedUIModels; } }

        /// <summary>
        /// LinkedDataAccessors
        /// </summary>
        public ICollection<DataAccessorWrapper> LinkedDataAccessors { get { return _linkedDataAccessors; } }

        /// <summary>
        /// Gets the dynamic properties comparable from Self
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // Every other property from the base set passes through unchanged.
                return base.ComparableDynamicPropertiesFromSelf.Where(
                        p => p.Key != DataItem.CallIndexPropertySymbol
                        && p.Key != DataItem.CallDirectionPropertySymbol);
            }
        }

        /// <summary>
        /// Compare DataItems
        /// </summary>
        public static void CompareDataItems(DataItemWrapper sourceWrapper, DataItemWrapper targetWrapper, Comparison.Matching.IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // Skips the nested comparison when either side has no data item, or when the caller's
            // result already lists a SpecificKindPropertySymbol difference.
            if (sourceWrapper != null && targetWrapper != null && !compareResult.DifferenceDescriptions.Contains(ElementWrapper.SpecificKindPropertySymbol))
            {
                // Only results with at least one difference are nested, so an unchanged data item
                // adds no child entry.
                var compareDataItemsResult = sourceWrapper.Compare(targetWrapper, matchResult);
                if (compareDataItemsResult.DifferenceCount > 0)
                    compareResult.AddChild(compareDataItemsResult);   
            }
        }

        /// <summary>
        /// HighlightElement
        /// </summary>
        public override Element HighlightElement
        {
            get
            {
                // Overrides the content-based lookup so that a data item always yields null,
                // whatever its content.
                return null;
            }
        }
        
    }
}
