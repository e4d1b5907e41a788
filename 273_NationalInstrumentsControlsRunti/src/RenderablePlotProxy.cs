/*
 * Exposes a plot's appearance settings to the panel runtime: line color, width and dash style,
 * point marker shape, and bar or area outline color and thickness. Every accessor first calls
 * ThrowUnsupportedIfOnHtml and then runs its work through InvokeGetter or ForceInvokeSetter,
 * casting ProxiedObject to RenderablePlot inside the delegate. Values are translated between the
 * runtime forms (UInt32 colors, the LineStyle enum, LVPointShape) and the plot's own forms
 * (brushes, dash arrays, PointShape) by PlotHelpers, BrushToUInt32Converter,
 * LineStyleValueTranslator and the nested helper class, which maps marker shapes in both
 * directions.
 */
using System;
using System.Windows.Media;
using Framework = NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using System.Windows;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Represents the Runtime representation of the LabVIEW class RenderablePlotProxy 
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("RenderablePlotProxy")]
    public class RenderablePlotProxy : PlotBaseProxy
    {
        /// <summary>Gets or sets the Color of this plot.</summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public UInt32 Color
        {
            get
            {
                // The HTML-panel check runs before the getter delegate is handed to InvokeGetter,
                // so the plot is not touched when the check throws.
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter((Func<UInt32>)(() =>
                {
                    return PlotHelpers.GetPlotColor( (RenderablePlot) ProxiedObject );
                }));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter((Action)(() =>
                {
                    var proxiedObject = (RenderablePlot) ProxiedObject;
                    // The incoming UInt32 is turned into a brush before it reaches SetPlotColor,
                    // while the getter hands back GetPlotColor's UInt32 result with no conversion
                    // in this class.
                    var color = BrushToUInt32Converter.ConvertUInt32ToBrush(value);
                    PlotHelpers.SetPlotColor( proxiedObject, color );
                }), nameof(Color));
            }
        }

        /// <summary>
        /// Stroke thickness for Lines when connecting points
        /// </summary>
        public double LineWidth
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter((Func<double>)(() =>
                {
                    return PlotHelpers.GetLineWidth( (RenderablePlot) ProxiedObject );
                }));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter((Action)(() =>
                {
                    // The width is passed through CoercePlotLineWidth before it is stored, so a
                    // caller's raw value is not applied unchanged; BarOutlineWidth below has no
                    // such step.
                    PlotHelpers.SetLineWidth( (RenderablePlot) ProxiedObject, PlotHelpers.CoercePlotLineWidth(value) );
                }), nameof(LineWidth));
            }
        }

        /// <summary>
        /// Stroke appearance for Lines when connecting points
        /// </summary>
        public LineStyle LineStyle
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter((Func<LineStyle>)(() =>
                {
                    // The plot keeps its line style as a stroke dash array, so reading it maps
                    // that array back to a LineStyle value; the setter does the reverse through
                    // GetDoubleCollection.
                    return LineStyleValueTranslator.GetLineStyleFromStrokeDashArray( PlotHelpers.GetLineStyle( (RenderablePlot) ProxiedObject ) );
                }));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter((Action)(() =>
                {
                    var proxiedObject = (RenderablePlot) ProxiedObject;
                    DoubleCollection doubleCollection = LineStyleValueTranslator.GetDoubleCollection(value);
                    PlotHelpers.SetLineStyle(proxiedObject, doubleCollection );
                }), nameof(LineStyle));
            }
        }

        /// <summary>
        /// Shape of the points to plot. This takes predefined set of LVPointShape.
        /// </summary>
        public LVPointShape PointShape
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter((Func<LVPointShape>)(() =>
                {
                    return RenderablePlotProxyHelper.ConvertPointShapeToLVPointShape( (RenderablePlot) ProxiedObject );
                }));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter((Action)(() =>
                {
                    // Despite its name, this helper call writes the chosen shape onto the plot
                    // rather than returning a converted value.
                    RenderablePlotProxyHelper.ConvertLVPointShapeToPointShape( (RenderablePlot) ProxiedObject, value );
                }), nameof(PointShape));
            }
        }

        /// <summary>Outline color for bars and area fill.</summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public UInt32 BarOutlineColor
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter((Func<UInt32>)(() => 
                {
                    return PlotHelpers.GetBarStrokeColor( (RenderablePlot) ProxiedObject );
                }));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter((Action)(() => 
                {
                    // Unlike Color, the outline color is handed to SetBarStrokeColor as the raw
                    // UInt32 without a brush conversion.
                    PlotHelpers.SetBarStrokeColor( (RenderablePlot) ProxiedObject, value );
                }), nameof(BarOutlineColor));
            }
        }

        /// <summary>Outline thickness for bars and area fill.</summary>
        public double BarOutlineWidth
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                return InvokeGetter((Func<double>)(() =>
                {
                    return PlotHelpers.GetBarStrokeThickness( (RenderablePlot) ProxiedObject );
                }));
            }
            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter((Action)(() =>
                {
                    // The thickness is stored as given, with no coercion like the one LineWidth
                    // applies.
                    PlotHelpers.SetBarStrokeThickness( (RenderablePlot) ProxiedObject, value );
                }), nameof(BarOutlineWidth));
            }
        }

        /// <summary>
        /// Maps between the runtime LVPointShape values and the shape held by the plot's point
        /// renderer, reading in one method and writing in the other.
        /// </summary>
        private static class RenderablePlotProxyHelper
        {
            public static LVPointShape ConvertPointShapeToLVPointShape( RenderablePlot plot )
            {
                // The point renderer is looked up from the plot's ActualRenderer, so a plot whose
                // renderer yields no PointPlotRenderer reads as having no markers.
                var pointRenderer = PlotHelpers.GetRenderer<PointPlotRenderer>( plot.ActualRenderer );
                // A point renderer that exists but has no Fill is also reported as None, whatever
                // its Shape is set to.
                if (pointRenderer == null || pointRenderer.Fill == null)
                {
                    return LVPointShape.None;
                }
                if( pointRenderer.Shape == global::NationalInstruments.Controls.PointShape.Rectangle )
                {
                    return LVPointShape.Rectangle;
                }
                if( pointRenderer.Shape == global::NationalInstruments.Controls.PointShape.Cross )
                {
                    return LVPointShape.Cross;
                }
                if( pointRenderer.Shape == global::NationalInstruments.Controls.PointShape.Diamond )
                {
                    return LVPointShape.Diamond;
                }
                if( pointRenderer.Shape == global::NationalInstruments.Controls.PointShape.Plus )
                {
                    return LVPointShape.Plus;
                }
                // Every shape not matched above falls through to Ellipse, so both a real Ellipse
                // and any unlisted PointShape read back as Ellipse.
                return LVPointShape.Ellipse;
            }
            public static void ConvertLVPointShapeToPointShape( RenderablePlot plot, LVPointShape pointShape )
            {
                if (pointShape == LVPointShape.None)
                {
                    // None is written as a null shape rather than as a PointShape member.
                    PlotHelpers.SetPointShape( plot, null );
                }
                else if( pointShape == LVPointShape.Ellipse )
                {
                    PlotHelpers.SetPointShape( plot, global::NationalInstruments.Controls.PointShape.Ellipse );
                }
                else if( pointShape == LVPointShape.Rectangle )
                {
                    PlotHelpers.SetPointShape( plot, global::NationalInstruments.Controls.PointShape.Rectangle );
                }
                else if( pointShape == LVPointShape.Cross )
                {
                    PlotHelpers.SetPointShape( plot, global::NationalInstruments.Controls.PointShape.Cross );
                }
                else if( pointShape == LVPointShape.Diamond )
                {
                    PlotHelpers.SetPointShape( plot, global::NationalInstruments.Controls.PointShape.Diamond );
                }
                else
                {
                    // Plus and any LVPointShape value not matched above end here, so an unlisted
                    // value is written as Plus.
                    PlotHelpers.SetPointShape( plot, global::NationalInstruments.Controls.PointShape.Plus );
                }
            }
        }
    }
}
