/*
 * Builds and updates the designer-side view for a labeled divisions model. CreateView picks the
 * concrete divisions type from the model or its owner, creates it and attaches a label presenter.
 * GetLabelPresenterFromModelValue turns the model's value formatter into that presenter: it copies
 * the owner's content font onto it and adds side padding for vertical axes and color scales.
 * SetProperty routes later model changes to the proxied element, and it rebuilds the presenter
 * through the same method whenever the formatter changes.
 */
using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>Represents a view model for a RangeLabeledDivisions.</summary>
    public class RangeLabeledDivisionsViewModel : NonVisualUIViewModel
    {
        /// <summary>Default constructor.</summary>
        /// <param name="model">The model being wrapped.</param>
        public RangeLabeledDivisionsViewModel(RangeLabeledDivisionsModel model)
            : base(model)
        { }

        /// <summary>Gets the designer representation.</summary>
        public RangeLabeledDivisions DivisionsElement
        {
            get { return (RangeLabeledDivisions)ProxiedElement; }
        }

        /// <summary>Gets the underlying model.</summary>
        RangeLabeledDivisionsModel DivisionsModel
        {
            get { return (RangeLabeledDivisionsModel)Model; }
        }

        /// <inheritdoc/>
        public override object CreateView()
        {
            var type = DivisionsModel.DivisionsType;
            // Whenever the owner is an AxisModel, the stored DivisionsType is ignored and the type
            // is chosen from the owner instead. A null type falls through to the same choice.
            if (type == null || Element.Owner is AxisModel)
            {
                if (Element.Owner is PolarAngularAxisModel) { type = typeof(AngularRangeLabeledDivisions); }
                else { type = typeof(RangeLabeledDivisions); }
            }

            // Activator needs a public parameterless constructor, and the cast below requires the
            // chosen type to derive from RangeLabeledDivisions.
            var view = Activator.CreateInstance(type);
            ((RangeLabeledDivisions)view).LabelPresenter = GetLabelPresenterFromModelValue(DivisionsModel.LabelPresenter);
            return view;
        }

        /// <summary>Gets a value presenter based off of a value formatter.</summary>
        ValuePresenter GetLabelPresenterFromModelValue(SMValueFormatter presenter)
        {
            // The time stamp prefix adjustment runs first, so every check below sees the adjusted
            // formatter.
            presenter = RangeLabeledDivisionsModel.UpdateFormatPrefixWithTimeStampModifier(Element, presenter);
            ValuePresenter labelPresenter;
            // A null or default formatter yields no presenter, unless the vertical-axis branch
            // below creates a general one.
            if (presenter.IsNullOrDefault())
            {
                labelPresenter = null;
            }
            else
            {
                // we need to convert the range labels - this unfortunately relies on some duck typing
                //  for simplicity and expedience.
                var converter = new ValueFormatterConverter();

                object type = presenter.AsValueFormatter;
                // For angular divisions the model's formatter is discarded and replaced by an
                // angular formatter with fixed padding.
                if (DivisionsModel.DivisionsType == typeof(AngularRangeLabeledDivisions))
                {
                    type = new AngularValueFormatter { Padding = PolarAngularAxisModel.AngularValueFormatterPadding };
                }

                var model = Element.Owner as UIComponentModel;
                // The font is copied only when the owner is a UIComponentModel. The casts assume
                // the chosen formatter is a ValueFormatter.
                if (model != null)
                {
                    // Update the font for the range labels of the scale on the x or y axis.
                    ((ValueFormatter)type).FontFamily = model.ContentFont.AsWpfFontFamily;
                    ((ValueFormatter)type).FontSize = model.ContentFont.AsWpfFontSize;
                    ((ValueFormatter)type).FontStyle = model.ContentFont.AsWpfFontStyle;
                    ((ValueFormatter)type).FontWeight = model.ContentFont.AsWpfFontWeight;
                }

                labelPresenter = (ValuePresenter)type;
            }

            // The condition below groups as (vertical cartesian axis) or (color scale), because &&
            // binds tighter than ||.
            var cartesianAxisModel = Element.Owner as CartesianAxisModel;

            // If it's a vertical axis.
            if (cartesianAxisModel != null && cartesianAxisModel.Orientation == SMOrientation.Vertical
                || Element.Owner is ColorScaleModel)
            {
                // A color scale always gets 4 units of left padding, and a near-located vertical
                // axis does too; a far-side axis gets 4 units on the right. For a color scale,
                // short-circuiting means cartesianAxisModel is never read.
                Thickness paddingInformation = Element.Owner is ColorScaleModel
                                               || cartesianAxisModel.Location == NationalInstruments.Controls.RelativeLocation.Near
                    ? new Thickness { Left = 4 }
                    : new Thickness { Right = 4 };

                // Without a presenter, a general formatter with the "G6" format is created so that
                // vertical labels still get their padding.
                if (labelPresenter == null)
                {
                    labelPresenter = new GeneralValueFormatter("G6", "0.00E0") { Padding = paddingInformation };
                }
                else
                {
                    ((ValueFormatter)labelPresenter).Padding = paddingInformation;
                }
            }

            return labelPresenter;
        }

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            switch (identifier.Name)
            {
                case "TickVisibility":
                    // Tick visibility also drives the owning scale's baseline: thickness 1 when
                    // ticks are visible, 0 otherwise. The owner must be a ScaleModel.
                    DivisionsElement.TickVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value);
                    // Trigger a tick invalidation.
                    var scaleLabeledDivisionsModel = ((ScaleModel)DivisionsModel.Owner);
                    // The scale's view model is found or created through the edit control, so its
                    // proxied Scale exists before the thickness is set.
                    var scaleModelViewModel = (NonVisualUIViewModel)EditControl.FindOrCreateViewModelForModel(null, scaleLabeledDivisionsModel);
                    var scaleModelView = ((Scale)scaleModelViewModel.ProxiedElement);
                    scaleModelView.BaselineStrokeThickness = DivisionsElement.TickVisibility == Visibility.Visible ? 1 : 0;
                    break;
                case "LabelVisibility":
                    DivisionsElement.LabelVisibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value);
                    break;
                case "LabelPresenter":
                    // A value that is not an SMValueFormatter becomes null here and then takes the
                    // null-formatter path.
                    var sv = value as SMValueFormatter;
                    DivisionsElement.LabelPresenter = GetLabelPresenterFromModelValue(sv);
                    break;
                case "Mode":
                    var mode = (RangeDivisionsMode)value;
                    DivisionsElement.Mode = mode;
                    break;
                default:
                    // Any other property is left to the base view model.
                    base.SetProperty(identifier, value);
                    break;
            }
        }
    }
}
