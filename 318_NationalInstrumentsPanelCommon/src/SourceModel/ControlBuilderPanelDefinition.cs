using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    sealed class ControlBuilderPanelDefinition : PanelDefinition
    {
        private const string ElementName = @"ControlBuilderPanelDefinition";
        /// <summary>
        /// Passed as the binding keyword's name, so it must remain equal to the type's full name if
        /// the class moves.
        /// </summary>
        private const string MyFullName = "NationalInstruments.PanelCommon.SourceModel.ControlBuilderPanelDefinition";
        /// <summary>
        /// This panel has no palette file.
        /// </summary>
        private const string MyPaletteFileName = null;

        /// <summary>
        /// Private so definitions are created only through Create.
        /// </summary>
        private ControlBuilderPanelDefinition()
        {
        }

        public override XName XmlElementName => XName.Get(ElementName, PanelCommonNamespace.NamespaceName);

        /// <summary>
        /// A keyword that represents the data type for this panel.
        /// </summary>
        public override BindingKeyword ModelDefinitionType { get; } = new BindingKeyword(MyFullName, MyPaletteFileName);

        /// <summary>
        /// Creates the panel definition for the current context.
        /// </summary>
        /// <param name="elementCreateInfo">The information used to create a new element.</param>
        /// <returns>The resulting panel definition.</returns>
        [XmlParserFactoryMethod(ElementName, PanelCommonNamespace.NamespaceName)]
        public static ControlBuilderPanelDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            var definition = new ControlBuilderPanelDefinition();
            definition.Initialize(elementCreateInfo);

            return definition;
        }

        /// <summary>
        /// Create a control panel based from the element creation information.
        /// </summary>
        /// <param name="info">The element creation information.</param>
        /// <returns>The newly created element.</returns>
        protected override ControlPanelModel CreateControlPanel(IElementCreateInfo info)
        {
            // The definition always produces the builder's own panel type.
            return ControlBuilderPanel.Create(info);
        }
    }
}
