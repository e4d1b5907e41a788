using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new (no part of this generation declares it; part 206's composition cache lists its parser factory,
    // "IconTemplate" of the PlatformFramework namespace, and 259's icon mutation writes its TemplateName): a layer of an
    // icon, which 309's type caches stack (the base types' layers under the type's own) and 295 fills.

    /// <summary>
    /// A template layer of an icon's panel: a canvas of shapes, named by its template.
    /// </summary>
    public class IconTemplateModel : CanvasModel
    {
        /// <summary>The XML name of an icon template layer.</summary>
        public new const string ElementName = "IconTemplate";

        /// <summary>The template name of a new icon's empty layer.</summary>
        public const string BlankTemplateName = "Blank";

        /// <summary>The symbol of <see cref="TemplateName"/>.</summary>
        public static readonly PropertySymbol TemplateNameSymbol = ExposePropertySymbol<IconTemplateModel>(nameof(TemplateName), string.Empty);

        /// <summary>Initializes a new instance; use <see cref="Create"/>.</summary>
        protected IconTemplateModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>Gets or sets the name of the layer's template (the name of the layer).</summary>
        public string TemplateName
        {
            get => ImmediateValueOrDefault<string>(TemplateNameSymbol);
            set => SetOrReplaceImmediateValue(TemplateNameSymbol, value);
        }

        /// <summary>Creates a template layer.</summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The layer.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static new IconTemplateModel Create(IElementCreateInfo info)
        {
            var template = new IconTemplateModel();
            template.Initialize(info);
            return template;
        }
    }
}
