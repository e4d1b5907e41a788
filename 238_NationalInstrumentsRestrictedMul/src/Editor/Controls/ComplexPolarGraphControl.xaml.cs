/*
 * Binds a polar graph to the complex polar plot of the plot data and maps the base graph control's
 * generic X and Y axis operations onto the polar graph's radius and angular axes. The radius axis
 * stands in as X and the angular axis as Y. Only the radius axis range is changed here:
 * SetAxisRange swaps its range adjuster and, in manual mode or on reset, writes the maximum into
 * its positive data mapper. The angular axis limits are read from its scale kind and are never
 * written. Any other axis type makes the range methods throw InvalidOperationException.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    /// <summary>
    /// Interaction logic for ComplexPolarGraphControl.xaml
    /// </summary>
    [Localizable(false)]
    public partial class ComplexPolarGraphControl
    {
        /// <summary>
        /// Auto scaling from 0 to 10; ResetAxes passes it with reset set to true, so the radius
        /// maximum becomes 10 even though the mode is Auto.
        /// </summary>
        private static readonly AxisRange _defaultAxisRange = new AxisRange(AxisScalingMode.Auto, 0.0, 10.0);

        // public constructors and destructors
        public ComplexPolarGraphControl()
        {
            Prefix = LocalizationHelpers.NotLocalized("Polar");
            InitializeComponent();
        }

        // public properties
        public override IMultipleFormatPlotData PlotData
        {
            get { return base.PlotData; }

            set
            {
                // Assigning new plot data also switches the graph to that object's polar series,
                // so the graph always shows the most recently assigned data.
                base.PlotData = value;
                Graph.DataSource = value.ComplexPolarPlot;
            }
        }

        public override LayeredGraph Graph
        {
            get { return PolarGraph; }
        }

        public override RangeScale XAxis
        {
            get { return PolarGraph.RadiusAxis; }
        }

        public override RangeScale YAxis
        {
            get { return PolarGraph.AngularAxis; }
        }

        // public methods
        public override void ResetAxes()
        {
            // Only the radius axis is reset; the angular axis has no range of its own to restore.
            SetAxisRange(XAxis, _defaultAxisRange, true);
        }

        protected override void OnPlotDataChanged(string propertyName)
        {
            // Other property names are ignored because the polar graph uses only this one data
            // source.
            if (propertyName == "ComplexPolarPlotDataSource")
            {
                Graph.DataSource = PlotData.ComplexPolarPlot;
            }
        }

        public override void OnAxisRangeChanged(string rangeName, RangeScale axis, AxisScalingMode scalingMode)
        {
            // Range changes are forwarded to the view model only for the radius axis; changes on
            // the angular axis are dropped here.
            var radiusAxis = axis as PolarRadiusAxis;
            if (radiusAxis != null)
            {
                var adjuster = GetRangeAdjuster(scalingMode);
                radiusAxis.Adjuster = adjuster;
                NotifyViewModelAxisRangeChanged(rangeName, axis, scalingMode);
            }
        }

        public override double GetAxisMinRange(RangeScale axis)
        {
            // The radius axis minimum is 0, whatever the data.
            if (axis is PolarRadiusAxis)
            {
                return 0;
            }

            var angularAxis = axis as PolarAngularAxis;
            if (angularAxis != null)
            {
                return angularAxis.ScaleKind.Range.Minimum;
            }

            throw new InvalidOperationException(LocalizationHelpers.NotLocalized("Unsupported polar axis type"));
        }

        public override double GetAxisMaxRange(RangeScale axis)
        {
            if (axis is PolarRadiusAxis)
            {
                // Without a positive data mapper on the axis, the shared default radius maximum is
                // reported instead.
                var positiveMapper = GetAxisDataMapper(axis) as PositiveDataMapper<double, double, DoubleDescriptor>;
                return positiveMapper?.Maximum ?? SharedConstants.DefaultRadiusMaximum;
            }

            var angularAxis = axis as PolarAngularAxis;
            if (angularAxis != null)
            {
                return angularAxis.ScaleKind.Range.Maximum;
            }
            throw new InvalidOperationException(LocalizationHelpers.NotLocalized("Unsupported polar axis type"));
        }

        public override void SetAxisRange(RangeScale axis, AxisRange axisRange, bool reset)
        {
            var radiusAxis = axis as PolarRadiusAxis;
            if (radiusAxis != null)
            {
                // The level is raised before and lowered after the adjuster and maximum writes,
                // marking these updates as made by code rather than by the user.
                NonuserAxisRangeChangedEventLevel++;

                radiusAxis.Adjuster = GetRangeAdjuster(axisRange.ScalingMode);
                // Manual mode always applies the given maximum; Auto applies it only on reset,
                // e.g. ResetAxes with (Auto, 0, 10) sets the maximum to 10, while a plain switch
                // to Auto keeps the current maximum.
                if ((axisRange.ScalingMode == AxisScalingMode.Manual) || reset)
                {
                    var positiveMapper = GetAxisDataMapper(radiusAxis) as PositiveDataMapper<double, double, DoubleDescriptor>;
                    if (positiveMapper != null)
                    {
                        positiveMapper.Maximum = axisRange.Maximum;
                    }
                }
                NonuserAxisRangeChangedEventLevel--;
            }
            else
            {
                var angularAxis = axis as PolarAngularAxis;
                if (angularAxis != null)
                {
                    // Angular axis does not need to be set if fixed scaled.
                    // ComplexPolarScaleKind has fixed limits (0, 2PI).
                    return;
                }
                throw new InvalidOperationException(LocalizationHelpers.NotLocalized("Unsupported polar axis type"));
            }
        }
    }
}
