/*
 * Reports a scale's major-divisions differences through a divisions wrapper instead of through the
 * scale's MajorDivisions property. The property is dropped from the scale's own comparable
 * properties. CustomizeCompareResult finds or creates a divisions follower wrapper on each side
 * and passes the pair, with the scale's result, to
 * CompareEngineUtilityFunctions.MoveSpecificWrapperPropertyChangeToOwner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// class of ScaleModel wrapper
    /// </summary>
    public class ScaleModelWrapper : UIComponentModelWrapper
    {
        #region Public Functions
        /// <summary>
        /// Initializes a new instance of the ScaleModelWrapper class.
        /// </summary>
        /// <param name="uiModel">The user interface model.</param>
        /// <param name="owner">The owner.</param>
        public ScaleModelWrapper(ScaleModel uiModel, ContentWrapper owner)
            : base(uiModel, owner)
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
                // Excluding MajorDivisionsSymbol keeps the divisions object out of the scale's
                // property-by-property comparison; its differences go through the divisions
                // wrappers built in CustomizeCompareResult.
                return base.ComparableDynamicPropertiesFromSelf.Where(
                    property => property.Key != ScaleModel.MajorDivisionsSymbol);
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
            base.CustomizeCompareResult(target, matchResult, compareResult);

            var sourceMajorDivisionDefaultWrapper = GetOrCreateDefaultDivisionsWrapper(this);
            // The cast requires target to be a ContentWrapper; a wrapper whose element is not a
            // ScaleModel yields null instead.
            var targetMajorDivisionDefaultWrapper = GetOrCreateDefaultDivisionsWrapper((ContentWrapper)target);
            CompareEngineUtilityFunctions.MoveSpecificWrapperPropertyChangeToOwner(sourceMajorDivisionDefaultWrapper, targetMajorDivisionDefaultWrapper,
                compareResult, matchResult);
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Finds the follower that wraps the scale's major divisions, or creates and adopts a
        /// UIModelWrapper for them. When MajorDivisions is null, any follower wrapping a
        /// RangeLabeledDivisionsModel is accepted; failing that, a new model from
        /// RangeLabeledDivisionsModel.Create(null) is wrapped. Example: the source scale has
        /// divisions D and the target has none. The source returns D's wrapper, the target gets a
        /// wrapper over a newly created model, and that pair is what CustomizeCompareResult passes
        /// on.
        /// </summary>
        private ElementWrapper GetOrCreateDefaultDivisionsWrapper(ContentWrapper scaleModelWrapper)
        {
            var scaleModel = scaleModelWrapper.Element as ScaleModel;
            if (scaleModel != null)
            {
                var divisionsModel = scaleModel.MajorDivisions;
                ElementWrapper divisionsModelWrapper = divisionsModel != null
                    ? scaleModelWrapper.Followers.FirstOrDefault(wrapper => wrapper.Element.Equals(divisionsModel))
                    : scaleModelWrapper.Followers.FirstOrDefault(
                        wrapper => wrapper.Element is RangeLabeledDivisionsModel);

                if (divisionsModelWrapper != null)
                {
                    return divisionsModelWrapper;
                }

                // Also reached when MajorDivisions is set but no follower wraps it yet; then the
                // existing model is wrapped.
                var majorDivisionDefaultWrapper = new UIModelWrapper(divisionsModel ?? RangeLabeledDivisionsModel.Create(null),
                    scaleModelWrapper);
                scaleModelWrapper.AdoptFollower(majorDivisionDefaultWrapper);
                return majorDivisionDefaultWrapper;
            }
            // Null when the wrapped element is not a ScaleModel; CustomizeCompareResult passes it
            // on unchanged.
            return null;
        }
        #endregion
    }
}
