using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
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

        /// <summary>
        /// Copies an element (a control of another panel) into this panel through its merge script, in the open transaction.
        /// </summary>
        /// <param name="host">The composition host the script is written and read with.</param>
        /// <param name="element">The element to copy.</param>
        /// <returns>The elements added.</returns>
        public IList<Element> CopyAndPaste(NationalInstruments.Composition.ICompositionHost host, Element element)
        {
            var builder = new MergeScriptBuilder(host);
            builder.AddElement(new MergeElementInfo(element));
            return new MergeScriptResolver(MergeScript.FromString(builder.CreateResult().Script, host), host).Merge(this).ElementsAdded;
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(UdrPropertyPanel.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
    }
}
