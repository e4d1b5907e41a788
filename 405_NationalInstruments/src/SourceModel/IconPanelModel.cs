using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new (no part of this generation declares it; part 206's composition cache lists its parser factory,
    // "IconPanel" of the PlatformFramework namespace): the panel of an icon, which 295 creates and 259 and 390 read as a
    // palette item's icon.

    /// <summary>
    /// The panel of an <see cref="Icon"/>: its template layers (<see cref="IconTemplateModel"/>) and the shapes drawn
    /// on them, at absolute positions.
    /// </summary>
    public class IconPanelModel : ModelIcon
    {
        /// <summary>The XML name of an icon panel.</summary>
        public new const string ElementName = "IconPanel";

        /// <summary>Initializes a new instance; use <see cref="Create"/>.</summary>
        protected IconPanelModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>Gets the first template layer of the panel, or null.</summary>
        public IconTemplateModel IconTemplate => Components.OfType<IconTemplateModel>().FirstOrDefault();

        /// <summary>
        /// Creates an icon panel: a new one has the default icon size and one blank template layer of that size.
        /// </summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The panel.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static new IconPanelModel Create(IElementCreateInfo info)
        {
            var panel = new IconPanelModel();
            panel.Initialize(info);
            if (!info.ForParse)
            {
                panel.Width = Icon.DefaultWidth;
                panel.Height = Icon.DefaultHeight;
                var template = IconTemplateModel.Create(info);
                template.TemplateName = IconTemplateModel.BlankTemplateName;
                template.Width = Icon.DefaultWidth;
                template.Height = Icon.DefaultHeight;
                panel.AddChild(template);
            }
            return panel;
        }
    }
}
