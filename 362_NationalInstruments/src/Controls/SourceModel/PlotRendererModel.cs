using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using PointShape = NationalInstruments.Controls.PointShape;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Represents a source model for a PlotRenderer instance
    /// </summary>
    public class PlotRendererModel : UIModel, IHtmlGenerable, IXamlGenerable
    {
        /// <summary>
        /// The PropertySymbol identifier for the PlotRenderer.PointFill property.
        /// </summary>
        public static readonly PropertySymbol PointFillSymbol = ExposePropertySymbol<PlotRendererModel>(PointFillName, null, SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// The PropertySymbol identifier for the PlotRenderer.PointShape property.
        /// </summary>
        public static readonly PropertySymbol PointShapeSymbol = ExposePropertySymbol<PlotRendererModel>(PointShapeName, PointShape.Ellipse, EnumObjectPropertySerializer.StaticInstance);
        
        /// <summary>
        /// The PropertySymbol identifier for the PlotRenderer.PointSize property.
        /// </summary>
        public static readonly PropertySymbol PointSizeSymbol = ExposePropertySymbol<PlotRendererModel>(PointSizeName, new SMSize(5, 5));

        /// <summary>
        /// The PropertySymbol identifier for the PlotRenderer.LineStroke property.
        /// </summary>
        public static readonly PropertySymbol LineStrokeSymbol = ExposePropertySymbol<PlotRendererModel>(LineStrokeName, null, SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// The PropertySymbol identifier for the PlotRenderer.LineStyle property.
        /// </summary>
        public static readonly PropertySymbol LineStyleSymbol = ExposePropertySymbol<PlotRendererModel>(LineStyleName, default(LineStyle));
        
        /// <summary>
        /// The PropertySymbol identifier for the PlotRenderer.LineThickness property.
        /// </summary>
        public static readonly PropertySymbol LineThicknessSymbol = ExposePropertySymbol<PlotRendererModel>(LineThicknessName, 1.0);

        /// <summary>
        /// The PropertySymbol identifier for the PlotRenderer.AreaFill property.
        /// </summary>
        public static readonly PropertySymbol AreaFillSymbol = ExposePropertySymbol<PlotRendererModel>(AreaFillName, null, SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// The PropertySymbol identifier for the PlotRenderer.AreaBaseline property.
        /// </summary>
        public static readonly PropertySymbol AreaBaselineSymbol = ExposePropertySymbol<PlotRendererModel>(AreaBaselineName, FillBaseline.NegativeInfinity, EnumObjectPropertySerializer.StaticInstance);

        /// <summary>
        /// The PropertySymbol identifier for the PlotRenderer.BarFill property.
        /// </summary>
        public static readonly PropertySymbol BarFillSymbol = ExposePropertySymbol<PlotRendererModel>(BarFillName, null, SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// The PropertySymbol identifier for the PlotRenderer.BarWidth property.
        /// </summary>
        public static readonly PropertySymbol BarWidthSymbol = ExposePropertySymbol<PlotRendererModel>(BarWidthName, 0.75);

        /// <summary>
        /// The PropertySymbol identifier for the PlotRenderer.BarBaseline property.
        /// </summary>
        public static readonly PropertySymbol BarBaselineSymbol = ExposePropertySymbol<PlotRendererModel>(BarBaselineName, FillBaseline.NegativeInfinity, EnumObjectPropertySerializer.StaticInstance);

        /// <summary>
        /// The XML element name for PlotRendererModel
        /// </summary>
        public const string PlotRendererName = "PlotRenderer";

        /// <summary>
        /// The Name of the PlotRenderer.PointFill property.  Used for persistence.
        /// </summary>
        public const string PointFillName = "PointFill";

        /// <summary>
        /// The Name of the PlotRenderer.PointShape property.  Used for persistence.
        /// </summary>
        public const string PointShapeName = "PointShape";
        
        /// <summary>
        /// The Name of the PlotRenderer.PointSize property.  Used for persistence.
        /// </summary>
        public const string PointSizeName = "PointSize";

        /// <summary>
        /// The Name of the PlotRenderer.LineStroke property.  Used for persistence.
        /// </summary>
        public const string LineStrokeName = "LineStroke";
        
        /// <summary>
        /// The Name of the PlotRenderer.LineStyle property.  Used for persistence.
        /// </summary>
        public const string LineStyleName = "LineStyle";
        
        /// <summary>
        /// The Name of the PlotRenderer.LineThickness property.  Used for persistence.
        /// </summary>
        public const string LineThicknessName = "LineThickness";
        
        /// <summary>
        /// The Name of the PlotRenderer.AreaFill property.  Used for persistence.
        /// </summary>
        public const string AreaFillName = "AreaFill";
        
        /// <summary>
        /// The Name of the PlotRenderer.AreaBaseline property.  Used for persistence.
        /// </summary>
        public const string AreaBaselineName = "AreaBaseline";
        
        /// <summary>
        /// The Name of the PlotRenderer.BarFill property.  Used for persistence.
        /// </summary>
        public const string BarFillName = "BarFill";
        
        /// <summary>
        /// The Name of the PlotRenderer.BarWidth property.  Used for persistence.
        /// </summary>
        public const string BarWidthName = "BarWidth";
        
        /// <summary>
        /// The Name of the PlotRenderer.BarBaseline property.  Used for persistence.
        /// </summary>
        public const string BarBaselineName = "BarBaseline";
        
        /// <inheritdoc/>
        HtmlGenerationHelper2 IHtmlGenerable.HtmlGenerationHelper => new PlotRendererHtmlGenerator();

        /// <summary>
        /// Gets or sets the Fill applied by Point Plot Contents
        /// </summary>
        public SMBrush PointFill
        {
            get => ImmediateValueOrDefault<SMBrush>(PointFillSymbol);
            set => SetOrReplaceImmediateValue(PointFillSymbol, value);
        }

        /// <summary>
        /// Gets or sets the shape drawn at each point
        /// </summary>
        public PointShape PointShape
        {
            get => ImmediateValueOrDefault<PointShape>(PointShapeSymbol);
            set => SetOrReplaceImmediateValue(PointShapeSymbol, value);
        }

        /// <summary>
        /// Gets or sets the size of the point marker
        /// </summary>
        public SMSize PointSize
        {
            get => ImmediateValueOrDefault<SMSize>(PointSizeSymbol);
            set => SetOrReplaceImmediateValue(PointSizeSymbol, value);
        }

        /// <summary>
        /// Gets or sets the Stroke used to draw the Line Plot graph content.
        /// </summary>
        public SMBrush LineStroke
        {
            get => ImmediateValueOrDefault<SMBrush>(LineStrokeSymbol);
            set => SetOrReplaceImmediateValue(LineStrokeSymbol, value);
        }

        /// <summary>
        /// Gets or sets the LineStyle applied by Line Plot Contents
        /// </summary>
        public LineStyle LineStyle
        {
            get => ImmediateValueOrDefault<LineStyle>(LineStyleSymbol);
            set => SetOrReplaceImmediateValue(LineStyleSymbol, value);
        }

        /// <summary>
        /// Gets or sets the thickness of the line
        /// </summary>
        public double LineThickness
        {
            get => ImmediateValueOrDefault<double>(LineThicknessSymbol);
            set => SetOrReplaceImmediateValue(LineThicknessSymbol, value);
        }

        /// <summary>
        /// Gets or sets the fill used for the area
        /// </summary>
        public SMBrush AreaFill
        {
            get => ImmediateValueOrDefault<SMBrush>(AreaFillSymbol);
            set => SetOrReplaceImmediateValue(AreaFillSymbol, value);
        }

        /// <summary>
        /// Gets or sets the position of the Y(Value) Axis relative to the area
        /// </summary>
        public FillBaseline AreaBaseline
        {
            get => ImmediateValueOrDefault<FillBaseline>(AreaBaselineSymbol);
            set => SetOrReplaceImmediateValue(AreaBaselineSymbol, value);
        }

        /// <summary>
        /// Gets or sets the fill of the Bar Plot Contents; there is
        /// no need to specify a stroke value, the bar stroke uses
        /// the same brush as the fill.
        /// </summary>
        public SMBrush BarFill
        {
            get => ImmediateValueOrDefault<SMBrush>(BarFillSymbol);
            set => SetOrReplaceImmediateValue(BarFillSymbol, value);
        }

        /// <summary>
        /// Gets or sets the BarWidth applied by the Bar Plot Contents
        /// </summary>
        public double BarWidth
        {
            get => ImmediateValueOrDefault<double>(BarWidthSymbol);
            set => SetOrReplaceImmediateValue(BarWidthSymbol, value);
        }

        /// <summary>
        /// Gets or sets the Position of the Y(Value) Axis relative to the bar
        /// </summary>
        public FillBaseline BarBaseline
        {
            get => ImmediateValueOrDefault<FillBaseline>(BarBaselineSymbol);
            set => SetOrReplaceImmediateValue(BarBaselineSymbol, value);
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Maps each persisted property name to its value type. Names outside this model defer
            // to the base class.
            switch (identifier.Name)
            {
                case PointFillName:
                    return typeof(SMBrush);
                case PointShapeName:
                    return typeof(PointShape);
                case PointSizeName:
                    return typeof(SMSize);
                case LineStrokeName:
                    return typeof(SMBrush);
                case LineStyleName:
                    return typeof(LineStyle);
                case LineThicknessName:
                    return typeof(double);
                case AreaFillName:
                    return typeof(SMBrush);
                case AreaBaselineName:
                    return typeof(FillBaseline);
                case BarFillName:
                    return typeof(SMBrush);
                case BarWidthName:
                    return typeof(double);
                case BarBaselineName:
                    return typeof(FillBaseline);
            }
            return base.GetPropertyType(identifier);
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(PlotRendererName, "http://www.ni.com/Controls.LabVIEW.Design");

        /// <summary>
        ///  Attribute based entry point for creating a @XmlHelpers.PlotRenderer element
        ///  from an XML stream.
        /// </summary>
        /// <param name="info"><see cref="IElementCreateInfo"/> for the plot renderer element.</param>
        /// <returns>A new @SourceModel.PlotRendererModel object.</returns>
        [XmlParserFactoryMethod(PlotRendererName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static PlotRendererModel Create(IElementCreateInfo info)
        {
            var instance = new PlotRendererModel();
            // Init reads the element's stored properties into the new instance.
            instance.Init(info);
            return instance;
        }
        
        /// <summary>
        /// Returns the number of renderers that are actually used.
        /// </summary>
        public int GetRendererCount()
        {
            return PlotRendererModel.GetRendererCount(GetUsedRenderers());
        }

        private static int GetRendererCount(Renderers usedRenderers)
        {
            // Counts every enum value whose flag is set in usedRenderers. GetUsedRenderers only
            // sets single-renderer flags, so the result is the number of non-null brushes.
            return EnumUtility.GetValues<Renderers>().Count(r => usedRenderers.HasFlag(r));
        }

        /// <summary>
        /// Returns the renderers that are actually used in a single enum value
        /// </summary>
        public Renderers GetUsedRenderers()
        {
            // Only the brushes decide which renderers are used. Shape, size, style, width and
            // baseline values have no effect while their brush is null. No brushes gives an empty
            // value, 0.
            return 
            (PointFill == null ? 0 : Renderers.Point) | 
            (LineStroke == null ? 0 : Renderers.Line) | 
            (AreaFill == null ? 0 : Renderers.Area) | 
            (BarFill == null ? 0 : Renderers.Bar);
        }

        /// <summary>
        /// Gets the Line, Point, Bar or Area brush, in this order.
        /// </summary>
        public SMBrush GetRendererBrush()
        {
            // The order is fixed: a line stroke wins over every fill. The result is null only when
            // no renderer is used.
            return LineStroke ?? PointFill ?? BarFill ?? AreaFill;
        }
    
        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // Reuses the base searchable service when there is one, otherwise a default one is
                // made. Either way it is marked not searchable, so plot renderers do not appear in
                // search results.
                var service = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                service.Searchable = false;
                return new QueryResult<T>(service as T);
            }
            return base.QueryService<T>();
        }

        #region Render comparison
        
        /// <summary>
        /// Builds a value-equality key from only the settings that affect drawing. Tuple equality
        /// is structural, so two models with the same brushes and settings give equal keys. Brushes
        /// are compared by their invariant-culture string form rather than by instance.
        /// </summary>
        internal object GetKeyForCompare()
        {
            // Remove all irrelevant properties
            return Tuple.Create(
                Tuple.Create(Convert.ToString(AreaFill, CultureInfo.InvariantCulture), AreaBaseline),
                Tuple.Create(Convert.ToString(BarFill, CultureInfo.InvariantCulture), BarBaseline, BarWidth),
                Tuple.Create(Convert.ToString(LineStroke, CultureInfo.InvariantCulture), LineStyle, LineThickness),
                Tuple.Create(Convert.ToString(PointFill, CultureInfo.InvariantCulture), PointShape, PointSize));
        }

        #endregion
        
        #region XAML Generation

        /// <inheritdoc />
        public virtual XamlGenerationHelper XamlGenerationHelper => new PlotRendererXamlHelper(GetUsedRenderers());
        
        /// <summary>
        /// Creates a renderer collection that represents the state of the UI Model. 
        /// </summary>
        public Collection<PlotRenderer> GetRenderers()
        {
            // Only renderers with a non-null brush are created, so a model with no brushes returns
            // an empty collection. Area, bar, line and point renderers are added in that order.
            var renderers = new Collection<PlotRenderer>();

            if (AreaFill != null)
            {
                renderers.Add(new AreaPlotRenderer
                {
                    Fill = AreaFill.AsBrush,
                    FillBaseline = AreaBaseline
                });
            }
            if (BarFill != null)
            {
                // The bar outline uses the same brush as the fill, so the model stores no separate
                // bar stroke.
                renderers.Add(new BarPlotRenderer
                {
                    Stroke = BarFill.AsBrush,
                    Fill = BarFill.AsBrush,
                    BarWidth = BarWidth,
                    FillBaseline = BarBaseline
                });
            }
            if (LineStroke != null)
            {
                // The model stores a LineStyle, but the renderer needs a dash array, so the style
                // is translated here.
                var dashArray = LineStyleValueTranslator.GetDoubleCollection(LineStyle);

                renderers.Add(new LinePlotRenderer
                {
                    Stroke = LineStroke.AsBrush,
                    StrokeThickness = LineThickness,
                    StrokeDashArray = dashArray
                });
            }
            if (PointFill != null)
            {
                // The point markers are drawn with fill only. The zero thickness and null stroke
                // match the x:Null stroke written to XAML in VisitProperty.
                renderers.Add(new PointPlotRenderer
                {
                    Fill = PointFill.AsBrush,
                    Shape = PointShape,
                    Size = (Size)PointSize,
                    StrokeThickness = 0,
                    Stroke = null
                });
            }
            return renderers;
        }

        /// <summary>
        /// Updates this model from the settings of the given renderer
        /// </summary>
        public void UpdateFromRenderer(PlotRenderer renderer)
        {
            UpdateFromRenderer(renderer, false);
        }

        /// <summary>
        /// A renderer's kind is known from which brush is non-null (see GetUsedRenderers). So
        /// setting a brush here is what marks that kind as used, and clearing a brush marks it as
        /// unused.
        /// </summary>
        private void UpdateFromRenderer(PlotRenderer renderer, bool partOfGroup)
        {
            if (renderer is LinePlotRenderer line)
            {
                LineStroke = SMBrush.FromBrush(line.Stroke);
                LineThickness = line.StrokeThickness;
                LineStyle = LineStyleValueTranslator.GetLineStyleFromStrokeDashArray(line.StrokeDashArray);
                // Only a standalone renderer resets the other three kinds. Inside a group, each
                // nested renderer sets its own kind, and brushes set by earlier members are kept.
                if (!partOfGroup)
                {
                    ClearProperty(PointFillSymbol);
                    ClearProperty(BarFillSymbol);
                    ClearProperty(AreaFillSymbol);
                }
                return;
            }
            if (renderer is PointPlotRenderer point)
            {
                PointFill = SMBrush.FromBrush(point.Fill);
                PointShape = point.Shape;
                PointSize = new SMSize(point.Size.Width, point.Size.Height);
                if (!partOfGroup)
                {
                    ClearProperty(LineStrokeSymbol);
                    ClearProperty(BarFillSymbol);
                    ClearProperty(AreaFillSymbol);  
                }
                return;
            }
            if (renderer is BarPlotRenderer bar)
            {
                BarFill = SMBrush.FromBrush(bar.Fill);
                BarBaseline = bar.FillBaseline;
                BarWidth = bar.BarWidth;
                if (!partOfGroup)
                {
                    ClearProperty(LineStrokeSymbol);
                    ClearProperty(PointFillSymbol);
                    ClearProperty(AreaFillSymbol);
                }
                return;
            }
            if (renderer is AreaPlotRenderer area)
            {
                AreaFill = SMBrush.FromBrush(area.Fill);
                AreaBaseline = area.FillBaseline;
                if (!partOfGroup)
                {
                    ClearProperty(LineStrokeSymbol);
                    ClearProperty(PointFillSymbol);
                    ClearProperty(BarFillSymbol);
                }
                return;
            }
            if (renderer is PlotRendererGroup group)
            {
                foreach (var nestedRenderer in group.PlotRenderers)
                {
                    // The nested renderers are applied with partOfGroup true so they add up
                    // instead of clearing each other. A kind that is not in the group keeps
                    // whatever brush the model already had.
                    UpdateFromRenderer(nestedRenderer, true);
                }
                return;
            }
        }

        /// <summary>
        /// Converts model values to what XAML attributes expect: brushes become WPF brushes and
        /// line styles become dash-array strings. All other values pass through unchanged.
        /// </summary>
        private static object GetXamlValue(object modelValue)
        {
            if (modelValue is SMBrush brush)
            {
                return brush.AsBrush;
            }

            if (modelValue is LineStyle ls)
            {
                return LineStyleValueTranslator.GetXamlStringValue(ls);
            }

            return modelValue;
        }

        #endregion

        #region Html Generation

        /// <summary>
        /// Generates the HTML and JSON representation of a plot renderer model.
        /// </summary>
        protected class PlotRendererHtmlGenerator : UIModelHtmlGenerationHelper
        {
            /// <inheritdoc />
            public override string JsonModelKind => "niCartesianPlotRenderer";

            /// <inheritdoc />
            public override string HtmlElementName => "ni-cartesian-plot-renderer";

            /// <inheritdoc />
            public override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                // ControlModel is cast directly, so this generator must only be used with
                // PlotRendererModel instances.
                var plot = (PlotRendererModel)context.ControlModel;
                switch (propertyName)
                {
                    // Area properties
                    case AreaBaselineName:
                        // Enum values are written in lower case for the web element.
                        return context.GenerateLowerString("area-base-line", propertyExpression.CurrentValue);
                    case AreaFillName:
                        return context.GenerateBrush("area-fill", (SMBrush)propertyExpression.CurrentValue);
                    // Bar properties
                    case BarBaselineName:
                        return context.GenerateLowerString("bar-base-line", propertyExpression.CurrentValue);
                    case BarFillName:
                        return context.GenerateBrush("bar-fill", (SMBrush)propertyExpression.CurrentValue);
                    // Line properties
                    case LineStrokeName:
                        return context.GenerateBrush("line-stroke", (SMBrush)propertyExpression.CurrentValue);
                    case LineStyleName:
                        return context.GenerateLowerString("line-style", propertyExpression.CurrentValue);
                    case LineThicknessName:
                        // Line thickness needs no conversion, so the default value generation is
                        // used under the web attribute name.
                        return context.AutoGenerateValue("line-width");
                    // Point properties
                    case PointFillName:
                        return context.GenerateBrush("point-color", (SMBrush)propertyExpression.CurrentValue);
                    case PointShapeName:
                        return context.GenerateLowerString("point-shape", propertyExpression.CurrentValue);
                    case PointSizeName:
                        //The point size is a size, but uses what the renderer considers as point size.
                        context.AttributeName = "point-size";
                        // Reads PointSize from the model rather than from the expression, because
                        // the attribute is a derived single number, not the stored SMSize.
                        context.AttributeValue = SerializeSizeHypotenuse(plot.PointSize);
                        return true;
                    default:
                        return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
                }
            }

            /// <inheritdoc />
            public override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                // Same property mapping as the HTML generator, using camel-case JSON names in
                // place of hyphenated attribute names.
                var plot = (PlotRendererModel)context.ControlModel;
                switch (propertyName)
                {
                    case AreaBaselineName:
                        return context.GenerateLowerString("areaBaseLine", propertyExpression.CurrentValue);
                    case AreaFillName:
                        return context.GenerateBrush("areaFill", (SMBrush)propertyExpression.CurrentValue);
                    case BarBaselineName:
                        return context.GenerateLowerString("barBaseLine", propertyExpression.CurrentValue);
                    case BarFillName:
                        return context.GenerateBrush("barFill", (SMBrush)propertyExpression.CurrentValue);
                    case LineStrokeName:
                        return context.GenerateBrush("lineStroke", (SMBrush)propertyExpression.CurrentValue);
                    case LineStyleName:
                        return context.GenerateLowerString("lineStyle", propertyExpression.CurrentValue);
                    case LineThicknessName:
                        return context.AutoGenerateValue("lineWidth");
                    // Point properties
                    case PointFillName:
                        return context.GenerateBrush("pointColor", (SMBrush)propertyExpression.CurrentValue);
                    case PointShapeName:
                        return context.GenerateLowerString("pointShape", propertyExpression.CurrentValue);
                    case PointSizeName:
                        context.AttributeName = "pointSize";
                        // Uses the same hypotenuse conversion as the HTML attribute so both
                        // outputs agree.
                        context.AttributeValue = SerializeSizeHypotenuse(plot.PointSize);
                        return true;
                    default:
                        return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
                }
            }
            
            //The size we send to JS is the hypotenuse, since that is used for the point size.
            private static System.Json.JsonValue SerializeSizeHypotenuse(SMSize size)
            {
                // The web renderer takes a single point size, so the width and height are
                // collapsed into their diagonal. The default 5 x 5 gives sqrt(50) ≈ 7.07.
                return JsonDataTypeSerializer.SerializeDouble(Math.Sqrt(size.Width * size.Width + size.Height * size.Height));
            }
        }
        #endregion

        #region PlotRendererXamlHelper class
        private class PlotRendererXamlHelper : PanelControlXamlGenerationHelper
        {
            private readonly Renderers _usedRenderers;
            private readonly int _usedRendererCount;
            /// <summary>
            /// One child XAML element per renderer flag. It is only filled in when several
            /// renderers are used.
            /// </summary>
            private readonly Dictionary<Renderers, TypelessXamlElement> _rendererProperties = 
                new Dictionary<Renderers, TypelessXamlElement>();

            #region Construction

            public PlotRendererXamlHelper(Renderers usedRenderers)
            {
                _usedRenderers = usedRenderers;
                _usedRendererCount = GetRendererCount(usedRenderers);
                // Exactly one used renderer is emitted as that renderer type directly. Zero or
                // several used renderers give a PlotRendererGroup, whose children are then created
                // per flag by GetElement.
                ControlType = _usedRendererCount == 1 ? GetRendererType(_usedRenderers) : typeof(PlotRendererGroup);
            }

            #endregion
        
            #region XamlGenerationHelper Overrides

            public override bool HasSkins => false;

            /// <summary>
            /// Gets the control type
            /// </summary>
            public override Type ControlType { get; }

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case PointFillName:
                        return new NameWithNamespace("Fill", string.Empty);
                    case PointShapeName:
                        return new NameWithNamespace("Shape", string.Empty);
                    case PointSizeName:
                        return new NameWithNamespace("Size", string.Empty);
                    case LineStrokeName:
                        return new NameWithNamespace("Stroke", string.Empty);
                    case LineStyleName:
                        // LineStyle is written as the StrokeDashArray attribute. GetXamlValue
                        // converts the style into the matching XAML string.
                        return new NameWithNamespace("StrokeDashArray", string.Empty);
                    case LineThicknessName:
                        return new NameWithNamespace("StrokeThickness", string.Empty);
                    case AreaFillName:
                        return new NameWithNamespace("Fill", string.Empty);
                    case AreaBaselineName:
                        return new NameWithNamespace("FillBaseline", string.Empty);
                    case BarFillName:
                        return new NameWithNamespace("Fill", string.Empty);
                    case BarWidthName:
                        // BarWidth keeps the same attribute name in XAML as in the model.
                        return new NameWithNamespace(BarWidthName, string.Empty);
                    case BarBaselineName:
                        return new NameWithNamespace("FillBaseline", string.Empty);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <inheritdoc />
            public override void VisitProperty(
                UIModel model,
                PropertySymbol propertySymbol,
                PropertyExpression propertyValue,
                TypelessXamlElement uiElement,
                XamlGenerationContext context)
            {
                var modelValue = propertyValue.CurrentValue;
                // Unset properties write no attribute. So a renderer element is only created once
                // a property belonging to it has a value.
                if (modelValue == null)
                {
                    return;
                }

                Renderers renderers;
                switch (propertySymbol.Name)
                {
                    //Point renderer properties
                    case PointFillName:
                    case PointShapeName:
                    case PointSizeName:
                        renderers = Renderers.Point;
                        break;
                    //Line renderer properties
                    case LineStrokeName:
                    case LineStyleName:
                    case LineThicknessName:
                        renderers = Renderers.Line;
                        break;
                    //Area renderer properties
                    case AreaFillName:
                    case AreaBaselineName:
                        renderers = Renderers.Area;
                        break;
                    //Bar renderer properties
                    case BarFillName:
                    case BarWidthName:
                    case BarBaselineName:
                        renderers = Renderers.Bar;
                        break;
                    default:
                        return;
                }

                // Properties of renderers whose brush is null are skipped, even when they hold
                // values. This keeps the XAML in line with the renderer types chosen in the
                // constructor.
                if (_usedRenderers.HasFlag(renderers))
                {
                    var rendererXaml = GetElement(uiElement, renderers);
                    var className = this.AttributeName(model, propertySymbol);
                    var value = GetXamlValue(modelValue);
                    if (value != null)
                        rendererXaml.AttributePropertyValues.Add(className, value);
                    // Point, area and bar fills all map to the attribute name "Fill". That is why
                    // the renderer kind is checked below to pick the extra Stroke attribute.
                    if ((className.Name == "Fill"))
                    {
                        //Special handling for bars. Bar renderer has both fill and stroke.
                        switch (renderers)
                        {
                            case (Renderers.Bar):
                                // Bar XAML mirrors GetRenderers, where the bar stroke is the fill
                                // brush.
                                rendererXaml.AttributePropertyValues.Add(new NameWithNamespace("Stroke", string.Empty), value);
                                break;
                            case (Renderers.Point):
                                // Writes {x:Null} for the point stroke so markers have no outline,
                                // as in GetRenderers.
                                rendererXaml.AttributePropertyValues.Add(new NameWithNamespace("Stroke", string.Empty), new MarkupExtension
                                {
                                    Name = new NameWithNamespace("Null", "http://schemas.microsoft.com/winfx/2006/xaml")
                                });
                                break;
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the XAML element that holds a renderer's attributes. With one used renderer,
            /// that is the root element itself. Otherwise a child element is created once per flag
            /// and reused for every later property of that renderer.
            /// </summary>
            private TypelessXamlElement GetElement(TypelessXamlElement xaml, Renderers flag)
            {
                if (_usedRendererCount == 1)
                {
                    return xaml;
                }
                if (!_rendererProperties.TryGetValue(flag, out TypelessXamlElement element))
                {
                    element = CreateTypelessElementForType(GetRendererType(flag));
                    // The keys are read before the new flag is added, so the binary search cannot
                    // find it. The complement of its negative result is the insertion point among
                    // the existing flags. For example, if the keys are {1, 8} and the flag is 4,
                    // BinarySearch returns ~1, so the new child goes at index 1.
                    var rendererPropertyFlags = _rendererProperties.Keys.ToArray();

                    Array.Sort(rendererPropertyFlags);
                    var index = ~Array.BinarySearch(rendererPropertyFlags, flag);
                    // Children are kept in ascending flag order, whatever order the properties are
                    // visited in. The index counts only the renderer children this helper created.
                    xaml.ContentObjects.Insert(index, element);
                    _rendererProperties.Add(flag, element);
                }
                return element;
            }
            #endregion
            
            /// <summary>
            /// Maps a single renderer flag to its renderer type. Combined or unknown flags return
            /// null.
            /// </summary>
            private static Type GetRendererType(Renderers rendererFlag)
            {
                switch (rendererFlag)
                {
                    case Renderers.Area:
                        return typeof(AreaPlotRenderer);
                    case Renderers.Bar:
                        return typeof(BarPlotRenderer);
                    case Renderers.Bar | Renderers.Area:
                        //If both bar and area used, we need to set them in a group.
                        //The group is stored out of band from this enum, so it won't be present here.
                        //As a result we should never see this case.
                        Debug.Fail("Group slot should be empty and this should never be reached.");
                        break;
                    case Renderers.Line:
                        return typeof(LinePlotRenderer);
                    case Renderers.Point:
                        return typeof(PointPlotRenderer);
                }
                return null;
            }
        }
    }

    #endregion
}
