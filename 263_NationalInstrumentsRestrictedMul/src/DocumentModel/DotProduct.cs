/*
 * Defines a diagram node that combines inputs x and y into a dot product output and a Boolean
 * overflow output. Its configuration is held in transacted properties, and static property symbols
 * expose that configuration for serialization. The parser reaches the node through Create, which
 * calls Init. AddParsedComponent then rebinds the configurable output terminal to the parsed one.
 * The geometry methods place the four terminals, and CreateDfir hands the node to
 * DotProductNode.Create. FullElementType combines the input element types, the conjugation flags
 * and VectorSize to decide output terminal capabilities, and TokenCountForTerminal reports
 * per-terminal token counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Fpga.CommonModel;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Interfaces;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.SourceModel;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;
using NationalInstruments.SourceModel.Persistence;
namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.DocumentModel
{
    /// <summary>
    /// DocumentModel DotProduct
    /// </summary>
    public class DotProduct : ConfigurableTerminalNode, IDotProductConfig, IDspNodeDfirGenerator, IMultipleRateNode
    {
        /// <summary>
        /// Joined with the namespace in XmlElementName and in the factory attribute, this name
        /// identifies the element in saved XML, so both places must agree.
        /// </summary>
        private const string ElementName = "DotProduct";
        /// <summary>
        /// Terminal identifiers. The two output ids are also compared in TokenCountForTerminal, so
        /// renaming one changes which terminals get a fixed count of 1.
        /// </summary>
        private const string XInputTerminalId = "x";
        private const string YInputTerminalId = "y";
        private const string DotProductOutputTerminalId = "dot product";
        private const string OperationOverflowOutputTerminalId = "operation overflow";

        /// <summary>
        /// Each name serves as the key for both the static PropertySymbol and the matching
        /// TransactedProperty. The string text is what is written and read, so changing it changes
        /// the serialized key.
        /// </summary>
        private const string VectorSizePropertyName = "VectorSize";
        private const string PipelineStagesPropertyName = "PipelineStages";
        private const string ConjugateXPropertyName = "ConjugateX";
        private const string ConjugateYPropertyName = "ConjugateY";
        private const string ResourceOptionPropertyName = "ResourceOption";
        private const string OldMaxPipelinePropertyName = "OldMaxPileline";

        private const uint VectorSizeDefault = 1;
        /// <summary>
        /// Upper bound enforced by the VectorSize setter; larger values are stored as this limit.
        /// </summary>
        private const uint MaxVectorSize = 32768;
        private const uint PipelineStagesDefault = 2;
        private const uint OldMaxPipelineStagesDefault = 2;
        private const bool ConjugateXDefault = false;
        private const bool ConjugateYDefault = false;
        private const float NodeWidth = 40f;
        private const float NodeHeight = 40f;
        /// <summary>
        /// default of the enum is its zero-valued member.
        /// </summary>
        private const LinearAlgebraDotProductConstants.ResourceOptionType ResourceOptionDefault = default(LinearAlgebraDotProductConstants.ResourceOptionType);

        /// <summary>
        /// Built once and shared by all instances. Inputs use the input helper, and outputs use the
        /// output helper with NodeWidth so they sit on the 40-unit width. x and dot product share
        /// index 0; y and overflow share index 2.
        /// </summary>
        private static readonly SMPoint _inputXTerminalHotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0, 0.0f, 5f);
        private static readonly SMPoint _inputYTerminalHotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2, 0.0f, 5f);
        private static readonly SMPoint _outputDotProductTerminalHotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, NodeWidth, 0, 0.0f, 5f);
        private static readonly SMPoint _outputOperationOverflowTerminalHotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, NodeWidth, 2, 0.0f, 5f);

        /// <summary>
        /// Each symbol pairs a name with a getter, a setter, a serializer and a default. The setter
        /// casts the boxed value, so a value of another type throws InvalidCastException.
        /// VectorSize goes through its property, so a loaded value above 32768 is clamped as well.
        /// </summary>
        public static readonly PropertySymbol VectorSizePropertySymbol = Element.ExposeStaticProperty<DotProduct>(VectorSizePropertyName, obj => obj.VectorSize, (obj, value) => { obj.VectorSize = (uint)value; }, PropertySerializers.UnsignedIntegerSerializer, VectorSizeDefault);
        public static readonly PropertySymbol PipelineStagesPropertySymbol = Element.ExposeStaticProperty<DotProduct>(PipelineStagesPropertyName, obj => obj.PipelineStages, (obj, value) => { obj.PipelineStages = (uint)value; }, PropertySerializers.UnsignedIntegerSerializer, PipelineStagesDefault);
        public static readonly PropertySymbol ConjugateXPropertySymbol = Element.ExposeStaticProperty<DotProduct>(ConjugateXPropertyName, obj => obj.ConjugateX, (obj, value) => { obj.ConjugateX = (bool)value; }, PropertySerializers.BooleanSerializer, ConjugateXDefault);
        public static readonly PropertySymbol ConjugateYPropertySymbol = Element.ExposeStaticProperty<DotProduct>(ConjugateYPropertyName, obj => obj.ConjugateY, (obj, value) => { obj.ConjugateY = (bool)value; }, PropertySerializers.BooleanSerializer, ConjugateYDefault);
        public static readonly PropertySymbol ResourceOptionPropertySymbol = Element.ExposeStaticProperty<DotProduct>(ResourceOptionPropertyName, obj => obj.ResourceOption, (obj, value) => { obj.ResourceOption = (LinearAlgebraDotProductConstants.ResourceOptionType)value; }, PropertySerializers.CreateEnumSerializer<LinearAlgebraDotProductConstants.ResourceOptionType>(), ResourceOptionDefault);
        public static readonly PropertySymbol OldMaxPipelinePropertySymbol = Element.ExposeStaticProperty<DotProduct>(OldMaxPipelinePropertyName, obj => obj.OldMaxPipeline, (obj, value) => { obj.OldMaxPipeline = (uint)value; }, PropertySerializers.UnsignedIntegerSerializer, OldMaxPipelineStagesDefault);

        /// <summary>
        /// Not readonly because AddParsedComponent replaces it by reference with the terminal read
        /// from XML.
        /// </summary>
        private ConfigurableTerminal _outputDotProductTerminal;
        private readonly TransactedProperty<uint> _vectorSize;
        private readonly TransactedProperty<uint> _pipelineStages;
        private readonly TransactedProperty<bool> _conjugateX;
        private readonly TransactedProperty<bool> _conjugateY;
        private readonly TransactedProperty<uint> _oldMaxPileLine;
        private readonly TransactedProperty<LinearAlgebraDotProductConstants.ResourceOptionType> _resourceOption;

        /// <summary>
        /// Protected constructor
        /// </summary>
        protected DotProduct()
        {
            // Inputs and the dot product output start with fixed-point types from MakeFixedPoint,
            // and overflow is Boolean. Only the dot product output is a ConfigurableTerminal, so
            // it is the only terminal GetConfigurableTerminalCapabilities can offer options for.
            InputXTerminal = new NodeTerminal(Direction.Input, ValriTorExtensions.MakeFixedPoint(PFTypes.Factory, true, 1, 15), XInputTerminalId);
            InputYTerminal = new NodeTerminal(Direction.Input, ValriTorExtensions.MakeFixedPoint(PFTypes.Factory, true, 1, 15), YInputTerminalId);
            _outputDotProductTerminal = new ConfigurableTerminal(Direction.Output, ValriTorExtensions.MakeFixedPoint(PFTypes.Factory, true, 2, 30), DotProductOutputTerminalId);
            OutputOperationOverflowTerminal = new NodeTerminal(Direction.Output, PFTypes.Boolean, OperationOverflowOutputTerminalId);
            // Defaults match those given to the PropertySymbols, so an untouched node agrees with
            // the symbol defaults.
            _vectorSize = new TransactedProperty<uint>(this, VectorSizePropertyName, VectorSizeDefault);
            _pipelineStages = new TransactedProperty<uint>(this, PipelineStagesPropertyName, PipelineStagesDefault);
            _conjugateX = new TransactedProperty<bool>(this, ConjugateXPropertyName, ConjugateXDefault);
            _conjugateY = new TransactedProperty<bool>(this, ConjugateYPropertyName, ConjugateYDefault);
            _resourceOption = new TransactedProperty<LinearAlgebraDotProductConstants.ResourceOptionType>(this, ResourceOptionPropertyName, ResourceOptionDefault);
            _oldMaxPileLine = new TransactedProperty<uint>(this, OldMaxPipelinePropertyName, OldMaxPipelineStagesDefault);
        }

        /// <summary>
        /// InputXTerminal
        /// </summary>
        public Terminal InputXTerminal { get; }

        /// <summary>
        /// InputYTerminal
        /// </summary>
        public Terminal InputYTerminal { get; }

        /// <summary>
        /// OutputOperationOverflowTerminal
        /// </summary>
        private Terminal OutputOperationOverflowTerminal { get; }

        /// <summary>
        /// OutputDotProductTerminal
        /// </summary>
        public ConfigurableTerminal OutputDotProductTerminal => _outputDotProductTerminal;

        /// <summary>
        /// Components
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // Yields all four terminals in a fixed order, including the private overflow
                // terminal.
                yield return InputXTerminal;
                yield return InputYTerminal;
                yield return OutputDotProductTerminal;
                yield return OutputOperationOverflowTerminal;
            }
        }

        /// <summary>
        /// Add parsed component
        /// </summary>
        /// <param name="component">component</param>
        protected override void AddParsedComponent(Element component)
        {
            // Runs for each parsed child. The field is passed by ref so a parsed configurable
            // terminal can replace the one made in the constructor. The get-only input and
            // overflow terminals are not rebound here.
            UpdateConfigurableTerminalReference(component, ref _outputDotProductTerminal);
        }

        /// <summary>
        /// Factory method to create a DotProduct
        /// </summary>
        /// <param name="elementCreateInfo">Create info</param>
        /// <returns>Parsed DotProduct</returns>
        [XmlParserFactoryMethod("DotProduct", "http://www.ni.com/LabVIEW.DspDiagram.Nodes.LinearAlgebra")]
        public static Element Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so this factory is the outside way to build the node.
            // The attribute registers it for the same element name and namespace as
            // XmlElementName.
            DotProduct dotProduct = new DotProduct();
            dotProduct.Init(elementCreateInfo);
            return dotProduct;
        }

        /// <summary>
        /// The element name in the serialized XML schema.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.DspDiagram.Nodes.LinearAlgebra");

        /// <summary>
        /// Domain Name
        /// </summary>
        public override string DomainName => "NI.LabVIEW.DspDiagram";

        /// <summary>
        /// SetIconViewGeometry
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            // Icon view uses a fixed 40 by 40 box and the precomputed hotspots.
            Width = NodeWidth;
            Height = NodeHeight;
            InputXTerminal.Hotspot = _inputXTerminalHotspot;
            InputYTerminal.Hotspot = _inputYTerminalHotspot;
            OutputDotProductTerminal.Hotspot = _outputDotProductTerminalHotspot;
            OutputOperationOverflowTerminal.Hotspot = _outputOperationOverflowTerminalHotspot;
        }

        /// <summary>
        /// SetListViewGeometry
        /// </summary>
        protected override void SetListViewGeometry()
        {
            // Fully qualified because NationalInstruments.Fpga.SourceModel is not among the
            // imports.
            NationalInstruments.Fpga.SourceModel.LinearAlgebraUtilities.ArrangeListViewLinearAlgebra(this);
        }

        /// <summary>
        /// VectorSize
        /// </summary>
        public uint VectorSize
        {
            get => _vectorSize.Value;
            // Clamps rather than rejects; for example, setting 40000 stores 32768, while 0 is
            // stored unchanged.
            set => _vectorSize.Value = value > MaxVectorSize ? MaxVectorSize : value;
        }

        /// <summary>
        /// PipelineStages
        /// </summary>
        public uint PipelineStages
        {
            get => _pipelineStages.Value;
            // No range check here, unlike VectorSize.
            set => _pipelineStages.Value = value;
        }

        /// <summary>
        /// OldMaxPipeline
        /// </summary>
        public uint OldMaxPipeline
        {
            get => _oldMaxPileLine.Value;
            set => _oldMaxPileLine.Value = value;
        }

        /// <summary>
        /// ConjugateX
        /// </summary>
        public bool ConjugateX
        {
            get => _conjugateX.Value;
            set => _conjugateX.Value = value;
        }

        /// <summary>
        /// ConjugateY
        /// </summary>
        public bool ConjugateY
        {
            get => _conjugateY.Value;
            set => _conjugateY.Value = value;
        }

        /// <summary>
        /// ResourceOption
        /// </summary>
        public LinearAlgebraDotProductConstants.ResourceOptionType ResourceOption
        {
            get => _resourceOption.Value;
            set => _resourceOption.Value = value;
        }

        /// <summary>
        /// Create a DotProductNode in the DFIR
        /// </summary>
        /// <param name="owningDiagram">Diagram to own the newly created DFIR DotProductNode</param>
        /// <returns>The created DFIR DotProductNode</returns>
        public Node CreateDfir(Diagram owningDiagram)
        {
            // The DFIR node is built from this model. Its actor attributes get a name made of the
            // unlocalized prefix and Identifier, so an Identifier of 7 gives DotProduct_7.
            var dfirNode = DotProductNode.Create(this, owningDiagram);
            DspDiagramDfirUtilities.InitializeActorAttributes(dfirNode, LocalizationHelpers.NotLocalized("DotProduct_") + Identifier);
            return dfirNode;
        }

        /// <summary>
        /// Returns the configurable terminal capabilites of the terminal
        /// </summary>
        /// <param name="terminal">terminal</param>
        /// <returns>ConfigurableTerminalCapabilities</returns>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Only an output terminal whose element type is numeric gets capabilities, and those
            // come from FullElementType. Inputs and non-numeric outputs get None.
            if (terminal.Direction == Direction.Output && LinearAlgebraUtilities.GetElementType(terminal.DataType).IsNumeric())
            {
                return DspdLinearAlgebraUtilities.GetLinearAlgebraNodeConfigurableTerminalCapabilities(FullElementType);
            }
            return ConfigurableTerminalCapabilities.None;
        }

        /// <summary>
        /// Full element type
        /// </summary>
        public ValriTor FullElementType => DspdLinearAlgebraUtilities.GetDotProductFullType(LinearAlgebraUtilities.GetElementType(InputXTerminal.DataType), LinearAlgebraUtilities.GetElementType(InputYTerminal.DataType), ConjugateX, ConjugateY, VectorSize);

        /// <summary>
        /// Returns the input terminals, which appear as inputs when the configurable terminal is an output, or vice versa.
        /// </summary>
        /// <param name="terminal">Terminal</param>
        /// <returns>InputTerminals</returns>
        public override IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
        {
            // Returns x and y whatever terminal is passed in.
            yield return InputXTerminal;
            yield return InputYTerminal;
        }

        /// <summary>
        /// Calculates the token count for a given terminal.
        /// </summary>
        /// <param name="nodeTerminal">NodeTerminal for which to calculate the token count.</param>
        /// <returns>Token count for the provided terminal.</returns>
        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // Each output emits one token per firing.
            if (nodeTerminal.TerminalIdentifier.Equals(OperationOverflowOutputTerminalId) ||
                nodeTerminal.TerminalIdentifier.Equals(DotProductOutputTerminalId))
            {
                return 1;
            }
            // The as cast yields null for a terminal that is not a NodeTerminal. The
            // null-conditional check means a missing model falls through to the type-based rules.
            var inputXNodeTerminal = InputXTerminal as NodeTerminal;
            if (DspDiagramModel?.HasCalculatedTokenCount(inputXNodeTerminal) == true)
            {
                // Once the model has calculated a count for x, that count is returned for y as
                // well.
                return DspDiagramModel.GetDisplayTokenCount(inputXNodeTerminal);
            }
            // When both inputs are arrays, a whole vector arrives in one token, so the count is 1.
            // Otherwise elements stream one at a time, and VectorSize tokens are needed; for
            // example, VectorSize 8 with scalar inputs gives 8.
            if (InputXTerminal.DataType.IsArray() && InputYTerminal.DataType.IsArray())
            {
                return 1;
            }
            return VectorSize;
        }
    }
}
