/*
 * Defines the placeholder that stands for the root control on a type definition panel, parsed from
 * XML under the common namespace. When it is created it is set to get no panel label. It draws
 * with a nine-grid vector image loaded from the framework's placeholder resource. Its replacement
 * merge script is built from the type definition behind its originating envoy.
 */
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Placeholder control that represents the root control on the type definition panel.
    /// </summary>
    public class TypeDefinitionPlaceholderControl : DragDropPlaceholderVisualModel
    {
        private const string ElementName = "TypeDefinitionPlaceholderControl";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, XmlNamespaces.MocCommon);
            }
        }

        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static TypeDefinitionPlaceholderControl Create(IElementCreateInfo elementCreateInfo)
        {
            var control = new TypeDefinitionPlaceholderControl();
            control.Init(elementCreateInfo);
            // The label flag is set after Init, on the already initialised control, so every
            // placeholder made by this factory is marked to get no panel label.
            PanelLabel.SetShouldGetLabel(control, false);
            return control;
        }

        /// <inheritdoc/>
        public override RenderDataCollection RenderData => new RenderDataCollection(
            new NineGridData
            {
                VectorSource = NineGridParsing.LoadVectorImage(typeof(PlatformFrameworkResourceKey), "Image;Resources/Panel/PlaceholderControl.xml")
            }
        );

        public override string GetReplacementMergeScript()
        {
            // The as cast hands the helper null when the envoy's reference definition is not a
            // TypeDefinition. The clipboard format is passed through with it.
            return TypeDefinitionMergeHelpers.GetReplacementMergeScript(OriginatingEnvoy.ReferenceDefinition as TypeDefinition, ClipboardDataFormat);
        }
    }
}
