using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// Represents a <see cref="FrontPanelUnplacedItems"/> in VI Compare operation. It is used for compare same category elements, 
    /// such as compare block diagrams.
    /// </summary>
    public class FrontPanelUnplacedItemsWrapper : CanvasModelWrapper
    {
        /// <summary>
        /// Constructor of FrontPanelUnplacedItemsWrapper
        /// </summary>
        /// <param name="frontPanelUnplacedItems"></param>
        /// <param name="ownerWrapper"></param>
        public FrontPanelUnplacedItemsWrapper(FrontPanelUnplacedItems frontPanelUnplacedItems, ContentWrapper ownerWrapper)
            : base(frontPanelUnplacedItems, ownerWrapper)
        {
        }

        #region Implemented methods

        /// <inheritdoc />
        /// <summary> Override ComparableDynamicPropertiesFromSelf to filter out width, height, minwidth, minheight.</summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // Width, height, minimum width and minimum height are dropped from this element's
                // own compared properties. Resizing the unplaced-items canvas therefore produces
                // no property difference for them.
                return base.ComparableDynamicPropertiesFromSelf.Where(
                    x =>
                        x.Key != VisualModel.WidthSymbol && x.Key != VisualModel.HeightSymbol &&
                        x.Key != VisualModel.MinWidthSymbol && x.Key != VisualModel.MinHeightSymbol);
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Compare two wrappers
        /// </summary>
        /// <param name="target">target wrapper</param>
        /// <param name="matchResult">match result</param>
        /// <param name="compareResult">compare result</param>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult,
            CompareResultModified compareResult)
        {
            // The base call must run first, because it produces the descriptions that are filtered
            // below.
            base.CustomizeCompareResult(target, matchResult, compareResult);

            //  Remove size difference description
            DifferenceDescription differenceDescription = ((CompareResult)compareResult).DifferenceDescriptions.FirstOrDefault(
                    x => x.Symbol == ContentWrapper.SizePropertySymbol);
            // Only the first description whose symbol is SizePropertySymbol is removed. Any
            // further size descriptions stay in the result.
            if (compareResult != null && differenceDescription != null)
            {
                compareResult.Remove(differenceDescription);
            }
        }
        #endregion
    }
}
