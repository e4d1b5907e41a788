using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Udr version of control panel model
    /// </summary>
    public class UdrPropertyPanel : ControlPanelModel
    {
        private const string ElementName = "UdrPropertyPanel";

        /// <inheritdoc/>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static UdrPropertyPanel Create(IElementCreateInfo info)
        {
            // XML loading builds the panel through this factory, which the attribute registers
            // under ElementName in the VI namespace.
            UdrPropertyPanel result = new UdrPropertyPanel();
            result.Initialize(info);
            return result;
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(UdrPropertyPanel.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
    }
}
