using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A row of a flexible layout on the panel: it holds <see cref="FlexibleLayoutWrapperModel"/>s side by side, each
    /// wrapping one <see cref="FlexibleLayoutContainerModel"/>.
    /// </summary>
    public class FlexibleLayoutGroupModel : FlexibleLayoutModel, IHtmlGeneratorProvider
    {
        private const string ModelName = "FlexibleLayoutGroup";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelName, PanelCommonNamespace.NamespaceName);

        /// <summary>Creates a group for the FlexibleLayoutGroup element.</summary>
        [XmlParserFactoryMethod(ModelName, PanelCommonNamespace.NamespaceName)]
        public static FlexibleLayoutGroupModel Create(IElementCreateInfo info)
        {
            var group = new FlexibleLayoutGroupModel();
            group.Initialize(info);
            return group;
        }

        /// <summary>Writes the group as ni-flexible-layout-group.</summary>
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new FlexibleLayoutGroupHtmlGenerator();

        private sealed class FlexibleLayoutGroupHtmlGenerator : FlexibleLayoutHtmlGenerator
        {
            public override string JsonModelKind => "niFlexibleLayoutGroup";

            public override string HtmlElementName => "ni-flexible-layout-group";
        }
    }
}
