using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.View;
using NationalInstruments.SourceModel;
using DataTypes = NationalInstruments.DataTypes;

using STG_PartID = NationalInstruments.Conversion.Classic.Heap.PartID;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// A classic inputPart value to be converted
    /// </summary>
    [ClassID(ClassID.StdSlide)]
    public class StdSlide : StdNumericBase
    {
        // The original sizes for the numeric text box and needle controls
        private const float DefaultNumericTextBoxHeight = 24f;
        private const float DefaultNumericTextBoxWidth = 72f;

        // The ARGB value of a transparent text color
        private const int TransparentTextColorArgb = 0x7F000000;

        /// <summary>
        /// Gets or sets the index of the current active thumb when multiple values slider
        /// </summary>
        [HeapTagName(HeapTagName.ActiveThumb)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int ActiveThumb { get; set; }

        /// <inheritdoc/>
        protected override Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            // Cluster types mean two needles or two sliders, which are not converted; a default
            // control is made and a message is logged.
            if (!(controlContext.ControlDataType.IsCluster()))
            {
                VisualModel model = CreateControlModel(context.ErrorLog, controlContext);
                // A null model, such as a progress bar with a non-double type, falls back to the
                // base conversion.
                return model == null ? base.CreateControlAsync(context, controlContext) : Task.FromResult(new ControlCreationResult(model));
            }

            // Display a conversion message saying that 2-needle or 2-slider clusters are not supported.
            context.ErrorLog.LogMessage(ConversionMessageFactory.MultipleSlidersOrNeedlesNotSupported(ControlName));

            return CreateDefaultControlAsync(context, controlContext);
        }

        /// <summary>
        /// Creates a control model based on the style of the numeric text
        /// </summary>
        /// <param name="messageLog">      The message to log as the conversion proceeds </param>
        /// <param name="controlContext">  The context describing how the inputPart will be converted to a StdSlide </param>
        /// <returns> The NI control corresponding to the inputPart being converted, if it could be created </returns>
        private VisualModel CreateControlModel(IMessageLog messageLog, IControlContext controlContext)
        {
            switch (Style)
            {
                case VIObjectStyle.HorizontalProgressBar:
                case VIObjectStyle.HorizontalGraduatedBar:
                case VIObjectStyle.HorizontalProgressBarSystem:
                    return CreateLvLinearProgressBarModel(messageLog, ControlName, GetControlDataType(controlContext), SMOrientation.Horizontal);
                case VIObjectStyle.VerticalProgressBar:
                case VIObjectStyle.VerticalGraduatedBar:
                case VIObjectStyle.VerticalProgressBarSystem:
                    return CreateLvLinearProgressBarModel(messageLog, ControlName, GetControlDataType(controlContext), SMOrientation.Vertical);
                case VIObjectStyle.KnobClassic:
                case VIObjectStyle.DialClassic:
                case VIObjectStyle.Knob:
                case VIObjectStyle.Dial:
                    // Knob, meter, gauge and tank models are created without orientation or data
                    // type; the scale settings are applied later in ConfigureNumericControl.
                    return KnobModel.Create(ElementCreateInfo.ForNew);
                case VIObjectStyle.MeterClassic:
                case VIObjectStyle.Meter:
                    return MeterModel.Create(ElementCreateInfo.ForNew);
                case VIObjectStyle.GaugeClassic:
                case VIObjectStyle.Gauge:
                case VIObjectStyle.GaugeSilver:
                    return GaugeModel.Create(ElementCreateInfo.ForNew);
                case VIObjectStyle.TankClassic:
                case VIObjectStyle.Tank:
                    return TankModel.Create(ElementCreateInfo.ForNew);
                case VIObjectStyle.VerticalSlideSimple:
                case VIObjectStyle.VerticalSlideClassic:
                case VIObjectStyle.VerticalPointerSlideClassic:
                case VIObjectStyle.VerticalFillSlideClassic:
                case VIObjectStyle.ThermometerClassic:
                case VIObjectStyle.Thermometer:
                case VIObjectStyle.VerticalFillSlide:
                case VIObjectStyle.VerticalPointerSlide:
                case VIObjectStyle.VerticalPointerSlideSystem:
                case VIObjectStyle.VerticalSlideSystem:
                    return CreateSliderModel(SMOrientation.Vertical);
                case VIObjectStyle.HorizontalSlideSimple:
                case VIObjectStyle.HorizontalSlideClassic:
                case VIObjectStyle.HorizontalPointerSlideClassic:
                case VIObjectStyle.HorizontalFillSlideClassic:
                case VIObjectStyle.HorizontalFillSlide:
                case VIObjectStyle.HorizontalPointerSlide:
                case VIObjectStyle.HorizontalPointerSlideSystem:
                case VIObjectStyle.HorizontalSlideSystem:
                    return CreateSliderModel(SMOrientation.Horizontal);
                default:
                    // Styles not listed here become a vertical slider.
                    return CreateSliderModel(SMOrientation.Vertical);
            }
        }

        /// <summary>
        /// Configures the created numeric control model from the classic scale
        /// </summary>
        /// <param name="context">         The basic object conversion context </param>
        /// <param name="model">           The control model </param>
        /// <param name="controlContext">  The control context describing how the inputPart will be converted to a StdSlide </param>
        protected override void ConfigureNumericControl(BasicObjectConversionContext context, VisualModel model, IControlContext controlContext)
        {
            Scale scale = FindPart(STG_PartID.Scale) as Scale;
            if (scale == null)
            {
                // Without a scale part the created model keeps its defaults, and a text box is not
                // resized either.
                return;
            }

            if (model is NumericTextBoxModel textModel)
            {
                // slider controls that only have a numeric text shall be converted to only a numeric text box.
                textModel.Height = DefaultNumericTextBoxHeight;
                textModel.Width = DefaultNumericTextBoxWidth;
            }
            else if (model is NumericPointerModel pointerModel)
            {
                ValriTor controlDataType = GetControlDataType(controlContext);
                ConfigureNumericPointerModel(this, pointerModel, scale, controlDataType);
            }
            else if (model is LVProgressBarModel progressBarModel)
            {
                SetProgressBarScaleProperties(progressBarModel, scale);
            }
        }

        /// <summary>
        /// Creates the NI progress model corresponding to this inputPart
        /// </summary>
        /// <param name="context">     Message log to use for logging conversion messages </param>
        /// <param name="controlName"> The inputPart's name </param>
        /// <param name="dataType">    The type of the underlying data for the inputPart </param>
        /// <param name="orientation"> The simple orientation of the control </param>
        /// <returns> An LVLinearProgressBarModel with the proper datatype, or null if it could not be created </returns>
        private LVLinearProgressBarModel CreateLvLinearProgressBarModel(
            IMessageLog context,
            string controlName,
            ValriTor dataType,
            SMOrientation orientation)
        {
            // Only a double is accepted; any other type makes this return null, which sends the
            // caller to the base conversion.
            if (dataType != DataTypes.SolvaNia.Double)
            {
                // In LabVIEW, the progress bar needle doesn't support any data type but a double.
                // For all other types, this control comes up as a read-only numeric textbox. In CCO,
                // the converter logic automatically downgrades to a numeric textbox.
                // Log a non-fatal conversion message here to warn the user before it happens
                context.LogMessage(
                    ConversionMessageFactory.TypeNotSupportedForControl(
                        controlName,
                        ClassicNodeResources.ProgressBar,
                        ClassicNodeResources.NumericTextBox,
                        dataType.ToString(),
                        IndicatorOnly));

                // Don't create an LVLinearProgressBarModel
                return null;
            }

            var model = LVLinearProgressBarModel.Create(ElementCreateInfo.ForNew);
            model.Orientation = orientation;
            return model;
        }

        /// <summary>
        /// Create a slider
        /// </summary>
        /// <param name="orientation"> The slider orientation </param>
        /// <returns> A slider control </returns>
        private static SliderModel CreateSliderModel(SMOrientation orientation)
        {
            SliderModel slider = SliderModel.Create(ElementCreateInfo.ForNew);
            slider.Orientation = orientation;

            return slider;
        }

        private static void SetScaleStyleProperties(NumericPointerModel model, Scale scale)
        {
            // A hidden scale collapses range labels and every tick, whatever other flag bits are
            // set.
            if ((scale.Flags & BasicObjectFlag.Hidden) != 0)
            {
                model.RangeLabelsVisibility = SMVisibility.Collapsed;
                model.MajorTickVisibility = model.MinorTickVisibility = SMVisibility.Collapsed;
            }
            else if ((scale.Flags & BasicObjectFlag.MarkersMask) == 0)
            {
                if ((scale.Flags & BasicObjectFlag.PictMenuActualSize) != 0)
                {
                    model.RangeLabelsVisibility = SMVisibility.Collapsed;
                }
                else
                {
                    model.MinorTickVisibility = SMVisibility.Collapsed;
                    model.RangeLabelsVisibility = SMVisibility.Collapsed;
                }
            }
            else if ((scale.Flags & BasicObjectFlag.DeferUpdates) == 0)
            {
                // Scale with markers
                if ((scale.Flags & BasicObjectFlag.ClusterAutoArrangeVerticalMask) == 0)
                {
                    model.MajorRangeDivisionsMode = RangeDivisionsMode.CreateCountMode(2);
                    model.MajorTickVisibility = model.MinorTickVisibility = SMVisibility.Collapsed;
                }
                else if ((scale.Flags & BasicObjectFlag.PictMenuActualSize) != 0)
                {
                    model.MajorRangeDivisionsMode = RangeDivisionsMode.CreateCountMode(2);
                }
                else
                {
                    model.MinorTickVisibility = SMVisibility.Collapsed;
                    model.MajorRangeDivisionsMode = RangeDivisionsMode.CreateCountMode(2);
                }
            }
            else if ((scale.Flags & BasicObjectFlag.ClusterAutoArrangeVerticalMask) == 0)
            {
                model.MajorTickVisibility = model.MinorTickVisibility = SMVisibility.Collapsed;
            }
            else if ((scale.Flags & BasicObjectFlag.PictMenuActualSize) == 0)
            {
                model.MinorTickVisibility = SMVisibility.Collapsed;
            }

            // Colours are copied after visibility so they apply to whichever ticks and labels
            // remain shown.
            ConvertTextLabelColorToNumericPointerScaleColors(model, scale);
        }

        private static void ConvertTextLabelColorToNumericPointerScaleColors(NumericPointerModel numericPointerModel, Scale scale)
        {
            Label label = scale.FindPart(STG_PartID.Marker) as Label;
            // Colour is taken only from a marker label with exactly one font run; mixed-run text
            // has no single colour to carry over.
            if (label == null || !label.Text.FontRuns.HasExactly(1))
            {
                return;
            }

            Color color = label.Text.FontRuns[0].Color;
            // The transparent text colour is skipped so that the model keeps its default tick and
            // label brushes.
            if (color.ToArgb() == TransparentTextColorArgb)
            {
                return;
            }

            SMBrush brush = color.ToSMBrush();
            numericPointerModel.TickBrush = brush;
            numericPointerModel.LabelBrush = brush;
        }

        private static void SetProgressBarScaleProperties(LVProgressBarModel progressBarModel, Scale scale)
        {
            // Until the progress bar supports full scale properties, we can't properly set
            // conversion-critical things like scale divisions.
            progressBarModel.Minimum = scale.DMin;
            progressBarModel.Maximum = scale.DMax;
        }

        private static void ConfigureNumericPointerModel(
            StdSlide stdslide,
            NumericPointerModel numericPointerModel,
            Scale scale,
            ValriTor controlDataType)
        {
            double minimumScaleValue = scale.DMin;
            double maximumScaleValue = scale.DMax;
            // DMin and DMax may arrive reversed; for example a scale from 10 down to 0 becomes
            // Minimum 0 and Maximum 10, with the reversal kept in this flag and applied as
            // inversion of the linear or radial model.
            bool inverted = minimumScaleValue > maximumScaleValue;

            if (inverted)
            {
                minimumScaleValue = scale.DMax;
                maximumScaleValue = scale.DMin;
            }

            // Any nonzero data flag turns on coercion to the increment, counted from the minimum;
            // with no flags set, values are not snapped.
            numericPointerModel.CoercionMode = stdslide.DataFlags != 0 ? NumericPointerCoercionMode.ToIntervalFromMinimum : NumericPointerCoercionMode.None;
            numericPointerModel.ValueType = controlDataType;
            numericPointerModel.Minimum = DataServices.ConvertData(minimumScaleValue, controlDataType);
            numericPointerModel.Maximum = DataServices.ConvertData(maximumScaleValue, controlDataType);
            // The increment is converted to the control's data type, like the range, so that
            // Interval matches the value type set above.
            numericPointerModel.Interval = DataServices.ConvertData(scale.DIncrement, controlDataType);

            // Scale style must be applied before text labels, because ConfigureTextLabels copies
            // tick and label visibility into each custom division and compares the major division
            // mode set here.
            SetScaleStyleProperties(numericPointerModel, scale);
            ConfigureTextLabels(stdslide, numericPointerModel);
            // Only one of these two calls takes effect for a given model, because each returns
            // early unless the model is of its own kind.
            ConfigureRadialNumericPointerModel(numericPointerModel, inverted);
            ConfigureLinearNumericPointerModel(numericPointerModel, inverted);
        }

        private static void ConfigureTextLabels(
            StdSlide stdSlide,
            NumericPointerModel model)
        {
            var ring = stdSlide.FindPart(STG_PartID.DigDisp) as StdRing;
            var ringText = ring?.FindPart(STG_PartID.RingText) as MultiLabel;
            if (ringText == null)
            {
                return;
            }

            // We've already asserted that the controlDataType is compatible with NumericPointer,
            // which is a compatible superset of the "ring" type.

            var stringArray = ringText.Buffer.ToArray();
            // When the array is shorter than the label buffer, GetValue throws for the extra
            // indices, so each label needs a matching value.
            var valuesArray = (Array)ring.SparseRingValues;

            for (int i = 0; i < stringArray.Length; i++)
            {
                CustomDivisionModel customDivision = model.CreateCustomDivision();
                customDivision.Label = stringArray[i];
                // Without sparse ring values, each label's value is its position, so labels "a",
                // "b", "c" get the values 0, 1 and 2.
                customDivision.Value = DataServices.ConvertData(valuesArray != null ? valuesArray.GetValue(i) : (object)i, model.ValueType);
                customDivision.TickVisibility = model.MajorTickVisibility;
                customDivision.LabelVisibility = model.RangeLabelsVisibility;

                model.AddCustomDivision(customDivision);
            }

            // Text labels are enabled only after at least the ring text was found; an empty buffer
            // still enables them but adds no divisions.
            model.EnableTextLabels = true;

            // Major range divisions style is freely settable. Therefore, its best to check for string equality on the compiled mode instead
            if (model.MajorRangeDivisionsMode.ToString() == RangeDivisionsMode.CreateCountMode(2).ToString())
            {
                model.ShowEndPointsOnCustomDivisions = true;
            }
        }

        private static void ConfigureLinearNumericPointerModel(NumericPointerModel numericPointerModel, bool inverted)
        {
            if (!(numericPointerModel is LinearNumericPointerModel linearModel))
            {
                return;
            }

            linearModel.IsInverted = inverted;
        }

        private static void ConfigureRadialNumericPointerModel(NumericPointerModel numericPointerModel, bool inverted)
        {
            if (!(numericPointerModel is RadialNumericPointerModel radialModel))
            {
                return;
            }

            // Meters sweep from 180 to -180; set the meter's sweep separately here.
            if (numericPointerModel is MeterModel meterModel)
            {
                // Meters always get this sweep, replacing whatever default arc the model had, so
                // that an inverted scale below flips the meter's arc and not the default one.
                meterModel.ScaleArc = new ArcSweep(180, -180);
            }

            if (inverted)
            {
                // Inverting the arc keeps the smallest value at the start of the sweep after
                // Minimum and Maximum were swapped above.
                radialModel.ScaleArc = ArcSweep.Invert(radialModel.ScaleArc);
            }
        }

        /// <summary>
        /// Gets the control data type of the control context.
        /// </summary>
        /// <param name="controlContext"> The control context. </param>
        /// <returns>
        /// Returns the control data type of the control context. If the data type is a cluster, then
        /// returns the type of the first field.
        /// </returns>
        private static ValriTor GetControlDataType(IControlContext controlContext)
        {
            var originalControlType = controlContext.ControlDataType;
            var controlDataType = originalControlType;
            if (controlDataType.IsCluster())
            {
                // For a cluster the first field's type is used; First throws when the cluster has
                // no fields.
                controlDataType = originalControlType.GetFields().First().GetDataType();
            }

            return controlDataType;
        }

        /// <inheritdoc />
        protected override SMRect VisibleCurrentGenBounds
        {
            get
            {
                Rectangle relativeBounds = this.BoundsRelativeToContainer;
                if (this.FindPart(STG_PartID.Scale) is Part scalePart && this.FindPart(STG_PartID.Housing) is Part housingPart)
                {
                    // Bounds of the numeric
                    Rectangle numericBounds = scalePart.Bounds;
                    // A hidden scale is left out of the bounds so that only the housing is
                    // measured.
                    if (scalePart.Hidden)
                    {
                        numericBounds = housingPart.Bounds;
                    }
                    else
                    {
                        numericBounds = Rectangle.Union(numericBounds, housingPart.Bounds);
                    }

                    // Part bounds are relative to this object, so the container offset is added to
                    // place them in the container.
                    return new SMRect(numericBounds.X + relativeBounds.X, numericBounds.Y + relativeBounds.Y, numericBounds.Width, numericBounds.Height);
                }

                return base.VisibleCurrentGenBounds;
            }
        }
    }
}
