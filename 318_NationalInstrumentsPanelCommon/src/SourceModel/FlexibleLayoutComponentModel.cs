using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// One cell of a <see cref="FlexibleLayoutContainerModel"/>: it holds one control (and the control's followers,
    /// such as its label).
    /// </summary>
    public class FlexibleLayoutComponentModel : FlexibleLayoutModel, IHtmlGeneratorProvider
    {
        private const string ModelName = "FlexibleLayoutComponent";

        /// <summary>The default (uniform) margin of a component.</summary>
        public const int DefaultMargin = 4;

        static FlexibleLayoutComponentModel()
        {
            MarginSymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(new SMThickness(DefaultMargin)), typeof(FlexibleLayoutComponentModel));
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelName, PanelCommonNamespace.NamespaceName);

        /// <summary>Creates a component for the FlexibleLayoutComponent element.</summary>
        [XmlParserFactoryMethod(ModelName, PanelCommonNamespace.NamespaceName)]
        public static FlexibleLayoutComponentModel Create(IElementCreateInfo info)
        {
            var component = new FlexibleLayoutComponentModel();
            component.Initialize(info);
            return component;
        }

        /// <summary>Writes the component as ni-flexible-layout-component.</summary>
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new FlexibleLayoutComponentHtmlGenerator();

        private sealed class FlexibleLayoutComponentHtmlGenerator : FlexibleLayoutHtmlGenerator
        {
            public override string JsonModelKind => "niFlexibleLayoutComponent";

            public override string HtmlElementName => "ni-flexible-layout-component";
        }
    }
}
