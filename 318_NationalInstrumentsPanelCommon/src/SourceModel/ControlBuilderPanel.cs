using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Represents an models based on ControlPanelModel as used by the ControlBuilder.
    /// </summary>
    sealed class ControlBuilderPanel : ControlPanelModel
    {
        /// <summary>
        /// Must match the parser factory attribute and XmlElementName so persisted panels load back
        /// as this type.
        /// </summary>
        private const string ElementName = @"ControlBuilderPanel";

        /// <summary>
        /// Private so instances come only from Create, which initializes them.
        /// </summary>
        private ControlBuilderPanel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PanelCommonNamespace.NamespaceName);

        /// <summary>
        /// Create method used by <see cref="XmlParserFactoryMethodAttribute"/>.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// The element creation information used to create the <see cref="ControlBuilderPanel"/> object using
        /// <see cref="Element.Initialize"/>.
        /// </param>
        /// <returns>An initialized and immutable <see cref="ControlBuilderPanel"/>.</returns>
        [XmlParserFactoryMethod(ElementName, PanelCommonNamespace.NamespaceName)]
        public static ControlPanelModel Create(IElementCreateInfo elementCreateInfo)
        {
            // Initialize must run before the model is used; it applies the creation info.
            var model = new ControlBuilderPanel();
            model.Initialize(elementCreateInfo);

            return model;
        }
    }
}
