using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// This proxy is a runtime adapter for the Cursor class. It provides the
    /// runtime methods to access the properties of the control from
    /// the diagram.
    /// </summary>
    [HasLocalizableResources("CursorProxy")]
    public class CursorProxy : ControlReferenceProxy
    {
        /// <summary>
        /// The diagram type ID of YPositions properties
        /// </summary>
        public const string YPositionsCustomDiagramTypeId = "CursorProxy_YPositions";

        private string _yPositionsTypeDescriptor;

        /// <inheritdoc />
        protected override void Initialize(Composition.ICompositionHost host, DependencyObject control,
            FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            _yPositionsTypeDescriptor = RuntimeAttachedProperties.GetYPositionsProxyTypeDescriptor(ProxiedObject);
        }

        /// <summary>
        /// The cast throws if the proxied cursor is not an LVMultiPlotCursor, so every member that
        /// uses View depends on that type.
        /// </summary>
        internal LVMultiPlotCursor View => (LVMultiPlotCursor)ProxiedObject;

        /// <summary>
        /// Gets or sets the XPosition of the <see cref="Cursor"/>.
        /// </summary>
        public double XPosition
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                // Values must be non-empty; First throws when the cursor has no values, and
                // element 0 holds X while element 1 holds Y.
                return InvokeGetter(() => (double) View.Values.First().Value[0]);
            }

            set
            {
                ThrowUnsupportedIfOnHtml();
                // XPosition goes through AxisValue, while YPosition goes through the data-position
                // paths below, so the two setters do not move the cursor the same way.
                ForceInvokeSetter(() => View.AxisValue = value);
            }
        }

        /// <summary>
        /// This method sets the positions of the <see cref="Cursor"/>.
        /// if the SnapToData is true or if targeting LVMultiPlotCursor with one plot and snapping.
        /// The composite behavior cannot be set to snap on data point since it is set globally in the Graph. 
        /// so if snapping affects all data points then move cursor to the nearest data point.
        /// If snap is turned off:
        /// if targeting LVMultiPlotCursor with one plot or if two plots the count must be set to 1.
        /// Otherwise the function returns error, a behavior to support 3.1 or older code and maintain current. 
        /// </summary>
        public double YPosition
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() => (double) View.Values.First().Value[1]);
            }

            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(
                    () =>
                    {
                        // Without snapping, X is kept and only Y changes; this still requires at
                        // least one value to be present.
                        if (!View.SnapToData)
                        {
                            var xValue = (double)View.Values.First().Value[0];
                            var yValue = value;
                            GraphContextMenuManager.SetCursorRuntimeValue(View,
                                new CursorValue(new List<double> { xValue, yValue }));
                        }
                        else if (View.WatchedPlots.Count == 1 || View.SnapMode == CursorSnapBehaviorSetting.OnePlot)
                        {
                            // Snapping defaults X to 0 when the cursor has no values, unlike the
                            // other paths.
                            double xValue = View.Values.Any()? (double) View.Values.First().Value[0]: 0;
                            var yValue = value;
                            var graph = (IQueryableGraph)View.GraphParent;
                            var watchedPlot = View.WatchedPlots.First();

                            // The requested point is turned into relative coordinates against the
                            // first watched plot, then the nearest real data point is searched in
                            // that same plot.
                            var relative = graph.DataToRelative((IPlot)watchedPlot, new List<double> { xValue, yValue});
                            var plotValue = graph.FindNearestValue((IPlot)watchedPlot, relative,
                                new GraphQueryArgs(View.AllowablePlots));
                            // If no nearest point is found, the cursor falls back to the raw
                            // requested (x, y).
                            plotValue ??= new PlotValue((IPlotObserver)watchedPlot, new List<double> {xValue, yValue}, 0);
                            View.SetDataPosition(new List<double> { (double)plotValue.Value[0], (double)plotValue.Value[1] });
                        }
                        else
                        {
                            // With snapping on, several watched plots and a snap mode other than
                            // OnePlot, there is no single plot to snap to, so an error is
                            // reported.
                            throw new NIErrorException(ControlProxyErrorCodes.CursorYPositionCannotBeSet);
                        }
                    }, false, true);
            }
        }

        /// <summary>
        /// Gets the YPositions of the <see cref="Cursor"/>.
        /// </summary>
        [CustomDiagramTypeId(YPositionsCustomDiagramTypeId)]
        public long YPositions
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                {
                    _ = View.Values;
                    // Only the Y component of each value is returned, one entry per value, in the
                    // order of Values.
                    var doubleValues = View.Values.Select(v => (double)v.Value[1]).ToArray();
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(
                        _yPositionsTypeDescriptor, doubleValues).ToInt64();
                });
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Color"/> property of the <see cref="Cursor"/>.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public uint Color
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                // A null crosshair brush reads back as 0.
                return InvokeGetter(() => View.CrosshairBrush is {} brush
                    ? (uint) BrushToUInt32Converter.ConvertBrushToUInt32(brush)
                    : 0);
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() => View.CrosshairBrush = BrushToUInt32Converter.ConvertUInt32ToBrush(value));
            }
        }

        /// <summary>
        /// Gets or sets the TargetShape of the <see cref="Cursor"/>.
        /// </summary>
        public CursorTargetShape TargetShape
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() => ConvertPointShapeToTargetShape(View.TargetShape));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() => View.TargetShape = ConvertTargetShapeToPointShape(value));
            }
        }

        /// <summary>
        /// Gets or sets the CrosshairStyle of the <see cref="Cursor"/>.
        /// </summary>
        public CursorCrosshairStyle CrosshairStyle
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() => ConvertCrosshairLengthToCrosshairStyle(View.VerticalCrosshairLength, View.HorizontalCrosshairLength));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() => (View.VerticalCrosshairLength, View.HorizontalCrosshairLength) = ConvertCrosshairStyleToCrosshairLength(value));
            }
        }

        /// <summary>
        /// Convert <see cref="PointShape"/> to <see cref="CursorTargetShape"/>.
        /// </summary>
        /// <param name="pointShape">
        /// <see cref="PointShape"/> to convert.
        /// </param>
        /// <returns>
        /// <see cref="CursorTargetShape"/> result.
        /// </returns>
        private static CursorTargetShape ConvertPointShapeToTargetShape(PointShape pointShape)
        {
            if (pointShape == PointShape.Rectangle)
            {
                return CursorTargetShape.Rectangle;
            }
            else if (pointShape == PointShape.Diamond)
            {
                return CursorTargetShape.Diamond;
            }
            else if (pointShape == PointShape.Cross)
            {
                return CursorTargetShape.Cross;
            }
            else if (pointShape == PointShape.Plus)
            {
                return CursorTargetShape.Plus;
            }

            // Any shape not listed, including Ellipse itself, maps to Ellipse, so unknown shapes
            // round-trip as Ellipse.
            return CursorTargetShape.Ellipse;
        }

        /// <summary>
        /// Convert <see cref="CursorTargetShape"/> to <see cref="PointShape"/>.
        /// </summary>
        /// <param name="targetShape">
        /// <see cref="CursorTargetShape"/> to convert.
        /// </param>
        /// <returns>
        /// <see cref="PointShape"/> result.
        /// </returns>
        private static PointShape ConvertTargetShapeToPointShape(CursorTargetShape targetShape)
        {
            switch (targetShape)
            {
                case CursorTargetShape.Rectangle:
                    return PointShape.Rectangle;
                case CursorTargetShape.Diamond:
                    return PointShape.Diamond;
                case CursorTargetShape.Cross:
                    return PointShape.Cross;
                case CursorTargetShape.Plus:
                    return PointShape.Plus;
                default:
                    return PointShape.Ellipse;
            }
        }

        /// <summary>
        /// Convert crosshair length to <see cref="CursorCrosshairStyle"/>.
        /// </summary>
        /// <param name="verticalLength">
        /// Vertical crosshair length.
        /// </param>
        /// <param name="horizontalLength">
        /// Horizontal crosshair length.
        /// </param>
        /// <returns>
        /// <see cref="CursorCrosshairStyle"/> result.
        /// </returns>
        private static CursorCrosshairStyle ConvertCrosshairLengthToCrosshairStyle(double verticalLength, double horizontalLength)
        {
            // A crosshair counts as drawn only when its length is infinite in either sign; any
            // finite length, even a large one, reads as not drawn.
            var vIsPositiveInfinite = double.IsPositiveInfinity(Math.Abs(verticalLength));
            var hIsPositiveInfinite = double.IsPositiveInfinity(Math.Abs(horizontalLength));

            if (vIsPositiveInfinite && hIsPositiveInfinite)
            {
                return CursorCrosshairStyle.Both;
            }

            if (vIsPositiveInfinite)
            {
                return CursorCrosshairStyle.Vertical;
            }

            if (hIsPositiveInfinite)
            {
                return CursorCrosshairStyle.Horizontal;
            }

            return CursorCrosshairStyle.None;
        }

        /// <summary>
        /// Convert <see cref="CursorCrosshairStyle"/> to <see cref="ValueTuple{double, double}"/>.
        /// </summary>
        /// <param name="crosshairStyle">
        /// The <see cref="CursorCrosshairStyle"/> to convert.
        /// </param>
        /// <returns>
        /// <see cref="ValueTuple{double, double}"/> result. First is Vertical crosshair length,
        /// second is Horizontal crosshair length.
        /// </returns>
        private static (double, double) ConvertCrosshairStyleToCrosshairLength(CursorCrosshairStyle crosshairStyle)
        {
            switch (crosshairStyle)
            {
                case CursorCrosshairStyle.Both:
                    return (double.PositiveInfinity, double.PositiveInfinity);
                case CursorCrosshairStyle.Vertical:
                    // Tuple order is (vertical, horizontal), matching the deconstruction in the
                    // CrosshairStyle setter.
                    return (double.PositiveInfinity, 0);
                case CursorCrosshairStyle.Horizontal:
                    return (0, double.PositiveInfinity);
                default:
                    // None and any unknown style collapse both lengths to 0.
                    return (0, 0);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Name"/> property of the <see cref="Cursor"/>.
        /// </summary>
        public string Name
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() => (string)((CursorBase)ProxiedObject).Label);
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() => ((CursorBase)ProxiedObject).Label = value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Visible"/> property of the <see cref="Cursor"/>.
        /// </summary>
        public bool Visible
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() =>
                    PanelProxyHelper.ConvertVisibilityToBoolean(((CursorBase)ProxiedObject).Visibility));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() =>
                    ((CursorBase)ProxiedObject).Visibility = PanelProxyHelper.ConvertBooleanToVisibility(value));
            }
        }
    }

    /// <summary>
    /// This proxy finds a proxy for CursorBase control references.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class CursorProxyFactory : ControlReferenceProxyFactory<CursorProxy>
    {
        /// <summary>
        /// Specifies that this proxy handles CursorBase control.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.Primitives.CursorBase";

        /// <summary>
        /// This exists for binary compatibility with older code.
        /// </summary>
        public static CursorProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            return (CursorProxy) ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// This exists for binary compatibility with older code.
        /// </summary>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            return (uint) ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
