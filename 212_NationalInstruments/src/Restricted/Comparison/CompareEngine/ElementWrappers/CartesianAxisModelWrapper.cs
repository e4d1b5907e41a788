using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Customization for axis UI models.
    /// </summary>
    public class CartesianAxisModelWrapper : AxisModelWrapper
    {
        #region AxisLabelVisibility ArtificialProperty
        /// <summary>
        /// Represents the text of the <see cref="ArtificialPropertySymbol"/>.
        /// </summary>
        public static readonly string ScaleLabel = LocalizationHelpers.NotLocalized("Scale_Label");

        /// <summary>
        /// The symbol for the AxisLabelVisibility artificial property.
        /// </summary>
        public static readonly ArtificialPropertySymbol ScaleLabelsPropertySymbol = new ArtificialPropertySymbol(
            ScaleLabel,
            Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.PropertyName_AxisModel_ScaleLabels,
            (owner, source, target, types) =>
            {
                // Both values must be AxisLabelVisibility; anything else fails verification before
                // a description is built.
                Verifier.VerifyArgumentIsOfType<AxisLabelVisibility>(source, "Argument must of type correct type");
                Verifier.VerifyArgumentIsOfType<AxisLabelVisibility>(target, "Argument must of type correct type");
                return new ArtificialPropertyDifferenceDescription(
                    owner,
                    source,
                    target,
                    ScaleLabelsPropertySymbol,
                    types);
            }
        );
        /// <summary>
        /// Private, so only GenerateAxisLabelVisibility produces values for the scale labels
        /// property.
        /// </summary>
        private enum AxisLabelVisibility
        {
            All,
            Endpoints,
            None
        }
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="CartesianAxisModelWrapper"/> class.
        /// </summary>
        /// <param name="uiModel">The UI model.</param>
        /// <param name="owner">The owner.</param>
        public CartesianAxisModelWrapper(CartesianAxisModel uiModel, ContentWrapper owner)
            : base(uiModel, owner)
        {
        }

        /// <inheritdoc />
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            base.CustomizeCompareResult(target, matchResult, compareResult);

            // LabelVisibility and Mode are collapsed into one user-facing scale labels difference.
            var labelVisibilityResult = compareResult.DifferenceDescriptions.FirstOrDefault(description => description.Symbol.Equals(RangeLabeledDivisionsModel.LabelVisibilitySymbol));
            var modeResult = compareResult.DifferenceDescriptions.FirstOrDefault(description => description.Symbol.Equals(RangeLabeledDivisionsModel.ModeSymbol));
            // Acts only when at least one of the two underlying properties changed.
            if (labelVisibilityResult != null || modeResult != null)
            {
                // Generate an artificial difference description to show to the user
                var sourceAxisLabelVisibility = this.GenerateAxisLabelVisibility((AxisModel)this.Element);
                // The casts throw if either element is not an AxisModel.
                var targetAxisLabelVisibility = this.GenerateAxisLabelVisibility((AxisModel)target.Element);
                // Null comes back when labels are visible under a mode other than Auto or a count
                // of 2, e.g. a count of 5.
                Log.Assert(0xDB2BC35E, sourceAxisLabelVisibility.HasValue && targetAxisLabelVisibility.HasValue, LocalizationHelpers.NotLocalized("Scale labels can't be null"));
                // The symbol's factory accepts only AxisLabelVisibility values, so when either is
                // null the LabelVisibility and Mode differences are kept as they are.
                if (!sourceAxisLabelVisibility.HasValue || !targetAxisLabelVisibility.HasValue)
                {
                    return;
                }

                // Remove the LabelVisibility and Mode difference descriptions
                if (labelVisibilityResult != null)
                {
                    compareResult.Remove(labelVisibilityResult);
                }

                if (modeResult != null)
                {
                    compareResult.Remove(modeResult);
                }

                if (!sourceAxisLabelVisibility.Equals(targetAxisLabelVisibility))
                {
                    var difference = ScaleLabelsPropertySymbol.CreateDifference(compareResult, sourceAxisLabelVisibility, targetAxisLabelVisibility, DifferenceTypes.VisualChanged);
                    compareResult.Add(difference);
                }
            }
        }

        private AxisLabelVisibility? GenerateAxisLabelVisibility(AxisModel axisModel)
        {
            if (axisModel == null)
            {
                return null;
            }

            // In a cartesian graph, if RangeDivisionsMode is Auto and LabelVisibility is Visible then AxisLabelVisibility should be set to All
            // if LabelVisibility is not Visible then AxisLabelVisibility should be set to None
            // if RangeDivisionsMode is a count mode of 2 then AxisLabelVisibility should be Endpoints
            var divisions = axisModel.MajorDivisions ?? RangeLabeledDivisionsModel.Create(null);
            // Example: Auto with Visible labels gives All; a count of 2 with Visible labels gives
            // Endpoints; any mode with hidden labels gives None.
            if (divisions.Mode == RangeDivisionsMode.Auto && divisions.LabelVisibility == SMVisibility.Visible)
            {
                return AxisLabelVisibility.All;
            }

            // Hidden labels give None whatever the mode, including Auto.
            if (divisions.LabelVisibility != SMVisibility.Visible)
            {
                return AxisLabelVisibility.None;
            }

            // Modes are compared by their string form, so any mode whose text matches a count of 2
            // yields Endpoints.
            if (divisions.Mode.ToString() == RangeDivisionsMode.CreateCountMode(2).ToString())
            {
                return AxisLabelVisibility.Endpoints;
            }

            return null;
        }
    }
}
