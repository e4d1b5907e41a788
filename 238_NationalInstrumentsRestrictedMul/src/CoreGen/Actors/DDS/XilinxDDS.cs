/*
 * Models a direct digital synthesis actor on the diagram: the constructor builds fixed sine and
 * cosine outputs plus transacted properties, and the static PropertySymbols expose those
 * properties to persistence. The optional phase increment input follows IsPhaseIncrementConstant:
 * SetIsPhaseIncrementConstant stores the flag and then calls UpdateTerminals, which adds or
 * removes that terminal. PhaseWidth is derived from the design clock and FrequencyResolution, and
 * the input type validator checks fixed-point inputs against it when output types are computed.
 * CreateDfir turns the element into a DDSNode for compilation, and Create is the entry point the
 * XML parser uses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS.Interfaces;
using ConfigurableTerminalOperatorClass = NationalInstruments.Dfir.ConfigurableTerminalOperatorClass;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS
{
    public class XilinxDDS : XilinxIP, IXilinxDDS
    {
        #region Fields

        // Default terminal IDs
        private const string SineTerminalId = "sine";
        private const string CosineTerminalId = "cosine";
        // The name for the optional configurable input based on whether IsPhaseIncrementConstant is 'false'
        private const string PhaseIncrementTerminalId = "phase increment";

        // Property names
        private const string FrequencyResolutionPropertyName = "FrequencyResolution";
        /// <summary>
        /// These names key both the transacted properties built in the constructor and the static
        /// PropertySymbols below, so a rename must change both uses together.
        /// </summary>
        private const string PhaseIncrementPropertyName = "PhaseIncrement";
        private const string IsPhaseIncrementConstantPropertyName = "IsPhaseIncrementConstant";
        private const string PhaseOffsetPropertyName = "PhaseOffset";

        /// <summary>
        ///     Default value for <see cref="IsPhaseIncrementConstant"/>.
        /// </summary>
        private const bool DefaultIsPhaseIncrementConstant = true;

        /// <summary>
        ///     Minimum allowed output width for the DDS actor.
        /// </summary>
        private const int MinOutputWidth = 3;

        /// <summary>
        ///     Maximum allowed output width for the DDS actor.
        /// </summary>
        private const int MaxOutputWidth = 26;

        #endregion

        #region Default Property Values

        /// <summary>
        /// The same constants seed the transacted properties and serve as the PropertySymbol
        /// defaults, so both agree on the starting value.
        /// </summary>
        public const double DefaultFrequencyResolution = 0.4;
        public const double DefaultPhaseIncrement = 0.0625;
        public const double DefaultPhaseOffset = 0.0;

        #endregion

        #region Variables

        /// <summary>
        /// Created once in the constructor but only kept in Components while
        /// IsPhaseIncrementConstant is false; reusing this one instance lets UpdateTerminals remove
        /// it and later add it back.
        /// </summary>
        private readonly NodeTerminal _phaseIncrementTerminal;
        /// <summary>
        /// Backing store for IsPhaseIncrementConstant; its setter is private, so outside changes go
        /// through SetIsPhaseIncrementConstant, which also refreshes the terminals.
        /// </summary>
        private readonly ITransactedProperty<bool> _isPhaseIncrementConstant;

        #endregion

        #region Constructors + Initialization

        /// <summary>
        ///     Protected constructor.
        /// </summary>
        protected XilinxDDS()
        {
            // Only sine and cosine are added here; the phase increment terminal is left out
            // because the flag starts as true (constant).
            var sineTerminal = new ConfigurableTerminal(Direction.Output, PFTypes.Double, SineTerminalId);
            var cosineTerminal = new ConfigurableTerminal(Direction.Output, PFTypes.Double, CosineTerminalId);
            _phaseIncrementTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, PhaseIncrementTerminalId)
            { Usage = TerminalUsage.DomainSpecificParameterInput };

            AddComponent(sineTerminal);
            AddComponent(cosineTerminal);

            // The bounds are lambdas, so they are re-evaluated against the current design clock:
            // min is clock/2^48 and max is clock/2^3. At 100 MHz that gives about 3.55e-7 Hz and
            // 12.5 MHz, which keeps PhaseWidth between 48 and 3 bits.
            this.FrequencyResolution = new TransactedDynamicConstraintProperty<double>(this,
                FrequencyResolutionPropertyName,
                () => this.DesignClockInHz / System.Math.Pow(2, 48),
                () => this.DesignClockInHz / System.Math.Pow(2, 3),
                defaultValue: DefaultFrequencyResolution);
            _isPhaseIncrementConstant = new TransactedProperty<bool>(this,
                IsPhaseIncrementConstantPropertyName,
                DefaultIsPhaseIncrementConstant);
            // Phase increment is kept within [-0.5, 0.5] and phase offset within [-1.0, 1.0] by
            // min/max properties.
            this.PhaseIncrement = new TransactedMinMaxProperty<double>(this,
                PhaseIncrementPropertyName,
                -0.5, 0.5, DefaultPhaseIncrement);

            this.PhaseOffset = new TransactedMinMaxProperty<double>(this,
                PhaseOffsetPropertyName,
                -1.0, 1.0, DefaultPhaseOffset);
        }

        /// <summary>
        ///     Factory method.
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.DspDiagram")]
        public static XilinxDDS Create(IElementCreateInfo elementCreateInfo)
        {
            // Init must run after construction so the element is populated from the parse
            // information.
            var instance = new XilinxDDS();
            instance.Init(elementCreateInfo);
            return instance;
        }

        #endregion

        #region Element Attributes

        private const string ElementName = "XilinxDDS";

        /// <summary>
        /// Gets the XName for model xml node.
        /// </summary>
        public override XName XmlElementName
        {
            // This name and namespace match the XmlParserFactoryMethod attribute on Create, which
            // is how saved elements find this factory.
            get { return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.DspDiagram"); }
        }
        #endregion

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // The constructor already added default sine and cosine terminals, so the parsed
            // component is handed to DeleteExistingConfigurableTerminal before the base adds it.
            DeleteExistingConfigurableTerminal(component);
            base.AddParsedComponent(component);
        }
        #region Node Core implementation

        /// <inheritdoc/>
        public override string CoreTypeId { get { return "DDS"; } }

        /// <summary>
        /// Binds this instance's current PhaseWidth into the static check, so the output formula
        /// validates inputs against the live frequency resolution.
        /// </summary>
        private bool InputTypeValidator(ValriTor inputType, out ISimpleMessageInfo errorMessage)
        {
            return InputTypeValidatorCore(this.PhaseWidth, inputType, out errorMessage);
        }

        /// <summary>
        /// Accepts real floating-point types, or fixed-point types with GetLeft() equal to 0 and
        /// GetRight() no greater than phaseWidth. With phaseWidth 18, a right of 16 passes and a
        /// right of 20 fails, producing an error that carries "Phase Width" = 18.
        /// </summary>
        internal static bool InputTypeValidatorCore(uint phaseWidth, ValriTor type, out ISimpleMessageInfo errorMessage)
        {
            errorMessage = null;
            bool hasValidInputType = type.IsRealFloatingPoint() ||
                // We also need to check there is not a logic overflow
                (type.IsAnyFixedPoint() && type.GetLeft() == 0 && type.GetRight() <= phaseWidth);

            if (!hasValidInputType)
                errorMessage = new SimpleMessageInfo(MessageSeverity.Error,
                    DspDiagramErrorMessage.PolymorphicTypeConflictDDSPhaseIncrement,
                    new Tuple<string, object>("Phase Width", phaseWidth));
            return hasValidInputType;
        }

        /// <summary>
        /// Accepts every output type and never sets a message; all rejection happens on the input
        /// side.
        /// </summary>
        private static bool OutputTypeValidator(IEnumerable<ValriTor> inputTypes, ValriTor outputType, NationalInstruments.DataTypes.IFixedPointParameters parameters, FixedPointOutputFormula formula, out ISimpleMessageInfo errorMessage)
        {
            errorMessage = null;
            return true;
        }

        /// <inheritdoc/>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Only output terminals are configurable; input terminals report no capabilities.
            if (terminal.Direction != Direction.Output) return ConfigurableTerminalCapabilities.None;

            // The formula takes the input word length times 1 plus 2 extra bits, and uses the
            // phase-width-aware input validator.
            var formula = FixedPointOutputFormula.Create(inputWordLengthMultiplier: "1", additionalOutputWordLength: "2", this.InputTypeValidator, OutputTypeValidator);

            var operatorClass = ConfigurableTerminalOperatorClass.BinaryOperator;
            // Terminal types must be fixed or floating point and not complex.
            var fpInputValidator = new ConfigurableTerminalTypeVerifier((ValriTor type) =>
                (type.IsAnyFixedPoint() || type.IsFloatingPoint()) && !type.IsComplex());
            // The same formula is passed for both formula slots. Outputs allow only custom word
            // lengths from 3 to 26 bits, saturate on overflow, truncate on quantization and
            // support no explicit or reinterpret casts.
            var result = new ConfigurableTerminalCapabilities(
                operatorClass, fpInputValidator, ConfigurableTerminalCapabilities.SupportsNaturalResult,
                formula, formula, FixedPointOutputLimitsStrategy.GeneralFormula,
                ConfigurableTerminalCapabilities.FixedPointOutputLimitsStrategiesForInexactOperators,
                FixedPointWordLengthLimit.SupportsCustomOnly, new List<FixedPointWordLengthLimit> { FixedPointWordLengthLimit.SupportsCustomOnly }, MinOutputWidth, MaxOutputWidth,
                OverflowMode.SaturateToMaximumOrMinimum, ConfigurableTerminalCapabilities.NoOverflowModesData,
                QuantizationMode.Truncate, ConfigurableTerminalCapabilities.NoQuantizationModesData,
                supportsExplicitInputCasts: false, supportsReinterpretInputCasts: false,
                supportsExplicitOutputCasts: false, supportsReinterpretOutputCasts: false);

            return result;
        }

        #endregion
        #region Xilinx DDS specific fields and properties

        /// <summary>
        /// Getters and setters go through the transacted properties, so loaded values pass the same
        /// min/max checks as edits.
        /// </summary>
        public static readonly PropertySymbol FrequencyResolutionPropertySymbol = ExposeStaticProperty<XilinxDDS>(
            FrequencyResolutionPropertyName,
            (obj) => obj.FrequencyResolution.Value,
            (obj, value) => { obj.FrequencyResolution.Value = (double)value; },
            PropertySerializers.DoubleSerializer,
            defaultValue: XilinxDDS.DefaultFrequencyResolution);

        /// <summary>
        /// The setter calls SetIsPhaseIncrementConstant rather than assigning the flag, so loading
        /// a saved element also adds or removes the phase increment terminal.
        /// </summary>
        public static readonly PropertySymbol IsPhaseIncrementConstantPropertySymbol = ExposeStaticProperty<XilinxDDS>(
            IsPhaseIncrementConstantPropertyName,
            (obj) => obj.IsPhaseIncrementConstant,
            (obj, value) => { obj.SetIsPhaseIncrementConstant((bool)value); },
            PropertySerializers.BooleanSerializer,
            defaultValue: DefaultIsPhaseIncrementConstant);

        public static readonly PropertySymbol PhaseIncrementPropertySymbol = ExposeStaticProperty<XilinxDDS>(
            PhaseIncrementPropertyName,
            (obj) => obj.PhaseIncrement.Value,
            (obj, value) => { obj.PhaseIncrement.Value = (double)value; },
            PropertySerializers.DoubleSerializer,
            defaultValue: XilinxDDS.DefaultPhaseIncrement);

        public static readonly PropertySymbol PhaseOffsetPropertySymbol = ExposeStaticProperty<XilinxDDS>(
            PhaseOffsetPropertyName,
            (obj) => obj.PhaseOffset.Value,
            (obj, value) => { obj.PhaseOffset.Value = (double)value; },
            PropertySerializers.DoubleSerializer,
            defaultValue: XilinxDDS.DefaultPhaseOffset);

        #endregion

        /// <summary>
        /// DesignClockFrequency is scaled by 1e6, so a value of 100 yields 1e8 Hz;
        /// FrequencyResolution bounds and PhaseWidth are both computed from this.
        /// </summary>
        private double DesignClockInHz { get { return this.DesignClockFrequency * 1e6; } }

        /// <inheritdoc cref="IXilinxDDS.FrequencyResolution"/>
        public ITransactedMinMaxProperty<double> FrequencyResolution { get; }

        /// <inheritdoc cref="IXilinxDDS.PhaseIncrement"/>
        public ITransactedMinMaxProperty<double> PhaseIncrement { get; }

        /// <inheritdoc cref="IXilinxDDS.PhaseOffset"/>
        public ITransactedMinMaxProperty<double> PhaseOffset { get; }

        /// <inheritdoc cref="IXilinxDDS.PhaseWidth"/>
        public uint PhaseWidth { get { return (uint)System.Math.Ceiling(System.Math.Log(this.DesignClockInHz / this.FrequencyResolution.Value, 2)); } }

        /// <inheritdoc cref="IXilinxDDS.EnableFixedPointConfigDialogOptions"/>
        public bool EnableFixedPointConfigDialogOptions { get { return !this.Terminals.Any(terminal => terminal.DataType.IsFloatingPoint()); } }

        /// <inheritdoc cref="IXilinxDDS.SetIsPhaseIncrementConstant"/>
        public void SetIsPhaseIncrementConstant(bool isPhaseIncrementConstant)
        {
            // The flag must be stored before UpdateTerminals runs, because UpdateTerminals reads
            // it to decide which terminals exist.
            this.IsPhaseIncrementConstant = isPhaseIncrementConstant;
            this.UpdateTerminals();
        }

        /// <inheritdoc cref="IXilinxDDS.IsPhaseIncrementConstant"/>
        public bool IsPhaseIncrementConstant
        {
            get { return _isPhaseIncrementConstant.Value; }
            private set { _isPhaseIncrementConstant.Value = value; }
        }

        /// <summary>
        ///     Gets the config dialog view model associated with this element.
        /// </summary>
        /// <returns>The view model.</returns>
        public override IConfigurableNodeDialogViewModel ConfigDialogViewModel
        {
            // Each read builds a fresh view model bound to this element.
            get { return new ViewModel.XilinxDDSConfigDialogViewModel(this); }
        }

        /// <summary>
        ///     Updates the underlying terminals.
        /// </summary>
        protected override void UpdateTerminals()
        {
            // When constant, the input terminal is removed. Otherwise it is added only if absent
            // (IndexOf returns -1), so repeated calls never add a duplicate. The base update runs
            // afterwards on the final terminal set.
            if (this.IsPhaseIncrementConstant)
                RemoveComponent(_phaseIncrementTerminal);
            else if (this.Components.IndexOf(_phaseIncrementTerminal) == -1)
                AddComponent(_phaseIncrementTerminal);
            base.UpdateTerminals();
        }

        /// <summary>
        ///     Creates a DFIR node representing the element in the 'normal' dataflow diagram (i.e. NOT inside a loop diagram).
        /// </summary>
        public override NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // The DDSNode is built from this element's current settings and placed on the owning
            // diagram.
            DDSNode result = DDSNode.Create(owningDiagram, this);
            // The actor name combines a fixed prefix with this element's Identifier, giving each
            // instance its own name.
            DspDiagramDfirUtilities.InitializeActorAttributes(result, String.Concat("XilinxDDS_", this.Identifier));

            return result;
        }
    }
}
