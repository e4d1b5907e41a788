using System.Diagnostics.Tracing;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Logging;
using NationalInstruments.Controls;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Frame of a PlaceholderMultiFrameStructure.
    /// </summary>
    public class PlaceholderFrame : SequenceStructureDiagram
    {
        #region private members

        /// <summary>
        /// The dotted name marks this element as a frame of PlaceholderMultiFrameStructure and must
        /// match the name in the factory attribute.
        /// </summary>
        private const string ElementName = "PlaceholderMultiFrameStructure.Frame";

        /// <summary>
        /// This method exists for deserialization only
        /// </summary>
        public PlaceholderFrame()
            : base()
        {
            // A new frame starts at 100 by 50; a parsed frame keeps this size until Initialize
            // applies the stored values.
            Width = 100;
            Height = 50;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Gets the xml element name.
        /// </summary>
        /// <value>The xml element name.</value>
        public override XName XmlElementName { get { return XName.Get(PlaceholderFrame.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>New instance of this type.</returns>
        [XmlParserFactoryMethod(PlaceholderFrame.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public new static PlaceholderFrame Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new PlaceholderFrame();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Parent accessor for type-safety.
        /// Remember that this property is not available in the c'tor or Initialize.
        /// </summary>
        public PlaceholderMultiFrameStructure PlaceholderMultiFrameStructure { get { return Owner as PlaceholderMultiFrameStructure; } }

        #endregion
    }
}
