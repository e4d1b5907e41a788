using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Customization for axis UI models.
    /// </summary>
    public class AxisModelWrapper : ScaleModelWrapper
    {
        /// <summary>
        /// Gets the UI model's dynamic properties that can be compared
        /// </summary>
        /// <value>The dynamic properties to compare.</value>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf => 
            base.ComparableDynamicPropertiesFromSelf.Where(
                property => property.Key != AxisModel.MajorGridLinesSymbol);

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisModelWrapper"/> class.
        /// </summary>
        /// <param name="uiModel">The UI model.</param>
        /// <param name="owner">The owner.</param>
        public AxisModelWrapper(AxisModel uiModel, ContentWrapper owner) : base(uiModel, owner)
        {
        }

        /// <inheritdoc />
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // MajorGridLines is filtered out of this axis's own dynamic properties. Its changes
            // are reported instead through the grid lines wrappers moved onto this result below.
            base.CustomizeCompareResult(target, matchResult, compareResult);
            // Get the wrappers
            var sourceGridLinesWrapper = this.GetOrCreateGridLinesWrapper(this);
            // Assumes the target is a ContentWrapper; if its element is not an AxisModel, the
            // target wrapper is null.
            var targetGridLinesWrapper = this.GetOrCreateGridLinesWrapper((ContentWrapper)target);

            // Remove redundant difference elements and add meaningful difference for the axis model's grid lines.
            CompareEngineUtilityFunctions.MoveSpecificWrapperPropertyChangeToOwner(sourceGridLinesWrapper, targetGridLinesWrapper, compareResult, matchResult);
        }

        /// <summary>
        /// Gets the or create grid lines wrapper.
        /// </summary>
        /// <param name="axisModelWrapper">The axis model wrapper.</param>
        /// <returns>The GridLineModelWrapper</returns>
        private ElementWrapper GetOrCreateGridLinesWrapper(ContentWrapper axisModelWrapper)
        {
            // Returns null for a non-axis element.
            var axisModel = axisModelWrapper.Element as AxisModel;
            if (axisModel != null)
            {
                var gridLinesModel = axisModel.MajorGridLines;
                // With a grid lines model, the follower is matched by that instance. Without one,
                // any existing grid lines follower is reused, so repeated calls do not adopt
                // duplicates.
                var existingGridLineWrapper = gridLinesModel != null
                    ? axisModelWrapper.Followers.FirstOrDefault(wrapper => wrapper.Element.Equals(gridLinesModel))
                    : axisModelWrapper.Followers.FirstOrDefault(wrapper => wrapper.Element is GridLinesModel);

                if (existingGridLineWrapper != null)
                {
                    return existingGridLineWrapper;
                }

                // If the axis has no grid lines, a default GridLinesModel is created so the other
                // side's grid lines still have a counterpart to compare with.
                var newWrapper = new UIModelWrapper(
                    gridLinesModel ?? GridLinesModel.Create(null),
                    axisModelWrapper);
                // Adopted as a follower so later calls find this wrapper instead of creating
                // another.
                axisModelWrapper.AdoptFollower(newWrapper);
                return newWrapper;
            }
            return null;
        }
    }
}
