/*
 * Shows complex samples as a constellation: real part on the X axis, imaginary part on the Y axis.
 * The plot data's constellation source is bound to the graph. Both axes get the same range, −m to
 * +m, where m is the plot data's largest complex magnitude. That range is set again when the plot
 * data is replaced, when its magnitude changes, and when an axis switches to Auto. Auto scaling is
 * therefore handled here rather than by the base class's range adjuster.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    using Controls = NationalInstruments.Controls;

	/// <summary>
	/// Interaction logic for ComplexConstellationGraphControl.xaml
	/// </summary>
	public partial class ComplexConstellationGraphControl : GenericCartesianGraphControl
	{
        public ComplexConstellationGraphControl()
        {
            // Prefix is assigned before InitializeComponent, so it is already set while the XAML
            // content is built.
            Prefix = LocalizationHelpers.NotLocalized("Constellation");
            InitializeComponent();
        }

        /// <inheritdoc />
        protected override void OnInitialized(EventArgs e)
        {
            // The base handler runs first; the axis setup below needs the axes that
            // InitializeComponent created.
            base.OnInitialized(e);
        
            // With a magnitude of 1.0 both axes start as a Manual range from −1 to 1, each with
            // three major divisions.
            SetAxisRanges(1.0);
            SetAxisMajorDivisionCount(XAxis, 3);
            SetAxisMajorDivisionCount(YAxis, 3);
            UpdateXAxisLabel(LocalizedStrings.ComplexConstellationGraphControl_AxisLabel_Real);
            UpdateYAxisLabel(LocalizedStrings.ComplexConstellationGraphControl_AxisLabel_Imaginary);
        }

        public override Interfaces.DocumentModel.IMultipleFormatPlotData PlotData
        {
            get { return base.PlotData; }
            // The value is dereferenced straight away, so it must not be null. It rebinds the
            // graph's source and rescales both axes to its largest magnitude.
            set
            {
                base.PlotData = value;
                Graph.DataSource = value.ComplexConstellationPlot;
                SetAxisRanges(PlotData.MaxComplexMagnitude);
            }
        }

        /// <summary>
        /// Only two property names are acted on, and any other change is ignored. A new
        /// constellation source is rebound to the graph. A new largest magnitude rescales both
        /// axes.
        /// </summary>
        protected override void OnPlotDataChanged(string propertyName)
        {
            switch (propertyName)
            {
                case global::NationalInstruments.Restricted.MultirateDiagram.SourceModel.MultipleFormatPlotData.ComplexConstellationPlotDataSourcePropertyName:
                    Graph.DataSource = PlotData.ComplexConstellationPlot;
                    break;
                case nameof(Interfaces.DocumentModel.IMultipleFormatPlotData.MaxComplexMagnitude):
                    SetAxisRanges(PlotData.MaxComplexMagnitude);
                break;
            }
        }

        public override Controls.Primitives.LayeredGraph Graph => GraphControl;
        public override Controls.Primitives.RangeScale XAxis => GraphControl.Axes[0] as Controls.Primitives.RangeScale;
        public override Controls.Primitives.RangeScale YAxis => GraphControl.Axes[1] as Controls.Primitives.RangeScale;

        /// <summary>
        /// Switches the axes to Auto and zooms to fit. The counter is raised around these calls and
        /// restored afterwards.
        /// </summary>
        public override void AutoScale()
        {
            NonuserAxisRangeChangedEventLevel++;
            SetScalingMode(SourceModel.AxisScalingMode.Auto);
            InteractiveGraph.ZoomToFit();
            NonuserAxisRangeChangedEventLevel--;
        }

        /// <summary>
        /// The base class would set a range adjuster here. In Auto mode this control instead
        /// rebuilds the symmetric range from the largest magnitude. The view model is notified in
        /// every mode.
        /// </summary>
        public override void OnAxisRangeChanged(string rangeName, Controls.Primitives.RangeScale axis, SourceModel.AxisScalingMode scalingMode)
        {
            if(scalingMode == SourceModel.AxisScalingMode.Auto)
            {
                SetAxisRanges(PlotData.MaxComplexMagnitude);
            }

            NotifyViewModelAxisRangeChanged(rangeName, axis, scalingMode);
        }

        /// <summary>
        /// The default range is Auto from −1 to 1. Passing reset as true makes SetAxisRange write
        /// that range even though the mode is Auto.
        /// </summary>
        public override void ResetAxes()
        {
            SetAxisRange(XAxis, _defaultAxisRange, true);
            SetAxisRange(YAxis, _defaultAxisRange, true);
        }

        /// <summary>
        /// Each `as` cast gives null if the axis divisions or their label presenter are of another
        /// type.
        /// </summary>
        protected Controls.GeneralValueFormatter XAxisMajorDivisionsFormatter
        {
            get { return (XAxis.MajorDivisions as Controls.ScaleLabeledDivisions).LabelPresenter as Controls.GeneralValueFormatter; }
        }

        protected Controls.GeneralValueFormatter YAxisMajorDivisionsFormatter
        {
            get { return (YAxis.MajorDivisions as Controls.ScaleLabeledDivisions).LabelPresenter as Controls.GeneralValueFormatter; }
        }

        /// <summary>
        /// A magnitude of zero becomes 1.0, so the range never collapses to zero width. For
        /// example, 2.5 gives a Manual range of −2.5 to 2.5 on both axes. A Manual range is written
        /// even when reset is false. Both axes share one label format derived from the magnitude.
        /// </summary>
        private void SetAxisRanges(double maxValue)
        {
            if (GeneralUtilities.IsZero(maxValue))
            {
                maxValue = 1.0;
            }

            var axisRange = new SourceModel.AxisRange(SourceModel.AxisScalingMode.Manual, -maxValue, maxValue);
            SetAxisRange(XAxis, axisRange, false);
            SetAxisRange(YAxis, axisRange, false);

            string axisLabelFormat = GetAxisLabelFormat(maxValue);
            XAxisMajorDivisionsFormatter.Format = axisLabelFormat;
            YAxisMajorDivisionsFormatter.Format = axisLabelFormat;
        }
        private static readonly SourceModel.AxisRange _defaultAxisRange = new SourceModel.AxisRange(SourceModel.AxisScalingMode.Auto, -1, 1);
    }
}
