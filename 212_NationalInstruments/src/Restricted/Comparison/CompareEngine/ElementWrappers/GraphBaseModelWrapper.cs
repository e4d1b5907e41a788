using System;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Wrapper for GraphBaseModel .
    /// </summary>
    public class GraphBaseModelWrapper : VisualModelWrapper
    {
        #region Static Field, Constant String
        /// <summary>
        /// The plot area margin property
        /// </summary>
        public static readonly string PlotAreaMarginProperty = "GraphBaseModel_PlotAreaMargin";
        /// <summary>
        /// The plot area margin property symbol
        /// </summary>
        public static readonly ArtificialPropertySymbol PlotAreaMarginPropertySymbol = new ArtificialPropertySymbol(PlotAreaMarginProperty,
            LocalizedStrings.GraphBaseModel_PlotAreaMargin_PropertyName,
            (CompareResult owner, object source, object target, DifferenceTypes types)
                => new ArtificialPropertyDifferenceDescription(owner, source, target, PlotAreaMarginPropertySymbol, types));
        #endregion
        #region Public Functions
        /// <summary>
        /// Initializes a new instance of the GraphBaseModelWrapper class.
        /// </summary>
        /// <param name="graphBaseModel">The graph base model.</param>
        /// <param name="ownerWrapper">The owner wrapper.</param>
        public GraphBaseModelWrapper(GraphBaseModel graphBaseModel, ContentWrapper ownerWrapper)
            : base(graphBaseModel, ownerWrapper)
        {
        }

        /// <summary>
        /// Determines whether the input element wrapper has the same type with the current wrapper.
        /// </summary>
        /// <param name="target">Indicates the element to check</param>
        /// <returns>Returns true if the input element wrapper has the same type with the current wrapper; otherwise, false</returns>
        public override bool IsSameType(ElementWrapper target)
        {
            // The exact runtime types must match, so two different GraphBaseModel subclasses never
            // count as the same type.
            return target.Element.GetType() == Element.GetType();
        }

        /// <summary>
        /// Creates a plot area margin difference.
        /// </summary>
        /// <param name="sourceSMThickness">The source value of SMThickness.</param>
        /// <param name="sourceSuppressScaleLayout">if set to <c>true</c> [source suppress scale layout].</param>
        /// <param name="targetSMThickness">The target value of SMThickness.</param>
        /// <param name="targetSuppressScaleLayout">if set to <c>true</c> [target suppress scale layout].</param>
        /// <param name="compareResult">compare result</param>
        public static void CreatePlotAreaMarginDifference(SMThickness sourceSMThickness, bool sourceSuppressScaleLayout,
            SMThickness targetSMThickness, bool targetSuppressScaleLayout, CompareResultModified compareResult)
        {
            // Margins are compared here only when at least one side suppresses scale layout. When
            // both flags are false, no margin difference is ever added.
            if (sourceSuppressScaleLayout || targetSuppressScaleLayout)
            {
                // Both suppressed: a difference is added only if the margins differ. Equal margins
                // add nothing.
                if (sourceSuppressScaleLayout && targetSuppressScaleLayout)
                {
                    if (sourceSMThickness != targetSMThickness)
                    {
                        // Both flags are true here, so both calls receive false as the second
                        // argument.
                        var plotAreaMarginDifference = PlotAreaMarginPropertySymbol.CreateDifference(compareResult,
                            CompareEngineUtilityFunctions.PlotAreaMarginValue(sourceSMThickness, !sourceSuppressScaleLayout),
                            CompareEngineUtilityFunctions.PlotAreaMarginValue(targetSMThickness,
                                !targetSuppressScaleLayout),
                            DifferenceTypes.VisualChanged);
                        compareResult.Add(plotAreaMarginDifference);
                    }

                    // Returning here keeps the both-suppressed case from falling into the
                    // unconditional block below.
                    return;
                }

                {
                    // Reached only when exactly one side suppresses scale layout. The flag change
                    // alone produces a difference, even when the two margins are equal.
                    var plotAreaMarginDifference = PlotAreaMarginPropertySymbol.CreateDifference(compareResult,
                            CompareEngineUtilityFunctions.PlotAreaMarginValue(sourceSMThickness, !sourceSuppressScaleLayout),
                            CompareEngineUtilityFunctions.PlotAreaMarginValue(targetSMThickness, !targetSuppressScaleLayout),
                            DifferenceTypes.VisualChanged);
                    compareResult.Add(plotAreaMarginDifference);
                }
            }
        }
        #endregion
    }
}
