using System.Xml.Linq;
using NationalInstruments.DataManagement;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Frame of a placeholder structure that arranges multiple diagrams in a sequence.
    /// </summary>
    public class PlaceholderFrame : SequenceStructureDiagram
    {
        /// <summary>
        /// The XML element name of the PlaceholderFrame.
        /// </summary>
        private const string ElementName = "PlaceholderMultiFrameStructure.Frame";

        #region Private XMLPersist-Related

        /// <summary>
        /// <see cref="Element.XmlElementName"/>
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, Namespaces.Lv20Vi); }
        }

        /// <summary>
        /// Factory method used by <see cref="XmlParseElementFactory"/>. <see cref="Element.Init(IElementCreateInfo)"/>
        /// </summary>
        [XmlParserFactoryMethod("PlaceholderMultiFrameStructure.Frame", Namespaces.Lv20Vi)]
        public new static PlaceholderFrame Create(IElementCreateInfo elementCreateInfo)
        {
            var frame = new PlaceholderFrame();
            frame.Init(elementCreateInfo);
            return frame;
        }
        #endregion

        /// <summary>
        /// ctor
        /// </summary>
        public PlaceholderFrame() : base()
        {
            // These are the default frame size for a new frame, and parsing may overwrite them
            // with saved bounds.
            Width = 100;
            Height = 50;
        }

        /// <summary>
        /// Parent SequenceStructure
        /// </summary>
        public PlaceholderMultiFrameStructure PlaceholderMultiFrameStructure
        {
            // This returns null rather than throwing when the owner is missing or of another type.
            get { return Owner as PlaceholderMultiFrameStructure; }
        }
    }
}
