using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ThemeEditor.SourceModel
{
    // Written new (declared in no part; named by the theme editor's document, edit control, project item service, envoy
    // index and 319's composition cache): the definition of a theme file. A theme is the theme set it holds: its name
    // and its theme brushes, the colours a control design's theme gives its controls (ControlColorTable), which the
    // theme brush commands read.

    /// <summary>
    /// The definition of a theme file: the theme set that the theme editor edits.
    /// </summary>
    [ModelDefinitionType(ModelDefinitionTypeString)]
    public class ThemeEditorDefinition : Definition
    {
        /// <summary>The model definition type of theme files (the definition's full type name).</summary>
        public const string ModelDefinitionTypeString = "NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition";

        /// <summary>Name of the XML element of the definition.</summary>
        public const string ElementName = "ThemeEditorDefinition";

        private OwnerComponentCollection _components;

        /// <summary>Initializes a new instance of the <see cref="ThemeEditorDefinition"/> class.</summary>
        protected ThemeEditorDefinition()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, ThemeEditorNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the theme the definition holds; null until one is set or parsed.</summary>
        public ThemeSet Theme => Components.OfType<ThemeSet>().FirstOrDefault();

        /// <summary>
        /// Creates a theme definition; a new one holds the IDE's default theme colours, to be edited.
        /// </summary>
        /// <param name="elementCreateInfo">How the definition is created.</param>
        /// <returns>The definition.</returns>
        [XmlParserFactoryMethod(ElementName, ThemeEditorNamespaceSchema.ParsableNamespaceName)]
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        public static ThemeEditorDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            var definition = new ThemeEditorDefinition();
            definition.Initialize(elementCreateInfo);
            if (elementCreateInfo.CreationReason == ParsableCreationReason.New)
            {
                definition.AddComponent(ControlColorTable.GetDefaultThemeSet());
            }
            return definition;
        }
    }
}
