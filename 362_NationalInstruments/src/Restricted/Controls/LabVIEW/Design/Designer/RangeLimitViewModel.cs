/*
 * Shows a range limit that belongs to a cartesian axis as a shaded RangeAnnotation on that axis.
 * CreateView builds the annotation and attaches it to the scale of the owning axis's view model.
 * SetProperty then turns each change to a model property into a change on the annotation. Fill and
 * stroke are always drawn with the model's opacity applied, and the limit value becomes a range
 * that is open at one end along the axis and unbounded across it.
 */
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using Action = System.Action;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Defines a class that provides the behaviors for the <see cref="RangeLimitModel"/>.
    /// </summary>
    [VisualModelViewModelPairing(typeof(RangeLimitModel), typeof(RangeLimitViewModel))]
    [SharedModelPairing(typeof(RangeLimitModel), typeof(RangeLimitViewModel))]
    [ExportViewModelFactory]
    public class RangeLimitViewModel : NonVisualUIViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RangeLimitViewModel"/> class.
        /// </summary>
        /// <param name="model">The model  associated with this view model.</param>
        public RangeLimitViewModel(RangeLimitModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the <see cref="RangeAnnotation"/> element associated with the <see cref="RangeLimitModel"/>.
        /// </summary>
        public RangeAnnotation LimitElement
        {
            // The cast expects the view made by CreateView, so this holds only once that view
            // exists.
            get { return (RangeAnnotation)ProxiedElement; }
        }

        /// <summary>
        /// Gets the <see cref="RangeLimitModel"/> associated with this view model.
        /// </summary>
        public RangeLimitModel LimitModel
        {
            get { return (RangeLimitModel)Model; }
        }

        /// <inheritdoc />
        public override object CreateView()
        {
            var rangeAnnotation = new RangeAnnotation
            {
                ArrowVisibility = Visibility.Collapsed,
                LabelVisibility = Visibility.Collapsed
            };

            // Owner must be a CartesianAxisModel; any other owner throws an InvalidCastException
            // here.
            var axisModel = (CartesianAxisModel)LimitModel.Owner;
            // The axis view model is found or created so that its scale exists, and the annotation
            // is drawn against that same scale.
            var axis = (NationalInstruments.Controls.Primitives.IScale)((CartesianAxisViewModel)EditControl.FindOrCreateViewModelForModel(null, axisModel)).ProxiedElement;
            // Orientation decides which axis slot gets the scale; the other slot is left unset.
            if (axisModel.Orientation == SMOrientation.Horizontal)
            {
                rangeAnnotation.HorizontalAxis = axis;
            }
            else
            {
                rangeAnnotation.VerticalAxis = axis;
            }

            return rangeAnnotation;
        }

        /// <summary>
        /// Assigns the value to the property. Override this method to gain additional control for setting property values on the proxied element.
        /// </summary>
        /// <param name="identifier">The identifier being changed.</param>
        /// <param name="value">The value being assigned to the identifier.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            switch (identifier.Name)
            {
                case nameof(LimitModel.Enabled):
                    // A true value gives Visible and false gives Collapsed, so a disabled limit
                    // takes no layout space.
                    var converter = new System.Windows.Controls.BooleanToVisibilityConverter();
                    LimitElement.Visibility = (Visibility)converter.Convert(value, null, null, null);
                    break;
                case nameof(LimitModel.Opacity):
                    // A new opacity is applied again to both the stored fill and the stored
                    // stroke, because the model keeps those brushes without opacity.
                    LimitElement.Fill = RangeLimitModel.ConvertBrushWithOpacity(LimitModel.Fill, (double)value);
                    LimitElement.Stroke = RangeLimitModel.ConvertBrushWithOpacity(LimitModel.Stroke, (double)value);
                    break;
                case nameof(LimitModel.Fill):
                    // A new fill is combined with the current opacity so the two stay in step.
                    LimitElement.Fill = RangeLimitModel.ConvertBrushWithOpacity((SMBrush)value, LimitModel.Opacity);
                    break;
                case nameof(LimitModel.Stroke):
                    LimitElement.Stroke = RangeLimitModel.ConvertBrushWithOpacity((SMBrush)value, LimitModel.Opacity);
                    break;
                case nameof(LimitModel.StrokeStyle):
                    var lineStyle = (LineStyle)value;
                    LimitElement.StrokeDashArray = LineStyleValueTranslator.GetDoubleCollection(lineStyle);
                    break;
                case nameof(LimitModel.StrokeWidth):
                    LimitElement.StrokeThickness = (double)value;
                    break;
                case nameof(LimitModel.Value):
                    {
                        var axis = (CartesianAxisModel)LimitModel.Owner;
                        // High or low is decided by reference equality with the axis's HighLimit.
                        // For example, a high limit of 10 shades from 10 up to positive infinity,
                        // while a low limit of 10 shades from negative infinity up to 10.
                        var isHighLimit = LimitModel == axis.HighLimit;
                        var limit = (double)value;
                        var nonLimitedRange = new Range<double>(double.NegativeInfinity, double.PositiveInfinity);
                        var limitedRange = isHighLimit
                            ? new Range<double>(limit, double.PositiveInfinity)
                            : new Range<double>(double.NegativeInfinity, limit);
                        // The limited range runs along the axis direction and the other direction
                        // stays unbounded, so the band spans the whole plot across the axis.
                        if (axis.Orientation == SMOrientation.Horizontal)
                        {
                            LimitElement.HorizontalRange = limitedRange;
                            LimitElement.VerticalRange = nonLimitedRange;
                        }
                        else
                        {
                            LimitElement.HorizontalRange = nonLimitedRange;
                            LimitElement.VerticalRange = limitedRange;
                        }
                        break;
                    }
                default:
                    // Properties not handled above go to the base implementation.
                    base.SetProperty(identifier, value);
                    break;
            }
        }
    }
}
