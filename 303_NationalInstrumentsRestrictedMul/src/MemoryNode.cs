/*
 * Defines a diagram node with a data input, write address and read address inputs, and one data
 * output, backed by an initial memory contents object whose element type follows the data input.
 * Reads per iteration, writes per iteration and execution order are transacted properties, also
 * exposed through property symbols for serialization; together they drive the token count per
 * terminal, the help id, the documentation text and DFIR generation. CreateDfir builds a
 * MemoryDfir from the initialization data and the counts, then sets actor attributes and one block
 * access pattern per terminal according to the execution order. Nodes come from the XML factory
 * Create, which runs the private constructor and then Init; parsing may later swap in the data out
 * terminal and data initialization instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory
{
    /// <summary>
    /// Memory node
    /// </summary>
    public class MemoryNode : BaseNode, IDspNodeDfirGenerator, IDataTypeReflectionNode, IMultipleRateNode
    {
        #region Constructors
        /// <summary>
        /// Builds the four terminals, with data in and data out starting as Int16 and both address
        /// inputs as UInt32, wraps the three settings in transacted properties with their defaults,
        /// and creates a fixed-size Int16 data initialization; the instance is not returned to
        /// callers until Create has run Init on it.
        /// </summary>
        private MemoryNode()
        {
            _dataInTerminal = new NodeTerminal(Direction.Input, PFTypes.Int16, DataInTerminalId);
            _writeAddressTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt32, WriteAddressTerminalId);
            _readAddressTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt32, ReadAddressTerminalId);
            // Data out is a ConfigurableTerminal, unlike the inputs, and is the one terminal
            // AddParsedComponent can replace with a parsed instance when a saved node loads.
            _dataOutTerminal = new ConfigurableTerminal(Direction.Output, PFTypes.Int16, DataOutTerminalId);
            _readsPerIteration = new TransactedProperty<uint>(this, ReadsPerIterationPropertyName, DefaultReadsPerIteration);
            _writesPerIteration = new TransactedProperty<uint>(this, WritesPerIterationPropertyName, DefaultWritesPerIteration);
            _executionOrder = new TransactedProperty<ExecutionOrder>(this, ExecutionOrderPropertyName, DefaultExecutionOrder);
            // The data initialization starts with the same Int16 type as the data in terminal;
            // TerminalDataTypesReflected later replaces it with whatever type the input takes on.
            _dataInitialization = new DataInitialization
            {
                FixedSize = true,
                DataType = PFTypes.Int16,
                MaxSizeInBytes = 9011200
            };
        }

        /// <summary>
        /// Create the IDM source object from given arguments
        /// </summary>
        /// <param name="elementCreateInfo">Create info for the node</param>
        /// <returns>Created IDM node</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DspDiagram.Nodes.Memory")]
        public static Element Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsing entry point for saved Memory elements; Init must follow the constructor
            // before the node is handed back.
            var constantNode = new MemoryNode();
            constantNode.Init(elementCreateInfo);
            return constantNode;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Gets XML element name
        /// </summary>
        public override XName XmlElementName
        {
            // Uses the same element name and namespace as the factory attribute on Create, so a
            // node written under this name is parsed back through Create.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DspDiagram.Nodes.Memory"); }
        }

        #region IDfirGenerator
        /// <summary>
        /// Create corresponding DFIR node
        /// </summary>
        public NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // Create the DFIR.
            var dataInitialization = DataInitialization.FormattedData;
            // The counts are read once into locals, so every pattern below is computed from
            // exactly the values passed to MemoryDfir.Create.
            var numberOfElements = DataInitialization.NumberOfElements;
            var writes = WritesPerIteration;
            var reads = ReadsPerIteration;

            MemoryDfir memoryDfir = MemoryDfir.Create(
                owningDiagram, dataInitialization,
                numberOfElements,
                writes,
                reads,
                ExecutionOrder);

            // inTerm and outTerm are the counts handed to InitializeActorAttributes, output first;
            // in every branch below the three arguments of each block access pattern add up to
            // outTerm, e.g. WriteBeforeRead with 2 writes and 3 reads gives outTerm 6 and patterns
            // (0,2,4), (3,3,0) and (2,3,1).
            var inTerm = 0u;
            uint outTerm;
            IAccessPatternAttributeValue inDataAccessPattern;
            IAccessPatternAttributeValue outDataAccessPattern;
            IAccessPatternAttributeValue readAddressAccessPattern;
            switch (ExecutionOrder)
            {
                case ExecutionOrder.ReadBeforeWrite:
                    // One write and one read is handled on its own: inTerm 1, outTerm 2, and the
                    // read address reuses the data in pattern instead of building one.
                    if (writes == 1u && reads == 1u)
                    {
                        inTerm = 1u;
                        outTerm = 2u;
                        inDataAccessPattern = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern(0, 1, 1));
                        outDataAccessPattern = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern(1, 1, 0));
                        //write and read both use the two associated static access patterns, since there is a common memory block between them and
                        //the attached static terminals.
                        readAddressAccessPattern = inDataAccessPattern;
                    }
                    else
                    {
                        // General read-before-write case. With 2 writes and 3 reads: inTerm 5,
                        // outTerm 5, data in (3,2,0), data out (1,3,1), read address (0,3,2). With
                        // 0 writes and 3 reads the extra 1 goes to outTerm (4) and to the last
                        // argument of data in (3,0,1), and the writes == 0 test keeps writes - 1u
                        // from wrapping.
                        inTerm = writes + reads;
                        outTerm = inTerm + (writes == 0u ? 1u : 0u);
                        inDataAccessPattern = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern((int)reads, (int)writes, writes == 0u ? 1 : 0));
                        outDataAccessPattern = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern(1, (int)reads, (int)(writes == 0u ? 0u : writes - 1u)));
                        readAddressAccessPattern = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern(0, (int)reads, (int)(writes == 0u ? 1u : writes)));
                    }
                    // The same sequence closes every branch: actor attributes first, then one
                    // pattern per terminal, with the write address always sharing the data in
                    // pattern.
                    DspDiagramDfirUtilities.InitializeActorAttributes(memoryDfir, this, (int)outTerm, (int)inTerm);
                    DspDiagramDfirUtilities.SetAccessPattern(memoryDfir.DataInTerminal, inDataAccessPattern);
                    DspDiagramDfirUtilities.SetAccessPattern(memoryDfir.DataOutTerminal, outDataAccessPattern);
                    DspDiagramDfirUtilities.SetAccessPattern(memoryDfir.ReadAddressTerminal, readAddressAccessPattern);
                    DspDiagramDfirUtilities.SetAccessPattern(memoryDfir.WriteAddressTerminal, inDataAccessPattern);
                    break;
                // Write-before-read has no special cases; outTerm is always one more than writes
                // plus reads.
                case ExecutionOrder.WriteBeforeRead:
                    inTerm = writes + reads;
                    outTerm = inTerm + 1;
                    IAccessPatternAttributeValue inDataPattern = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern(0, (int)writes, (int)reads + 1));
                    IAccessPatternAttributeValue outDataPattern = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern((int)writes + 1, (int)reads, 0));
                    IAccessPatternAttributeValue readAddressPattern = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern((int)writes, (int)reads, 1));

                    DspDiagramDfirUtilities.InitializeActorAttributes(memoryDfir, this, (int)outTerm, (int)inTerm);
                    DspDiagramDfirUtilities.SetAccessPattern(memoryDfir.DataInTerminal, inDataPattern);
                    DspDiagramDfirUtilities.SetAccessPattern(memoryDfir.DataOutTerminal, outDataPattern);
                    DspDiagramDfirUtilities.SetAccessPattern(memoryDfir.ReadAddressTerminal, readAddressPattern);
                    DspDiagramDfirUtilities.SetAccessPattern(memoryDfir.WriteAddressTerminal, inDataPattern);
                    break;
                case ExecutionOrder.Simultaneous:
                    // When writes do not exceed reads, reads set inTerm. With 2 writes and 3
                    // reads: inTerm 3, outTerm 4, data in (0,2,2), data out (1,3,0), read address
                    // (0,3,1).
                    if (writes <= reads)
                    {
                        inTerm = reads;
                        outTerm = inTerm + 1;

                        inDataAccessPattern = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern(0, (int)writes, (int)(reads - writes) + 1));
                        outDataAccessPattern = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern(1, (int)reads, 0));
                        readAddressAccessPattern = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern(0, (int)reads, 1));
                    }
                    else
                    {
                        // If more writes per iteration than reads, reads become the slower data rate in vi, read dfir numParents becomes infinite => bad
                        inTerm = writes;
                        // Here inTerm and outTerm both equal writes. With 5 writes and 2 reads:
                        // data in (0,5,0), data out (1,2,2), read address (0,2,3); since writes
                        // exceeds reads in this branch, writes - reads - 1 is never negative.
                        outTerm = inTerm;

                        inDataAccessPattern = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern(0, (int)writes, 0));
                        outDataAccessPattern = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern(1, (int)reads, (int)(writes - reads) - 1));
                        readAddressAccessPattern = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern(0, (int)reads, (int)(writes - reads)));
                    }
                    DspDiagramDfirUtilities.InitializeActorAttributes(memoryDfir, this, (int)outTerm, (int)inTerm);
                    DspDiagramDfirUtilities.SetAccessPattern(memoryDfir.DataInTerminal, inDataAccessPattern);
                    DspDiagramDfirUtilities.SetAccessPattern(memoryDfir.DataOutTerminal, outDataAccessPattern);
                    DspDiagramDfirUtilities.SetAccessPattern(memoryDfir.ReadAddressTerminal, readAddressAccessPattern);
                    DspDiagramDfirUtilities.SetAccessPattern(memoryDfir.WriteAddressTerminal, inDataAccessPattern);
                    break;
                // Any value outside the three named orders stops DFIR generation with
                // InvalidEnumArgumentException.
                default:
                    throw new InvalidEnumArgumentException("Invalid ExecutionOrder value");
            }

            return memoryDfir;
        }
        #endregion

        #region Source Model

        /// <summary>
        /// Gets the list of source model component
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // Yields the four terminals in a fixed order, followed by the data initialization's
            // element, which is how the initialization data joins the node's children.
            get
            {
                yield return _dataInTerminal;
                yield return _writeAddressTerminal;
                yield return _readAddressTerminal;
                yield return _dataOutTerminal;
                yield return _dataInitialization.AsElement;
            }
        }

        /// <summary>
        /// Adds parsed component to this node
        /// </summary>
        /// <param name="component">Parsed component</param>
        protected override void AddParsedComponent(Element component)
        {
            // Only data out and the data initialization can be replaced by parsed components,
            // which is why those two fields are not readonly; the three input terminals keep the
            // instances built in the constructor.
            UpdateConfigurableTerminalReference(component, ref _dataOutTerminal);
            UpdateDataInitializationReference(component, ref _dataInitialization);
        }

        /// <summary>
        /// Implemented in derived classes.
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            // Sizes the node to 30 by 30 and moves each terminal to its precomputed static
            // hotspot.
            Width = NodeWidth;
            Height = NodeHeight;
            _dataInTerminal.Hotspot = _dataInTerminalHotspot;
            _writeAddressTerminal.Hotspot = _writeAddressTerminalHotspot;
            _readAddressTerminal.Hotspot = _readAddressTerminalHotspot;
            _dataOutTerminal.Hotspot = _dataOutTerminalHotspot;
        }
        #endregion
        #endregion

        /// <summary>
        /// Update the documentation
        /// </summary>
        /// <returns>Updated documentation</returns>
        protected override IDocumentation CreateDocumentation()
        {
            // An order outside the three cases leaves the mode empty, so the text becomes the node
            // name followed by " ()".
            var memoryMode = string.Empty;
            switch (ExecutionOrder)
            {
                case ExecutionOrder.WriteBeforeRead:
                    memoryMode = Resources.LocalizedStrings.MemoryNode_WriteBeforeRead_Mode;
                    break;
                case ExecutionOrder.Simultaneous:
                    memoryMode = Resources.LocalizedStrings.MemoryNode_SimultaneousReadWrite_Mode;
                    break;
                case ExecutionOrder.ReadBeforeWrite:
                    memoryMode = Resources.LocalizedStrings.MemoryNode_ReadBeforeWrite_Mode;
                    break;
            }

            return new DspNodeDocumentation(Resources.LocalizedStrings.MemoryNode_Name + " (" + memoryMode + ")");
        }

        /// <summary>
        /// Transfers properties from this node to another.
        /// </summary>
        /// <param name="destination">The node to which the properties are transfered.</param>
        /// <param name="options">A flag that specifies transfer options.</param>
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            // Base properties transfer first; a MemoryNode destination then also receives both
            // per-iteration counts, and the data initialization copies itself into the
            // destination's object through its own TransferProperties.
            base.TransferProperties(destination, options);
            var destinationMemoryNode = destination as MemoryNode;
            if (destinationMemoryNode != null)
            {
                destinationMemoryNode.ReadsPerIteration = ReadsPerIteration;
                destinationMemoryNode.WritesPerIteration = WritesPerIteration;
                DataInitialization.TransferProperties(destinationMemoryNode.DataInitialization);
            }
        }

        #region Properties

        /// <summary>
        /// Gets/Sets the number of reads per iteration
        /// </summary>
        public uint ReadsPerIteration
        {
            get { return _readsPerIteration.Value; }
            set { _readsPerIteration.Value = value; }
        }

        /// <summary>
        /// Gets/Sets the number of writes per iteration
        /// </summary>
        public uint WritesPerIteration
        {
            get { return _writesPerIteration.Value; }
            set { _writesPerIteration.Value = value; }
        }

        /// <summary>
        /// Gets/Sets the execution order of the memory read and write access
        /// </summary>
        public ExecutionOrder ExecutionOrder
        {
            get { return _executionOrder.Value; }
            set { _executionOrder.Value = value; }
        }

        /// <summary>
        /// Gets/Sets the IDataInitialization object
        /// </summary>
        public IDataInitialization DataInitialization
        {
            get
            {
                return _dataInitialization;
            }
            set
            {
                // Swaps the instance with no notification; Components, CreateDfir and
                // TerminalDataTypesReflected all work on the new object from then on.
                _dataInitialization = value;
            }
        }

        /// <summary>
        /// This property defines the node variation. It is appended with general help id
        /// to manipulate node specific help.
        /// </summary>
        public override string SpecificKind
        {
            // With WriteBeforeRead this passes "Memory.WriteBeforeRead" to
            // ConstructHelpIdWithHelpKind, so the help id follows the execution order.
            get { return ConstructHelpIdWithHelpKind(this, string.Concat(ElementName + ".", ExecutionOrder)); }
        }

        /// <summary>
        /// Gets domain name of this node
        /// </summary>
        public override string DomainName
        {
            get { return "NI.LabVIEW.DspDiagram"; }
        }
        #endregion

        #region IDataTypeReflectionNode Members

        /// <summary>
        /// Notifies that the input terminal data type has been reflected
        /// </summary>
        public void TerminalDataTypesReflected()
        {
            // Keeps the initialization element type in step with the data in terminal once its
            // type has been reflected, replacing the Int16 set at construction.
            _dataInitialization.DataType = _dataInTerminal.DataType;
        }
        #endregion

        #region IMultipleRateNode Members

        /// <summary>
        /// Returns the update rate for the given nodeterminal
        /// </summary>
        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // Data in and write address run at the write rate; every other terminal, read address
            // and data out included, gets the read count. With 2 writes and 3 reads, data in
            // reports 2 and data out reports 3.
            if (nodeTerminal == _dataInTerminal || nodeTerminal == _writeAddressTerminal)
            {
                return WritesPerIteration;
            }
            return ReadsPerIteration;
        }
        #endregion

        #region Private members

        //Hotspot to apply
        private static readonly SMPoint _dataInTerminalHotspot = TerminalHotspots.CreateInputTerminalHotspot(
            TerminalSize.Thirtyoneby31, 0u);
        /// <summary>
        /// Input hotspots take slots 0, 1 and 2 in the order data in, write address, read address;
        /// data out takes output slot 0, placed using NodeWidth.
        /// </summary>
        private static readonly SMPoint _writeAddressTerminalHotspot = TerminalHotspots.CreateInputTerminalHotspot(
            TerminalSize.Thirtyoneby31, 1u);
        private static readonly SMPoint _readAddressTerminalHotspot = TerminalHotspots.CreateInputTerminalHotspot(
            TerminalSize.Thirtyoneby31, 2u);
        private static readonly SMPoint _dataOutTerminalHotspot = TerminalHotspots.CreateOutputTerminalHotspot(
            TerminalSize.Thirtyoneby31, NodeWidth, 0u);

        /// <summary>
        /// Exposes the ReadsPerIteration property for serialization
        /// </summary>
        public static readonly PropertySymbol ReadsPerIterationPropertySymbol = ExposeStaticProperty<MemoryNode>(
            ReadsPerIterationPropertyName,
            obj => obj.ReadsPerIteration,
            (obj, value) => obj.ReadsPerIteration = (uint)value,
            PropertySerializers.UnsignedIntegerSerializer,
            DefaultReadsPerIteration);

        /// <summary>
        /// Exposes the WritesPerIteration property for serialization.
        /// </summary>
        public static readonly PropertySymbol WritesPerIterationPropertySymbol = ExposeStaticProperty<MemoryNode>(
            WritesPerIterationPropertyName,
            obj => obj.WritesPerIteration,
            (obj, value) => obj.WritesPerIteration = (uint)value,
            PropertySerializers.UnsignedIntegerSerializer,
            DefaultWritesPerIteration);

        /// <summary>
        /// Exposes the ExecutionOrder property for serialization.
        /// </summary>
        public static readonly PropertySymbol ExecutionOrderPropertySymbol = ExposeStaticProperty<MemoryNode>(
            ExecutionOrderPropertyName,
            obj => obj.ExecutionOrder,
            (obj, value) => obj.ExecutionOrder = (ExecutionOrder)value,
            PropertySerializers.CreateEnumSerializer<ExecutionOrder>(),
            DefaultExecutionOrder);

        #endregion

        #region Private Fields

        // XML node name
        private const string ElementName = "Memory";

        // Terminal Ids
        private const string DataInTerminalId = "data in";
        private const string WriteAddressTerminalId = "write address";
        private const string ReadAddressTerminalId = "read address";
        private const string DataOutTerminalId = "data out";

        /// Property Names
        private const string ReadsPerIterationPropertyName = "ReadsPerIteration";
        /// <summary>
        /// These names are shared by the transacted properties in the constructor and by the
        /// serialization property symbols, so both stay in step only while they come from these
        /// constants.
        /// </summary>
        private const string WritesPerIterationPropertyName = "WritesPerIteration";
        private const string ExecutionOrderPropertyName = "ExecutionOrder";

        // Defaults
        private const int DefaultWritesPerIteration = 1;

        /// <summary>
        /// Reassigned through ref by UpdateConfigurableTerminalReference when parsing.
        /// </summary>
        private ConfigurableTerminal _dataOutTerminal;
        /// <summary>
        /// Reassigned by UpdateDataInitializationReference when parsing and by the
        /// DataInitialization setter.
        /// </summary>
        private IDataInitialization _dataInitialization;
        private readonly NodeTerminal _dataInTerminal;
        private readonly NodeTerminal _writeAddressTerminal;
        private readonly NodeTerminal _readAddressTerminal;
        /// <summary>
        /// Both counts are unsigned, default to 1 through the default constants, and feed
        /// CreateDfir, TokenCountForTerminal and TransferProperties.
        /// </summary>
        private readonly TransactedProperty<uint> _readsPerIteration;
        private readonly TransactedProperty<uint> _writesPerIteration;

        /// <summary>Execution order of the memory read and write access</summary>
        private readonly TransactedProperty<ExecutionOrder> _executionOrder;

        /// <summary>Node width</summary>
        private const float NodeWidth = 30f;

        /// <summary>Node height</summary>
        private const float NodeHeight = 30f;

        /// <summary>Default execution order</summary>
        private const ExecutionOrder DefaultExecutionOrder = ExecutionOrder.WriteBeforeRead;

        #endregion

        #region Public members
        /// <summary>
        /// Default reads per cycles
        /// </summary>
        public const int DefaultReadsPerIteration = 1;

        #endregion
    }
}
