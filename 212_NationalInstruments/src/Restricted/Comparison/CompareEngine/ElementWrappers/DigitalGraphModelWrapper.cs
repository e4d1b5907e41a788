using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// class of Digital GraphModel wrapper
    /// </summary>
    public class DigitalGraphModelWrapper : GraphBaseModelWrapper
    {
        #region Public Functions
        /// <summary>
        /// Initializes a new instance of the DigitalGraphModelWrapper class.
        /// </summary>
        /// <param name="digitalGraphModel">tree item</param>
        /// <param name="ownerWrapper">owner</param>
        public DigitalGraphModelWrapper(DigitalGraphModel digitalGraphModel, ContentWrapper ownerWrapper)
            : base(digitalGraphModel, ownerWrapper)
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
                    => dynamicProperty.Key != DigitalGraphModel.PlotAreaMarginSymbol
                    && dynamicProperty.Key != DigitalGraphModel.SuppressScaleLayoutSymbol);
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
            var source = (DigitalGraphModel)Element;
            // Only a digital graph target yields a margin difference. For any other target, the
            // result stays as the base left it.
            if (target is DigitalGraphModelWrapper targetWrapper)
            {
                if (targetWrapper.Element is DigitalGraphModel targetModel)
                {
                    CreatePlotAreaMarginDifference(source.PlotAreaMargin, source.SuppressScaleLayout, targetModel.PlotAreaMargin,
                        targetModel.SuppressScaleLayout, compareResult);
                }
            }
        }
        #endregion
    }
}
