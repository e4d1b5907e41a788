using System;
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
    /// class of IntensityGraphModel wrapper
    /// </summary>
    public class IntensityGraphModelWrapper : GraphBaseModelWrapper
    {
        #region Internal Functions
        /// <summary>
        /// Initializes a new instance of the IntensityGraphModelWrapper class.
        /// </summary>
        /// <param name="intensityGraphModel">tree item</param>
        /// <param name="ownerWrapper">owner</param>
        public IntensityGraphModelWrapper(IntensityGraphModel intensityGraphModel, ContentWrapper ownerWrapper)
            : base(intensityGraphModel, ownerWrapper)
        {
        }
        #endregion

        #region Protected Functions
        /// <summary>
        /// Gets a set of dynamic properties from this object that should be used when comparing for modifications.
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // Plot-area margin and suppress-scale-layout are left out of the generic property
                // comparison because CustomizeCompareResult reports them together as one
                // artificial plot-area-margin difference.
                return base.ComparableDynamicPropertiesFromSelf.Where(dynamicProperty
                    => dynamicProperty.Key != IntensityGraphModel.PlotAreaMarginSymbol
                    && dynamicProperty.Key != IntensityGraphModel.SuppressScaleLayoutSymbol);
            }
        }

        /// <summary>
        /// Customizes the compare result.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="matchResult">The match result.</param>
        /// <param name="compareResult">The compare result.</param>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // Base customization runs first, so the margin difference is added after whatever the
            // base put into compareResult.
            base.CustomizeCompareResult(target, matchResult, compareResult);
            var source = (IntensityGraphModel)Element;
            // Only an intensity graph target yields a margin difference. For any other target, the
            // result stays as the base left it.
            if (target is IntensityGraphModelWrapper targetWrapper)
            {
                if (targetWrapper.Element is IntensityGraphModel targetModel)
                {
                    CreatePlotAreaMarginDifference(source.PlotAreaMargin, source.SuppressScaleLayout, targetModel.PlotAreaMargin,
                        targetModel.SuppressScaleLayout, compareResult);
                }
            }
        }
        #endregion
    }
}
