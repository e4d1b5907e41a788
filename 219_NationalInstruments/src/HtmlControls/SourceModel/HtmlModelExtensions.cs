using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Json;
using System.Linq;
using IElementCreateInfo = NationalInstruments.SourceModel.IElementCreateInfo;
using HtmlPlotLegendModel = NationalInstruments.VI.SourceModel.HtmlPlotLegendModel;
using HtmlCursorLegendModel = NationalInstruments.VI.SourceModel.HtmlCursorLegendModel;
using HtmlScaleLegendModel = NationalInstruments.VI.SourceModel.HtmlScaleLegendModel;
using HtmlGraphToolsModel = NationalInstruments.VI.SourceModel.HtmlGraphToolsModel;
using HtmlFlexibleLayoutComponentModel = NationalInstruments.VI.SourceModel.HtmlFlexibleLayoutComponentModel;
using HtmlFlexibleLayoutContainerModel = NationalInstruments.VI.SourceModel.HtmlFlexibleLayoutContainerModel;
using HtmlFlexibleLayoutGroupModel = NationalInstruments.VI.SourceModel.HtmlFlexibleLayoutGroupModel;
using HtmlFlexibleLayoutWrapperModel = NationalInstruments.VI.SourceModel.HtmlFlexibleLayoutWrapperModel;
using NationalInstruments.UI;
using NationalInstruments.Common;
using NationalInstruments.Internal;

namespace NationalInstruments.HtmlControls.SourceModel
{
    /// <summary>
    /// Contains extensions for Html models.
    /// </summary>
    public static class HtmlModelExtensions
    {
        /// <summary>
        /// Trims whitespace, then strips one trailing "px". For example, " 12px " becomes "12". The
        /// match is case-sensitive, so "12PX" and other units such as "12em" come back unchanged
        /// apart from the trim. A null value throws.
        /// </summary>
        private static string RemoveUnits(string value)
        {
            value = value.Trim();
            if (value.EndsWith("px"))
            {
                value = value.Substring(0, value.Length - 2);
            }
            return value;
        }

        #region VisualModel

        /// <summary>
        /// Updates the specified VisualModel from the html attribute.
        /// </summary>
        /// <param name="model">The visual model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void VisualModelUpdateFromHtmlAttribute(this VisualModel model, string name, string value)
        {
            // Each UpdateFromHtmlAttribute method swallows the names it lists and passes the rest
            // one level down the chain. A name listed at a higher level therefore never reaches
            // this method, and adding a name here affects every chain that ends in VisualModel.
            switch (name)
            {
                // The Html viewmodel decomposes the css style into individual styles.
                // Don't process them only decomposed styles.
                case "visible":
                case "left":
                case "top":
                case "width":
                case "height":
                case "read-only":
                case "left-guideline":
                case "right-guideline":
                case "top-guideline":
                case "bottom-guideline":
                case "font-size":
                case "font-family":
                case "font-style":
                case "font-weight":
                case "text-decoration":
                    // Names match exactly and case-sensitively. "Width" or "read_only" would fall
                    // through to the default branch.
                    break;
                default:
                    // Anything not handled by this point ends up in
                    // UIModelUpdateFromHtmlAttribute, which may store it in Extras.
                    model.UIModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region LayoutControlModel

        /// <summary>
        /// Updates the specified LayoutControlModel from the html attribute.
        /// </summary>
        /// <param name="model">The layout control model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void LayoutControlModelUpdateFromHtmlAttribute(this LayoutControlModel model, string name, string value)
        {
            switch (name)
            {
                case "layout":
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region UIModel

        /// <summary>
        /// Updates the specified UIModel from the html attribute
        /// </summary>
        /// <param name="model">The visual model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void UIModelUpdateFromHtmlAttribute(this UIModel model, string name, string value)
        {
            // This is the end of every chain. Names that get this far without being swallowed are
            // kept only as raw strings in Extras.
            switch (name)
            {
                case "position":
                case "ni-control-id":
                case "binding-info":
                case "label-id":
                case "control-resize-mode":
                case "follower-ids":
                case "class":
                    // overriden from html viewmodels.
                    break;
                default:
                    // Models that do not implement IUpdateFromHtml drop unknown names silently.
                    // When a name repeats, the indexer keeps the last value.
                    if (model is IUpdateFromHtml)
                    {
                        ((IUpdateFromHtml)model).Extras[name] = value;
                    }
                    break;
            }
        }

        #endregion

        #region BooleanButtonModel

        /// <summary>
        /// Updates the specified BooleanButtonModel from the html attribute.
        /// </summary>
        /// <param name="model">The boolean button model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void BooleanButtonModelUpdateFromHtmlAttribute(this BooleanButtonModel model, string name, string value)
        {
            // Chain: button, then BooleanControlModel, then VisualModel, then UIModel.
            switch (name)
            {
                case "glyph":
                case "content":
                    break;
                default:
                    model.BooleanControlModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region CheckBoxModel

        /// <summary>
        /// Updates the specified LVCheckBoxModel from the html attribute.
        /// </summary>
        /// <param name="model">The check box model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void CheckBoxModelUpdateFromHtmlAttribute(this LVCheckBoxModel model, string name, string value)
        {
            // Chain: check box, then BooleanControlModel, so "content" is swallowed here before
            // the base is reached.
            switch (name)
            {
                case "content":
                case "enable-container-click":
                    break;
                default:
                    model.BooleanControlModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region BooleanSwitchModel

        /// <summary>
        /// Updates the specified BooleanSwitchModel from the html attribute.
        /// </summary>
        /// <param name="model">The boolean switch model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void BooleanSwitchModelUpdateFromHtmlAttribute(this BooleanSwitchModel model, string name, string value)
        {
            // Chain: switch, then BooleanContentButtonModel, then BooleanControlModel, then
            // VisualModel.
            switch (name)
            {
                case "shape":
                case "orientation":
                case "switch-mode":
                    break;
                default:
                    model.BooleanContentButtonModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region BooleanLEDModel

        /// <summary>
        /// Updates the specified BooleanLEDModel from the html attribute.
        /// </summary>
        /// <param name="model">The boolean LED model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void BooleanLEDModelUpdateFromHtmlAttribute(this BooleanLEDModel model, string name, string value)
        {
            // "readonly" is swallowed here. It is a different name from "read-only", which
            // VisualModelUpdateFromHtmlAttribute swallows, so both spellings are dropped at
            // different levels.
            switch (name)
            {
                case "shape":
                case "highlight":
                case "readonly":
                    break;
                default:
                    model.BooleanContentButtonModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region BooleanControlModel

        /// <summary>
        /// Updates the specified BooleanControlModel from the html attribute.
        /// </summary>
        /// <param name="model">The boolean control model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void BooleanControlModelUpdateFromHtmlAttribute(this BooleanControlModel model, string name, string value)
        {
            // Shared base for the boolean chains. A name added here is dropped for buttons, check
            // boxes, switches and LEDs alike.
            switch (name)
            {
                case "value":
                case "momentary":
                case "content-visible":
                case "click-mode":
                case "disabled":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region BooleanContentButtonModel

        /// <summary>
        /// Updates the specified BooleanContentButtonModel from the html attribute.
        /// </summary>
        /// <param name="model">The boolean content button model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void BooleanContentButtonModelUpdateFromHtmlAttribute(this BooleanContentButtonModel model, string name, string value)
        {
            // Reached from the switch and LED handlers. The content names stop here and never
            // reach Extras.
            switch (name)
            {
                case "true-content":
                case "false-content":
                case "false-content-visibility":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.BooleanControlModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }

        #endregion

        #region FlexibleLayout

        /// <summary>
        /// Updates the specified HtmlFlexibleLayoutComponentModel from html attribute.
        /// </summary>
        public static void FlexibleLayoutComponentModelUpdateFromHtmlAttribute(this HtmlFlexibleLayoutComponentModel model, string name, string value)
        {
            // Pure pass-through. Component, group and wrapper add no names of their own.
            model.VisualModelUpdateFromHtmlAttribute(name, value);
        }

        /// <summary>
        /// Updates the specified HtmlFlexibleLayoutContainerModel from html attribute.
        /// </summary>
        public static void FlexibleLayoutContainerModelUpdateFromHtmlAttribute(this HtmlFlexibleLayoutContainerModel model, string name, string value)
        {
            // Only the container swallows its alignment and direction names. The other flexible
            // layout models pass everything to VisualModel.
            switch (name)
            {
                case "direction":
                case "vertical-content-alignment":
                case "horizontal-content-alignment":
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }

        /// <summary>
        /// Updates the specified HtmlFlexibleLayoutGroupModel from html attribute.
        /// </summary>
        public static void FlexibleLayoutGroupModelUpdateFromHtmlAttribute(this HtmlFlexibleLayoutGroupModel model, string name, string value)
        {
            model.VisualModelUpdateFromHtmlAttribute(name, value);
        }

        /// <summary>
        /// Updates the specified HtmlFlexibleLayoutWrapperModel from html attribute.
        /// </summary>
        public static void FlexibleLayoutWrapperModelUpdateFromHtmlAttribute(this HtmlFlexibleLayoutWrapperModel model, string name, string value)
        {
            model.VisualModelUpdateFromHtmlAttribute(name, value);
        }

        #endregion

        #region CartesianGraphModel

        /// <summary>
        /// Updates the specified CartesianGraphModel from the html attribute.
        /// </summary>
        /// <param name="model">The cartesian graph model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void CartesianGraphModelUpdateFromHtmlAttribute(this CartesianGraphModel model, string name, string value)
        {
            // Chart names arrive here after ChartModelUpdateFromHtmlAttribute, so this list also
            // applies to charts.
            switch (name)
            {
                case "value":
                case "ni-type":
                case "plot-area-margin":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region ChartModel

        /// <summary>
        /// Updates the specified ChartModel from the html attribute.
        /// </summary>
        /// <param name="model">The chart model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void ChartModelUpdateFromHtmlAttribute(this ChartModel model, string name, string value)
        {
            // Chain: chart, then CartesianGraphModel, then VisualModel.
            switch (name)
            {
                case "buffer-size":
                case "buffer":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.CartesianGraphModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region HtmlPlotLegendModel

        /// <summary>
        /// Updates the specified HtmlPlotLegendModel from the html attribute.
        /// </summary>
        /// <param name="model">The plot legend model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void PlotLegendModelUpdateFromHtmlAttribute(this HtmlPlotLegendModel model, string name, string value)
        {
            // Legends and graph tools all swallow "graph-name" before VisualModel is reached.
            switch (name)
            {
                case "graph-name":
                case "class":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region HtmlCursorLegendModel

        /// <summary>
        /// Updates the specified HtmlCursorLegendModel from the html attribute.
        /// </summary>
        /// <param name="model">The cursor legend model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void CursorLegendModelUpdateFromHtmlAttribute(this HtmlCursorLegendModel model, string name, string value)
        {
            switch (name)
            {
                case "graph-name":
                case "class":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region HtmlScaleLegendModel

        /// <summary>
        /// Updates the specified HtmlScaleLegendModel from the html attribute.
        /// </summary>
        /// <param name="model">The scale legend model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void ScaleLegendModelUpdateFromHtmlAttribute(this HtmlScaleLegendModel model, string name, string value)
        {
            switch (name)
            {
                case "graph-name":
                case "class":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region HtmlGraphToolsModel

        /// <summary>
        /// Updates the specified HtmlGraphToolsModel from the html attribute.
        /// </summary>
        /// <param name="model">The graph tools model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void GraphToolsModelUpdateFromHtmlAttribute(this HtmlGraphToolsModel model, string name, string value)
        {
            switch (name)
            {
                case "graph-name":
                case "class":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region CartesianAxisModel

        /// <summary>
        /// Updates the specified CartesianAxisModel from the html attribute.
        /// </summary>
        /// <param name="model">The cartesian axis model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void CartesianAxisModelUpdateFromHtmlAttribute(this CartesianAxisModel model, string name, string value)
        {
            // Goes straight to UIModelUpdateFromHtmlAttribute and skips the VisualModel list, so
            // on an axis names such as "width" or "font-size" end up in Extras.
            switch (name)
            {
                case "label":
                case "show":
                case "show-label":
                case "axis-position":
                case "min":
                case "max":
                case "auto-scale":
                case "log-scale":
                case "show-grid":
                case "show-tick-labels":
                    // overriden from html viewmodels.
                    break;
                default:
                    // Unlisted names land in Extras through UIModel.
                    model.UIModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region CursorModel

        /// <summary>
        /// Updates the specified CursorModel from the html attribute.
        /// </summary>
        /// <param name="model">The cursor model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void CursorModelUpdateFromHtmlAttribute(this CursorModel model, string name, string value)
        {
            // "niControlId" is camel case and differs from "ni-control-id", which UIModel
            // swallows. Matching is exact, so each spelling is dropped only where it is listed.
            // Like the axis, this skips the VisualModel list.
            switch (name)
            {
                case "niControlId":
                case "label":
                case "show":
                case "show-value":
                case "show-label":
                case "cursor-color":
                case "target-shape":
                case "snap-to-data":
                case "crosshair-style":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.UIModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region CartesianModel

        /// <summary>
        /// Creates a plot with renderer.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="info">The information.</param>
        /// <returns>The renderable plot model.</returns>
        public static RenderablePlotModel CreatePlotWithRenderer(this IRenderableGraphModel model, IElementCreateInfo info)
        {
            // The cast throws InvalidCastException if HtmlCartesianPlotModel.Create returns
            // anything other than a RenderablePlotModel.
            var plot = (RenderablePlotModel)HtmlCartesianPlotModel.Create(info);
            var plotColors = model.GetDefaultPlotColors();
            // Colors cycle by the number of plots already on the model; the new plot is not added
            // here. With 4 default colors and 5 existing plots, the new plot gets color 5 % 4 = 1.
            // An empty color list throws DivideByZeroException.
            plot.Renderer.LineStroke = new SMSolidColorBrush(plotColors[model.Plots.Count % plotColors.Count]);
            return plot;
        }
        #endregion

        #region RadialNumericPointerModel

        /// <summary>
        /// Updates the specified RadialNumericPointerModel from the html attribute.
        /// </summary>
        /// <param name="model">The radial numeric pointer model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void RadialNumericPointerModelUpdateFromHtmlAttribute(this RadialNumericPointerModel model, string name, string value)
        {
            // Chain: radial pointer, then NumericPointerModel, then NumericControlModel, then
            // VisualModel. Gauges enter here after their own list.
            switch (name)
            {
                case "major-ticks-visible":
                case "minor-ticks-visible":
                case "labels-visible":
                case "interval":
                case "start-angle":
                case "end-angle":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.NumericPointerModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region LinearNumericPointerModel

        /// <summary>
        /// Updates the specified LinearNumericPointerModel from the  html attribute.
        /// </summary>
        /// <param name="model">The linear numeric pointer model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void LinearNumericPointerModelUpdateFromHtmlAttribute(this LinearNumericPointerModel model, string name, string value)
        {
            // Chain: linear pointer, then NumericPointerModel. Sliders and tanks enter here.
            switch (name)
            {
                case "show-ticks":
                case "show-minor-ticks":
                case "labels-visible":
                case "interval":
                case "orientation":
                case "readonly":
                case "fill":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.NumericPointerModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region NumericPointerModel

        /// <summary>
        /// Updates the specified NumericPointerModel from the html attribute.
        /// </summary>
        /// <param name="model">The numeric pointer model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void NumericPointerModelUpdateFromHtmlAttribute(this NumericPointerModel model, string name, string value)
        {
            // Shared by every radial and linear pointer. Names added here are dropped for gauges,
            // sliders and tanks too.
            switch (name)
            {
                case "disabled":
                case "scale-visible":
                case "coercion-mode":
                case "range-divisions-mode":
                case "major-ticks-visible":
                case "minor-ticks-visible":
                case "read-only":
                case "ticks-visibility":
                case "labels-visibility":
                case "scale-position":
                case "scale-type":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.NumericControlModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region NumericControlModel

        /// <summary>
        /// Gets the json value.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The json value.
        /// </returns>
        private static object GetValue(NumericControlModel model, string value)
        {
            // The value must be a JSON object. JsonValue.Parse throws on malformed text, and a
            // non-object parses to null here, so the indexing below then throws.
            JsonObject val = JsonValue.Parse(value) as JsonObject;
            ValriTor type = model.ValueType;

            // 64-bit integers are read from "stringValue" because a double holds integers exactly
            // only up to 2^53. For example, 9007199254740993 would round to 9007199254740992 if
            // read as a number.
            if (type.IsInt64() || type.IsUInt64())
            {
                string valString = (string)val["stringValue"];

                if (type.IsInt64())
                {
                    // The invariant culture keeps parsing independent of the machine's regional
                    // settings.
                    return long.Parse(valString, CultureInfo.InvariantCulture);
                }
                else
                {
                    return ulong.Parse(valString, CultureInfo.InvariantCulture);
                }
            }
            else if (type.IsComplex())
            {
                // Complex values also come as text in "stringValue", parsed with the invariant
                // culture.
                string valString = (string)val["stringValue"];

                if (type.IsComplexSingle())
                {
                    return ComplexSingle.Parse(valString, CultureInfo.InvariantCulture);
                }
                else
                {
                    return ComplexDouble.Parse(valString, CultureInfo.InvariantCulture);
                }
            }
            else
            {
                // All other numeric types are read from "numberValue" as a double and converted to
                // the model's ValueType.
                return DataServices.ConvertData((double)val["numberValue"], type);
            }
        }

        /// <summary>
        /// Updates the specified NumericControlModel from the html attribute.
        ///     aliased to Min / Max in case the VIM wants to send it this way
        /// </summary>
        /// <param name="model">The numeric control model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void NumericControlModelUpdateFromHtmlAttribute(this NumericControlModel model, string name, string value)
        {
            // Both spellings of the limits, "minimum"/"maximum" and "min"/"max", are swallowed.
            switch (name)
            {
                case "value":
                case "ni-type":
                case "minimum":
                case "maximum":
                case "interval":
                case "format":
                case "decimal-digits":
                case "precision-digits":
                case "significant-digits":
                case "scientific-notation":
                case "input-format":
                case "word-length":
                case "min":
                case "max":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }

        #endregion

        #region GaugeModel

        /// <summary>
        /// Updates the specified GaugeModel from the html attribute.
        /// </summary>
        /// <param name="model">The gauge model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void GaugeModelUpdateFromHtmlAttribute(this GaugeModel model, string name, string value)
        {
            // Chain: gauge, then the radial pointer handler. "readonly" here is distinct from the
            // "read-only" that NumericPointerModel swallows.
            switch (name)
            {
                case "analog-display-type":
                case "digital-display":
                case "digital-display-position":
                case "readonly":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.RadialNumericPointerModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion 

        #region SliderModel

        /// <summary>
        /// Updates the specified SliderModel from the html attribute.
        /// </summary>
        /// <param name="model">The slider model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void SliderModelUpdateFromHtmlAttribute(this SliderModel model, string name, string value)
        {
            // Chain: slider, then the linear pointer handler.
            switch (name)
            {
                case "show-tooltip":
                case "mechanical-action":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.LinearNumericPointerModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region TankModel

        /// <summary>
        /// Updates the specified TankModel from the html attribute.
        /// </summary>
        /// <param name="model">The tank model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void TankModelUpdateFromHtmlAttribute(this TankModel model, string name, string value)
        {
            // Tanks add no names of their own. Everything goes to the linear pointer handler.
            model.LinearNumericPointerModelUpdateFromHtmlAttribute(name, value);
        }
        #endregion

        #region NumericTextBoxModel

        /// <summary>
        /// Updates the specified NumericTextBoxModel from the html attribute.
        /// </summary>
        /// <param name="model">The numeric textbox model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void NumericTextBoxModelUpdateFromHtmlAttribute(this NumericTextBoxModel model, string name, string value)
        {
            // Chain: numeric text box, then NumericControlModel, then VisualModel. Pointer-only
            // names such as "scale-visible" are not dropped here and can reach Extras.
            switch (name)
            {
                case "format":
                case "min":
                case "max":
                case "spin-buttons-step":
                case "readonly":
                case "spin-buttons":
                case "spin-buttons-initial-delay":
                case "enable-mouse-wheel-action":
                case "radix-display":
                case "radix":
                case "popup-enabled":
                case "spin-buttons-position":
                    break;
                default:
                    model.NumericControlModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region TimeStampTextBoxModel

        /// <summary>
        /// Updates the specified TimeStampTextBoxModel from the html attribute.
        /// </summary>
        /// <param name="model">The time stamp textbox model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void TimeStampTextBoxModelUpdateFromHtmlAttribute(this TimeStampTextBoxModel model, string name, string value)
        {
            // Chain: time stamp text box, then NumericControlModel, then VisualModel.
            switch (name)
            {
                case "value":
                case "minimum":
                case "maximum":
                case "readonly":
                case "spin-buttons":
                case "spin-buttons-position":
                case "spin-buttons-initial-delay":
                case "drop-down-display-mode":
                case "display-kind":
                case "format-string":
                case "calendar-button":
                case "popup-enabled":
                case "text-alignment":
                case "edit-mode":
                    break;
                default:
                    model.NumericControlModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region StringControlModel

        /// <summary>
        /// Updates the specified StringControlModel from the html attribute.
        /// </summary>
        /// <param name="model">The string control model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void StringControlModelUpdateFromHtmlAttribute(this StringControlModel model, string name, string value)
        {
            // Goes to VisualModel directly. Names not listed here can end up in Extras.
            switch (name)
            {
                case "text":
                case "accepts-return":
                case "type-to-replace":
                case "word-wrap":
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region PathSelectorModel

        /// <summary>
        /// Updates the specified PathSelectorModel from the html attribute.
        /// </summary>
        /// <param name="model">The string control model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void PathSelectorModelUpdateFromHtmlAttribute(this PathSelectorModel model, string name, string value)
        {
            // Goes to VisualModel directly.
            switch (name)
            {
                case "path":
                case "binding-info":
                case "format":
                case "popup-enabled":
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region HyperlinkControlModel

        /// <summary>
        /// Updates the specified HyperlinkControlModel from the html attribute.
        /// </summary>
        /// <param name="model">The hyperlink control model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void HyperlinkControlModelUpdateFromHtmlAttribute(this HyperlinkControlModel model, string name, string value)
        {
            // Goes to VisualModel directly.
            switch (name)
            {
                case "href":
                case "content":
                case "foreground":
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region TextModel

        /// <summary>
        /// Updates the specified TextModel from the html attribute.
        /// </summary>
        /// <param name="model">The text model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void TextModelUpdateFromHtmlAttribute(this TextModel model, string name, string value)
        {
            // Same names as LabelModelUpdateFromHtmlAttribute. Both go to VisualModel.
            switch (name)
            {
                case "text":
                case "color":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region LabelModel

        /// <summary>
        /// Updates the specified LabelModel from the html attribute.
        /// </summary>
        /// <param name="model">The label model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void LabelModelUpdateFromHtmlAttribute(this LabelModel model, string name, string value)
        {
            switch (name)
            {
                case "text":
                case "color":
                    // Overridden from html models attributed as "LabelModel"
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }

        #endregion

        #region UrlImageModel

        /// <summary>
        /// Updates the specified HtmlUrlImageModel from the html attribute.
        /// </summary>
        /// <param name="model">The URL image model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void UrlImageModelUpdateFromHtmlAttribute(this HtmlUrlImageModel model, string name, string value)
        {
            // Goes to VisualModel directly.
            switch (name)
            {
                case "source":
                case "alternate":
                case "stretch":
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region LayoutPanelModel

        /// <summary>
        /// Updates the specified HtmlLayoutPanelModel from the html attribute.
        /// </summary>
        /// <param name="model">The layout panel model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void LayoutPanelModelUpdateFromHtmlAttribute(this HtmlLayoutPanelModel model, string name, string value)
        {
            // Pure pass-through to the layout control handler, which drops only "layout".
            model.LayoutControlModelUpdateFromHtmlAttribute(name, value);
        }
        #endregion

        #region ClusterModel

        /// <summary>
        /// Updates the specified ClusterModel from the html attribute.
        /// </summary>
        /// <param name="model">The cluster model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void ClusterModelUpdateFromHtmlAttribute(this ClusterModel model, string name, string value)
        {
            // Chain: cluster, then LayoutControlModel, then VisualModel.
            switch (name)
            {
                case "value":
                case "ni-type":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.LayoutControlModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region ArrayViewerModel

        /// <summary>
        /// Updates the specified ArrayViewerModel from the html attribute.
        /// </summary>
        /// <param name="model">The array viewer model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void ArrayViewerModelUpdateFromHtmlAttribute(this ArrayViewerModel model, string name, string value)
        {
            // Goes to VisualModel directly, so layout names such as "layout" are not dropped here.
            switch (name)
            {
                case "value":
                case "ni-type":
                case "rows-and-columns":
                case "dimensions":
                case "orientation":
                case "index-editor-width":
                case "index-visibility":
                case "vertical-scrollbar-visibility":
                case "horizontal-scrollbar-visibility":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region TabControlModel

        /// <summary>
        /// Updates the specified LVTabControlModel from the html attribute.
        /// </summary>
        /// <param name="model">The tab control model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void TabControlModelUpdateFromHtmlAttribute(this LVTabControlModel model, string name, string value)
        {
            // Chain: tab control, then LayoutControlModel, then VisualModel.
            switch (name)
            {
                case "selected-index":
                case "tab-strip-placement":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.LayoutControlModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region TabItemModel

        /// <summary>
        /// Updates the specified LVTabItemModel from the html attribute.
        /// </summary>
        /// <param name="model">The tab item model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void TabItemModelUpdateFromHtmlAttribute(this LVTabItemModel model, string name, string value)
        {
            // Chain: tab item, then LayoutControlModel, then VisualModel.
            switch (name)
            {
                case "header":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.LayoutControlModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region DataGridModel

        /// <summary>
        /// Updates the specified LVDataGridModel from the html attribute.
        /// </summary>
        /// <param name="model">The data grid model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void DataGridModelUpdateFromHtmlAttribute(this LVDataGridModel model, string name, string value)
        {
            // Goes to VisualModel directly.
            switch (name)
            {
                case "value":
                case "ni-type":
                case "column-header-visible":
                case "row-header-visible":
                case "show-add-rows-tool-bar":
                case "allow-sorting":
                case "allow-paging":
                case "allow-filtering":
                case "allow-grouping":
                case "row-height":
                case "alt-row-colors":
                case "alt-row-start":
                case "alt-row-step":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region DataGridColumnModel

        /// <summary>
        /// Updates the specified LVDataGridColumnModel from the html attribute.
        /// </summary>
        /// <param name="model">The data grid column model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void DataGridColumnModelUpdateFromHtmlAttribute(this LVDataGridColumnModel model, string name, string value)
        {

        }
        #endregion

        #region LVLinearProgressBarModel

        /// <summary>
        /// Updates the specified LVLinearProgressBarModel from the html attribute.
        /// </summary>
        /// <param name="model">The linear progress bar model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void LVLinearProgressBarModelUpdateFromHtmlAttribute(this LVLinearProgressBarModel model, string name, string value)
        {
            // Unlike most handlers, this one applies some values to the model itself instead of
            // only filtering names.
            switch (name)
            {
                case "value":
                    // Parsing uses the invariant culture, so "0.5" works on any system while "0,5"
                    // or an empty string throws FormatException. Minimum and Maximum are set
                    // independently, with no check that one stays below the other.
                    model.Value = double.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "min":
                    model.Minimum = double.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "max":
                    model.Maximum = double.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "orientation":
                    model.Orientation = JsonModelDataTypeParser.ParseSMOrientation(value);
                    break;
                case "inverted":
                    // overriden from html viewmodels.
                    break;
                // Dropped without being applied, the same as "inverted".
                case "indeterminate":
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region LVRadialProgressBarModel

        /// <summary>
        /// Updates the specified LVRadialProgressBarModel from the html attribute.
        /// </summary>
        /// <param name="model">The radial progress bar model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void LVRadialProgressBarModelUpdateFromHtmlAttribute(this LVRadialProgressBarModel model, string name, string value)
        {
            // "orientation" is not handled for the radial bar, so it passes through VisualModel
            // and can land in Extras.
            switch (name)
            {
                case "value":
                    // Invariant-culture parsing, as in the linear bar. Malformed text throws
                    // FormatException.
                    model.Value = double.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "min":
                    model.Minimum = double.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "max":
                    model.Maximum = double.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case "indeterminate":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region SelectorModel

        /// <summary>
        /// Updates the specified LVSelectorModel from the html attribute.
        /// </summary>
        /// <param name="model">The selector model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void SelectorModelUpdateFromHtmlAttribute(this LVSelectorModel model, string name, string value)
        {
            // Shared by the drop-down, list box, ring, enum and radio button group handlers. Each
            // of these drops its own names first.
            switch (name)
            {
                case "selected-index":
                    // How the text is parsed depends on the model's ValueType; see
                    // UpdateSelectorValue.
                    UpdateSelectorValue(model, value);
                    break;
                case "value":
                    long selInd;
                    // No culture is given, so the current culture applies. Text that does not
                    // parse, such as "1.0" or "", leaves Value unchanged.
                    if (long.TryParse(value, out selInd))
                    {
                        model.Value = selInd;
                    }
                    break;
                case "items":
                case "source":
                case "popup-enabled":
                case "ni-type":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }

        /// <summary>
        /// Parse the string value of the passed in type and convert it to the right type.
        /// </summary>
        /// <param name="model">the model to be parsed</param>
        /// <param name="val">the string value passed in which will be converted in the model's type</param>

        private static void UpdateSelectorValue(LVSelectorModel model, string val)
        {
            // Only a scalar Int32 or a one-dimensional Int32 array value type is handled. Any
            // other ValueType ignores the attribute.
            if (model.ValueType.IsInt32())
            {
                int i = -1;
                // Text that does not parse leaves Value unchanged.
                if (int.TryParse(val, out i))
                {
                    model.Value = i;
                }
                return;
            }
            else if (model.ValueType.IsArrayOfType(t => t.IsInt32(), 1))
            {
                // Expects a JSON array such as "[0,2]", which yields int[] { 0, 2 }, while "[]"
                // yields an empty array. Malformed JSON or a non-array value throws.
                JsonArray jArray = (JsonArray)JsonArray.Parse(val);
                // The query runs only at ToArray, so a non-numeric element throws there, before
                // Value is assigned.
                IEnumerable<int> elements = from v in jArray
                                            select (int)v;
                model.Value = elements.ToArray();
            }
        }
        #endregion

        #region DropDownSelectorModel

        /// <summary>
        /// Updates the specified HtmlDropDownSelectorModel from the html attribute.
        /// </summary>
        /// <param name="model">The drop down selector model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void DropDownSelectorModelUpdateFromHtmlAttribute(this HtmlDropDownSelectorModel model, string name, string value)
        {
            // "selected-indexes" is dropped here, but "selected-index" still reaches the selector
            // handler.
            switch (name)
            {
                case "data-source":
                case "selected-indexes":
                case "drop-down-height":
                case "selection-mode":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.SelectorModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region ListBoxSelectorModel

        /// <summary>
        /// Updates the specified HtmlListBoxSelectorModel from the html attribute.
        /// </summary>
        /// <param name="model">The list box selector model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void ListBoxSelectorModelUpdateFromHtmlAttribute(this HtmlListBoxSelectorModel model, string name, string value)
        {
            switch (name)
            {
                case "selection-mode":
                case "data-source":
                case "selected-indexes":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.SelectorModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region RingSelectorModel
        /// <summary>
        /// Updates the specified HtmlRingSelectorModel from the html attribute.
        /// </summary>
        /// <param name="model">The ring selector model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void RingSelectorModelUpdateFromHtmlAttribute(this HtmlRingSelectorModel model, string name, string value)
        {
            switch (name)
            {
                case "allow-undefined":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.SelectorModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region EnumSelectorModel

        /// <summary>
        /// Updates the specified HtmlEnumSelectorModel from the html attribute.
        /// </summary>
        /// <param name="model">The enum selector model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void EnumSelectorModelUpdateFromHtmlAttribute(this HtmlEnumSelectorModel model, string name, string value)
        {
            // Enum selectors add no names of their own.
            model.SelectorModelUpdateFromHtmlAttribute(name, value);
        }
        #endregion

        #region RadioButtonGroupModel

        /// <summary>
        /// Updates the specified HtmlRadioButtonGroupModel from the html attribute.
        /// </summary>
        /// <param name="model">The radio button group model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void RadioButtonGroupModelUpdateFromHtmlAttribute(this HtmlRadioButtonGroupModel model, string name, string value)
        {
            // Radio button groups drop only "orientation". Everything else goes to the selector
            // handler.
            switch (name)
            {
                case "orientation":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.SelectorModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region OpaqueRefnumModel

        /// <summary>
        /// Updates the specified HtmlOpaqueRefnumModel from the html attribute.
        /// </summary>
        /// <param name="model">The opaque refnum model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void OpaqueRefnumModelUpdateFromHtmlAttribute(this HtmlOpaqueRefnumModel model, string name, string value)
        {
            // Pure pass-through to VisualModel.
            model.VisualModelUpdateFromHtmlAttribute(name, value);
        }

        #endregion

        #region CartesianPlotModel

        /// <summary>
        /// Updates the specified CartesianPlotModel from the html attribute.
        /// </summary>
        /// <param name="model">The cartesian plot model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void CartesianPlotModelUpdateFromHtmlAttribute(this CartesianPlotModel model, string name, string value)
        {
            // Every name is dropped here. The default branch does not call a base handler, so
            // nothing reaches Extras.
            switch (name)
            {
                case "xaxis":
                    // overriden from html viewmodels.
                    // The value is automatically sent by the runtime server.
                    break;
                case "yaxis":
                    // overriden from html viewmodels.
                    // The value is automatically sent by the runtime server.
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region PlotRendererBaseModel

        /// <summary>
        /// Updates the specified PlotRendererModel from the html attribute.
        /// </summary>
        /// <param name="model">The plot renderer model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void PlotRendererModelUpdateFromHtmlAttribute(this PlotRendererModel model, string name, string value)
        {
            // Every name is dropped, listed or not. Neither branch touches the model.
            switch (name)
            {
                case "niControlId":
                case "areaFill":
                case "barFill":
                case "pointColor":
                case "pointSize":
                case "pointShape":
                case "lineWidth":
                case "lineStyle":
                case "lineStroke":
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region IntensityGraphModel

        /// <summary>
        /// Updates the specified IntensityGraphModel from the html attribute.
        /// </summary>
        /// <param name="model">The intensity graph model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void IntensityGraphModelUpdateFromHtmlAttribute(this IntensityGraphModel model, string name, string value)
        {
            // Goes to VisualModel directly.
            switch (name)
            {
                case "plot-area-margin":
                case "value":
                case "ni-type":
                    // overriden from html viewmodels.
                    break;
                default:
                    model.VisualModelUpdateFromHtmlAttribute(name, value);
                    break;
            }
        }
        #endregion

        #region ColorScaleModel

        /// <summary>
        /// Updates the specified ColorScaleModel from the html attribute.
        /// </summary>
        /// <param name="model">The color scale model.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public static void ColorScaleModelUpdateFromHtmlAttribute(this ColorScaleModel model, string name, string value)
        {
            // Goes straight to UIModel and skips the VisualModel list, so names like "width" can
            // land in Extras.
            model.UIModelUpdateFromHtmlAttribute(name, value);
        }
        #endregion

    }

    /// <summary>
    /// Contains measurement extensions for HtmlVisualModels.
    /// </summary>
    public static class HtmlVisualModelMeasurementExtensions
    {
        /// <summary>
        /// Gets the horizontal margin.
        /// </summary>
        /// <param name="visualModel">The VisualModel.</param>
        /// <returns>
        /// The horizontal margin of the <see cref="VisualModel" />.
        /// </returns>
        public static float GetHorizontalMargin(this VisualModel visualModel)
        {
            return visualModel.Margin.Left + visualModel.Margin.Right;
        }

        /// <summary>
        /// Gets the border thickness.
        /// </summary>
        /// <param name="visualModel">The VisualModel.</param>
        /// <returns>
        /// The border thickness of the <see cref="VisualModel" />.
        /// </returns>
        public static float GetHorizontalBorderThickness(this VisualModel visualModel)
        {
            return visualModel.BorderThickness.Left + visualModel.BorderThickness.Right;
        }

        /// <summary>
        /// Gets the horizontal padding.
        /// </summary>
        /// <param name="visualModel">The VisualModel.</param>
        /// <returns>
        /// The horizontal padding of the <see cref="VisualModel" />.
        /// </returns>
        public static float GetHorizontalPadding(this VisualModel visualModel)
        {
            return visualModel.Padding.Left + visualModel.Padding.Right;
        }

        /// <summary>
        /// Gets the available width for children.
        /// </summary>
        /// <param name="visualModel">The VisualModel.</param>
        /// <returns>
        /// The available width for children of the <see cref="VisualModel" />.
        /// </returns>
        public static float GetAvailableWidthForChildren(this VisualModel visualModel)
        {
            // Margin is not subtracted because it lies outside Width. For example, Width 100,
            // border 1+1 and padding 4+4 give 90. There is no clamp, so Width 5 with the same
            // border and padding gives -5.
            return visualModel.Width - visualModel.GetHorizontalBorderThickness() - visualModel.GetHorizontalPadding();
        }

        /// <summary>
        /// Gets the width including margin.
        /// </summary>
        /// <param name="visualModel">The visual model.</param>
        /// <returns>
        /// The width including margin.
        /// </returns>
        public static float GetWidthIncludingMargin(this VisualModel visualModel)
        {
            // For example, Width 100 with margins 8+8 gives 116.
            return visualModel.Width + visualModel.GetHorizontalMargin();
        }

        /// <summary>
        /// Gets the height including margin.
        /// </summary>
        /// <param name="visualModel">The visual model.</param>
        /// <returns>
        /// The height including margin.
        /// </returns>
        public static float GetHeightIncludingMargin(this VisualModel visualModel)
        {
            // Vertical counterpart of GetWidthIncludingMargin. For example, Height 50 with margins
            // 2+3 gives 55.
            return visualModel.Height + visualModel.Margin.Top + visualModel.Margin.Bottom;
        }
    }
}
