using System;
using System.Windows.Controls;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A panel element that places its children at absolute positions: their <see cref="VisualModel.Left"/>,
    /// <see cref="VisualModel.Top"/>, <see cref="VisualModel.Width"/> and <see cref="VisualModel.Height"/>, the
    /// properties whose names rules watch. It is saved as a Canvas element of its own (a tab item's page is one) and
    /// shown as a WPF canvas.
    /// </summary>
    public class CanvasModel : LayoutControlModel
    {
        /// <summary>The name of a child's left position property.</summary>
        public const string LeftPropertyName = "Left";

        /// <summary>The name of a child's top position property.</summary>
        public const string TopPropertyName = "Top";

        /// <summary>The name of a child's width property.</summary>
        public const string WidthPropertyName = VisualModel.WidthPropertyName;

        /// <summary>The name of a child's height property.</summary>
        public const string HeightPropertyName = VisualModel.HeightPropertyName;

        /// <summary>The name a canvas is saved under.</summary>
        public const string ElementName = "Canvas";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>
        /// Creates a canvas.
        /// </summary>
        /// <param name="info">How the canvas is created (new or parsed).</param>
        /// <returns>The canvas.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static CanvasModel Create(IElementCreateInfo info)
        {
            var canvas = new CanvasModel();
            canvas.Initialize(info);
            return canvas;
        }

        /// <summary>
        /// Gets or sets whether the canvas's own position and size are written to its XAML; a canvas that fills its
        /// owner (a tab item's page) leaves them out. Not saved: its owner sets it again when the canvas is read.
        /// </summary>
        public bool WriteBoundsPropertiesInXaml { get; set; } = true;

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper => CanvasXamlGenerationHelper.Singleton;

        private sealed class CanvasXamlGenerationHelper : XamlGenerationHelper
        {
            public static readonly CanvasXamlGenerationHelper Singleton = new CanvasXamlGenerationHelper();

            public override Type ControlType => typeof(Canvas);

            public override bool HasSkins => false;

            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case LeftPropertyName:
                    case TopPropertyName:
                    case WidthPropertyName:
                    case HeightPropertyName:
                        return ((CanvasModel)model).WriteBoundsPropertiesInXaml ? base.AttributeName(model, propertyName) : null;
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }
        }
    }
}
