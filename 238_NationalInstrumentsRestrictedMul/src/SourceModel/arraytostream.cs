using System.Collections.Generic;
using System.Numerics;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using DfirNode = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Defines the ArrayToStream SourceModel node.
    /// This node takes an array on an input terminal and returns the array one element at a time.
    /// </summary>
    public class ArrayToStream : BaseNode, IDspNodeDfirGenerator, IMultipleRateNode
    {
        #region Private Fields

        /// <summary>
        /// The name of the element in the schema.
        /// </summary>
        private const string ElementName = "ArrayToStream";

        /// <summary>
        /// The name of the input terminal in the schema.
        /// </summary>
        private const string InputTerminalId = "array";

        /// <summary>
        /// The name of the output terminal in the schema.
        /// </summary>
        private const string OutputTerminalId = "stream";

        /// <summary>
        /// The backing solitary input handle.
        /// </summary>
        private readonly NodeTerminal _inputTerminal;

        /// <summary>
        /// The backing solitary output handle.
        /// </summary>
        private ConfigurableTerminal _outputTerminal;
        #endregion PrivateFields

        /// <summary>
        /// The constructor for the ArrayToStream node.
        /// </summary>
        protected ArrayToStream() : base()
        {
            // Setup the internal member variables
            _inputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, InputTerminalId);
            // This field is not readonly because AddParsedComponent can replace this default with
            // the output terminal read by the loader.
            _outputTerminal = new ConfigurableTerminal(Direction.Output, PFTypes.Double, OutputTerminalId);
        }

        /// <summary>
        /// Create a new ArrayToStream.
        /// </summary>
        /// <param name="elementCreateInfo">Used internally for UFW.</param>
        /// <returns>New ArrayToStream instance.</returns>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static ArrayToStream CreateArrayToStream(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so this factory, which also runs Init, is the public
            // way to make instances.
            ArrayToStream newElement = new ArrayToStream();
            newElement.Init(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Gets the XML name for the element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);
            }
        }

        /// <summary>
        /// Creates a dfir node that represents this Source model node.
        /// </summary>
        /// <param name="owningDiagram">The diagram being created.</param>
        public DfirNode CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // Create our DFIR node and initilize its VIA strings
            ArrayToStreamNode node = ArrayToStreamNode.Create(owningDiagram);
            DspDiagramDfirUtilities.InitializeActorAttributes(node, this);

            return node;
        }

        /// <summary>
        /// The child elements of the ArrayToStream.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // Both terminals are always listed, input first.
            get
            {
                // Add the handle for the node's input terminal.
                yield return _inputTerminal;

                // Add the configurable output terminal.
                yield return _outputTerminal;
            }
        }

        /// <summary>
        /// Called by the loader when parsing components.
        /// </summary>
        /// <param name="component">The child element.</param>
        protected override void AddParsedComponent(Element component)
        {
            // The field is passed by reference so that a parsed configurable terminal replaces the
            // default output terminal.
            UpdateConfigurableTerminalReference(component, ref _outputTerminal);
        }

        /// <summary>
        /// Defines a default icon size.
        /// </summary>
        /// <remarks>Delivers the icon for use on a function palette.</remarks>
        protected override float IconViewWidth
        {
            get { return 30f; }
        }

        /// <summary>
        /// Defines a default icon size.
        /// </summary>
        /// <remarks>Delivers the icon for use on a function palette.</remarks>
        protected override float IconViewHeight
        {
            get { return 20f; }
        }

        #region IMultipleRateNode implementation
        /// <summary>
        /// Indicates the number times data is expected on the supplied terminal during a single execution of the layer.
        /// </summary>
        /// <remarks>
        /// This count might be a coerced display count if the layer containing this node has not yet been compiled.
        /// </remarks>
        /// <param name="nodeTerminal">The terminal for which the token count is requested.</param>
        /// <returns>The token count.</returns>
        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // The output stream gives one token per array element. Once the model holds a
            // calculated count for the output terminal, that display count is reported here.
            if (nodeTerminal == _outputTerminal)
            {
                // Without a diagram model, or before a count is calculated, the fallback below
                // applies.
                if (DspDiagramModel != null && DspDiagramModel.HasCalculatedTokenCount(_outputTerminal))
                {
                    return DspDiagramModel.GetDisplayTokenCount(_outputTerminal);
                }
                // An array input gives its one-dimensional fixed size, for example 8 for an
                // 8-element array. A non-array input gives 1.
                return _inputTerminal.DataType.IsArray() ? _inputTerminal.DataType.GetOneDimFixedSize() : 1u;
            }

            // The array input, and any terminal other than the output, takes one array per
            // execution.
            return 1u;
        }
        #endregion
    }
}
