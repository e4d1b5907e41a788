/*
 * Serves as the source-model element for a Xilinx DFT node: it is created from the XilinxDft XML
 * element in the DSP diagram namespace and holds three transacted settings, which are data width,
 * direction and transform length. Each setting is also exposed as a static property symbol with
 * the same name and default, so it can be serialized. CreateDfir turns the element into a DftNode,
 * which reads Forward and TransformLength from it. Both terminals get a token count equal to the
 * transform length. The single output is a configurable terminal whose allowed types are set in
 * GetConfigurableTerminalCapabilities.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DFT
{
    using System;
    using System.Xml.Linq;
    using Base.Core;
    using CoreGen.Actors.DFT.Internal;
    using CoreGen.Actors.DFT.ViewModel;
    using Compiler.Core;
    using Compiler.Core.Configuration;
    using NationalInstruments.DataTypes;
    using Dfir;
    using Dfir.Operations;
    using ConfigurableTerminalOperatorClass = NationalInstruments.Dfir.ConfigurableTerminalOperatorClass;
    using DynamicProperties;
    using Interfaces.DocumentModel;
    using Interfaces.DocumentModel.Dialogs;
    using SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// DFT(Discrete Fourier Transform) is an Xilinx IP that implements the mathematical
    /// discrete fourier transform, defined as:
    /// x[k] = SUM(x[n]*(e^(-i*2*pi*k*n/N)))  n=0..N-1 
    /// The goal of this clas is to parse and update the XML model for the FPGA Xilinx 
    /// DFT node.
    /// </summary>
    public class XilinxDft : XilinxIP, IXilinxDft
    {
        /// <summary>
        /// The same name keys the XML parser factory method and XmlElementName, so one value
        /// governs both reading and writing the element.
        /// </summary>
        private const string ElementName = "XilinxDft";
        private const string InputTerminalId = "input";
        private const string OutputTerminalId = "output";
        /// <summary>
        /// Each property name is used both by the instance property in the constructor and by its
        /// static PropertySymbol, so the two stay paired under one key.
        /// </summary>
        private const string DataWidthPropertyName = "DataWidth";
        private const string ForwardPropertyName = "Forward";
        private const string TransformLengthPropertyName = "TransformLength";

        /// <summary>
        /// CTOR 
        /// </summary>
        public XilinxDft()
        {
            // Both terminals start as Void; only the output is a ConfigurableTerminal, so only it
            // can reach the capabilities path below.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Void, InputTerminalId));
            AddComponent(new ConfigurableTerminal(Direction.Output, PFTypes.Void, OutputTerminalId));
            // Data width is held to 8 through 18 with a default of 16, the same word-length range
            // DftNode accepts for signed complex fixed-point input.
            DataWidth = new TransactedMinMaxProperty<uint>(this, DataWidthPropertyName, 8u, 18u, 16u);
            // These defaults (16, true, 1200) are repeated in the static symbols below and should
            // be kept equal to them.
            Forward = new TransactedProperty<bool>(this, ForwardPropertyName, true);
            // DftNode takes both the Value and the Index of this property, using the index as the
            // size code sent to the IP.
            TransformLength = new DftTransformLengthProperty(this, TransformLengthPropertyName, 1200);
        }


        /// <summary>
        /// CTOR used by the xml parser
        /// </summary>
        [XmlParserFactoryMethod(ElementName, MultirateDiagram.Constants.DspDiagramDocument.Namespace)]
        new public static XilinxDft Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor already adds the terminals and defaults; Init then applies the
            // parsed creation info to that instance.
            XilinxDft element = new XilinxDft();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// <see cref="Element.XmlElementName"/>
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, global::NationalInstruments.Restricted.MultirateDiagram.Constants.DspDiagramDocument.Namespace); }
        }

        /// <summary>
        /// <see cref="Element.AddParsedComponent(Element)"/>
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // The constructor has already added a ConfigurableTerminal, so this call runs on the
            // parsed component before the base class adds it.
            DeleteExistingConfigurableTerminal(component);
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// <see cref="XilinxIP.CoreTypeId"/>
        /// </summary>
        public override string CoreTypeId { get { return "DFT"; } }

        /// <summary>
        /// Data Width property symbol
        /// </summary>
        public static readonly PropertySymbol DataWidthPropertySymbol = ExposeStaticProperty<XilinxDft>(
            DataWidthPropertyName,
            obj => obj.DataWidth.Value,
            (obj, value) => obj.DataWidth.Value = (uint)value,
            PropertySerializers.UnsignedIntegerSerializer, 16u);

        /// <summary>
        /// Forward property symbol
        /// </summary>
        public static readonly PropertySymbol ForwardPropertySymbol = ExposeStaticProperty<XilinxDft>(
            ForwardPropertyName,
            obj => obj.Forward.Value,
            (obj, value) => obj.Forward.Value = (bool)value,
            PropertySerializers.BooleanSerializer, true);

        /// <summary>
        /// Transform Length Property Symbol
        /// </summary>
        public static readonly PropertySymbol TransformLengthPropertySymbol = ExposeStaticProperty<XilinxDft>(
            TransformLengthPropertyName,
            obj => obj.TransformLength.Value,
            (obj, value) => obj.TransformLength.Value = (int)value,
            PropertySerializers.IntegerSerializer, 1200);

        /// <summary>
        /// <see cref="IXilinxDft.DataWidth"/>
        /// </summary>
        public ITransactedMinMaxProperty<uint> DataWidth { get; }

        /// <summary>
        /// Whether or not a forward transform is performed.
        /// Default is true.
        /// </summary>
        public ITransactedProperty<bool> Forward { get; }

        /// <summary>
        /// Transform Length Property
        /// </summary>
        public IDftTransformLengthProperty TransformLength { get; }

        /// <summary>
        /// <see cref="Node.ConfigDialogViewModel"/>
        /// </summary>
        public override IConfigurableNodeDialogViewModel ConfigDialogViewModel
        {
            // A new view model is built on each read, bound to this element.
            get { return new XilinxDftConfigDialogViewModel(this); }
        }

        /// <summary>
        /// <see cref="Node.GetConfigurableTerminalCapabilities(ConfigurableTerminal)"/>
        /// </summary>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Inputs and Boolean outputs get no configurability; only a non-Boolean output
            // terminal is offered the FFT operator class.
            if (terminal.Direction != Direction.Output || terminal.DataType.IsBoolean())
            {
                return ConfigurableTerminalCapabilities.None;
            }
            // Any complex fixed-point type or complex floating-point type passes the verifier;
            // overrides are supported, with saturation and round-to-nearest as the active modes.
            return new ConfigurableTerminalCapabilities(
                ConfigurableTerminalOperatorClass.Fft,
                verifier: type => type.IsAnyComplexFixedPoint() || type.IsComplexFloatingPoint(),
                defaultCapabilities: ConfigurableTerminalCapabilities.SupportsOverride,
                maxIntegerStrategy: FixedPointOutputFormula.IdentityFormula,
                fixedPointStrategy: FixedPointOutputFormula.IdentityFormula,
                wordLengthLimitStrategy: FixedPointOutputLimitsStrategy.Maximum,
                wordLengthLimitStrategyParametersData: ConfigurableTerminalCapabilities.NoStrategiesData,
                wordLengthLimitType: FixedPointWordLengthLimit.StrategySuppliesMaximum,
                hardLimitsData: ConfigurableTerminalCapabilities.NoLimitsData,
                maximumMaxInteger: 1,
                targetMaximumWordLength: FixedPointParameters.Defaults.TargetMaximumWordLength,
                activeOverflowMode: OverflowMode.Saturate,
                supportedOverflowModes: ConfigurableTerminalCapabilities.DefaultSupportedOverflowModes,
                activeQuantizationMode: QuantizationMode.RoundToNearest,
                supportedQuantizationModes: ConfigurableTerminalCapabilities.DefaultSupportedQuantizationModes,
                usesChosenTargetMaximumWordLength: true,
                outputIsAlwaysSigned: false,
                supportsBothModes: true);
        }

        /// <summary>
        /// Create Dfir.
        /// </summary>
        public override NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // The DftNode constructor copies Forward and TransformLength from this element, so
            // their values at this moment fix the compiled node.
            var node = new DftNode(owningDiagram, this);
            // Actor attributes are keyed by the element identifier with a "XilinxDft_" prefix, and
            // DftNode later reads its execution time and initiation interval from them.
            node.InitializeActorAttributes("XilinxDft_"+Identifier);
            // One firing consumes and produces a whole frame; with the default length of 1200,
            // each terminal moves 1200 tokens per firing.
            node.Input.SetTokenCount((uint)TransformLength.Value);
            node.Output.SetTokenCount((uint)TransformLength.Value);
            return node;
        }

        /// <summary>
        /// Returns the token count of the given terminal, which is the transform length.
        /// </summary>
        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // The terminal is ignored: input and output alike report the transform length,
            // matching the counts set in CreateDfir.
            return (uint)TransformLength.Value;
        }
    }
}
