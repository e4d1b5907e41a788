using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A shape drawn on a panel (a decoration): the brush it is filled with and the brush of its outline. Every
    /// property is set in the current transaction.
    /// </summary>
    public abstract class ShapeModel : VisualModel
    {
        /// <summary>The brush the shape is filled with; none leaves it empty.</summary>
        public static readonly PropertySymbol FillSymbol = ExposePropertySymbol<ShapeModel>(nameof(Fill), null);

        /// <summary>The brush of the shape's outline; none draws no outline.</summary>
        public static readonly PropertySymbol StrokeSymbol = ExposePropertySymbol<ShapeModel>(nameof(Stroke), null);

        /// <summary>The symbol of <see cref="StrokeThickness"/>.</summary>
        public static readonly PropertySymbol StrokeThicknessSymbol = ExposePropertySymbol<ShapeModel>(nameof(StrokeThickness), 1f);

        /// <summary>Gets or sets the width of the outline (the conversion's frame decorations set it).</summary>
        public float StrokeThickness
        {
            get => ImmediateValueOrDefault<float>(StrokeThicknessSymbol);
            set => SetOrReplaceImmediateValue(StrokeThicknessSymbol, value);
        }

        /// <summary>Gets or sets the brush the shape is filled with.</summary>
        public SMBrush Fill
        {
            get => ImmediateValueOrDefault<SMBrush>(FillSymbol);
            set => SetOrReplaceImmediateValue(FillSymbol, value);
        }

        /// <summary>Gets or sets the brush of the shape's outline.</summary>
        public SMBrush Stroke
        {
            get => ImmediateValueOrDefault<SMBrush>(StrokeSymbol);
            set => SetOrReplaceImmediateValue(StrokeSymbol, value);
        }

        /// <summary>
        /// Gets or sets whether the shape is drawn to its end; a shape builder drawing a new shape clears it until the shape
        /// is finished, so that the changes of its bounds while drawn are not taken for moves (341's arrow anchoring rule).
        /// </summary>
        public bool ShapeFinished { get; set; } = true;
    }

    /// <summary>
    /// An ellipse drawn in its bounds.
    /// </summary>
    public class EllipseModel : ShapeModel
    {
        /// <summary>The XML name of an ellipse.</summary>
        public const string ElementName = "Ellipse";

        /// <summary>
        /// Initializes a new instance; use <see cref="Create"/>.
        /// </summary>
        protected EllipseModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>
        /// Creates an ellipse.
        /// </summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The ellipse.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static EllipseModel Create(IElementCreateInfo info)
        {
            var ellipse = new EllipseModel();
            ellipse.Initialize(info);
            return ellipse;
        }
    }

    /// <summary>
    /// A rectangle drawn in its bounds, its corners rounded by two radii (the element the generated composition cache 206
    /// records as parsed from "Rectangle"; 133's conversion makes the rectangles of old panels' decorations with it).
    /// </summary>
    public class RoundedRectModel : ShapeModel
    {
        /// <summary>The XML name of a rectangle.</summary>
        public const string ElementName = "Rectangle";

        /// <summary>The horizontal radius of the corners; 0 for square corners.</summary>
        public static readonly PropertySymbol RadiusXSymbol = ExposePropertySymbol<RoundedRectModel>(nameof(RadiusX), 0f);

        /// <summary>The vertical radius of the corners; 0 for square corners.</summary>
        public static readonly PropertySymbol RadiusYSymbol = ExposePropertySymbol<RoundedRectModel>(nameof(RadiusY), 0f);

        /// <summary>
        /// Initializes a new instance; use <see cref="Create"/>.
        /// </summary>
        protected RoundedRectModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>Gets or sets the horizontal radius of the corners.</summary>
        public float RadiusX
        {
            get => ImmediateValueOrDefault<float>(RadiusXSymbol);
            set => SetOrReplaceImmediateValue(RadiusXSymbol, value);
        }

        /// <summary>Gets or sets the vertical radius of the corners.</summary>
        public float RadiusY
        {
            get => ImmediateValueOrDefault<float>(RadiusYSymbol);
            set => SetOrReplaceImmediateValue(RadiusYSymbol, value);
        }

        /// <summary>
        /// Creates a rectangle.
        /// </summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The rectangle.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static RoundedRectModel Create(IElementCreateInfo info)
        {
            var rectangle = new RoundedRectModel();
            rectangle.Initialize(info);
            return rectangle;
        }
    }

    /// <summary>
    /// An arc drawn in its bounds (the element the generated composition cache 206 records as parsed from "LVArc"; 362's
    /// controls view model provider shows it). No caller names a property of its own.
    /// </summary>
    public class LVArcModel : ShapeModel
    {
        /// <summary>The XML name of an arc.</summary>
        public const string ElementName = "LVArc";

        /// <summary>
        /// Initializes a new instance; use <see cref="Create"/>.
        /// </summary>
        protected LVArcModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>
        /// Creates an arc.
        /// </summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The arc.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static LVArcModel Create(IElementCreateInfo info)
        {
            var arc = new LVArcModel();
            arc.Initialize(info);
            return arc;
        }
    }
}

