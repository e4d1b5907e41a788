using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Represents a delay node.
    /// </summary>
    public class Delay : BaseNode, IDspNodeDfirGenerator
    {
        #region Metadata

        /// <summary>
        /// Gets the XML string name.
        /// </summary>
        private const string ElementName = "Delay";

        /// <summary>
        /// The input terminal id.
        /// </summary>
        private const string InputTerminalId = "input";

        /// <summary>
        /// The output terminal id.
        /// </summary>
        private const string OutputTerminalId = "output";

        /// <summary>
        /// The property name for input initial token values.
        /// </summary>
        private const string InitialTokenValuesPropertyName = "InitialTokens";

        /// <summary>
        /// The property name for the delay count.
        /// </summary>
        public static readonly string DelayPropertyName = LocalizationHelpers.NotLocalized("Delay");

        /// <summary>
        /// The property name for the feedback direction.
        /// </summary>
        public static readonly string DirectionPropertyName = LocalizationHelpers.NotLocalized("Feedback");

        /// <summary>
        /// The default value for all the Delay initial values.
        /// </summary>
        public static readonly string DefaultInitialValues = SharedConstants.ZeroValue;

        /// <summary>
        /// Feedback Direction PropertySymbol
        /// </summary>
        public static readonly PropertySymbol DirectionPropertySymbol = ExposeStaticProperty(
            DirectionPropertyName,
            (Delay obj) => obj.FeedbackDirection,
            (Delay obj, object value) => obj.FeedbackDirection = (FeedbackDirection)value,
            PropertySerializers.CreateEnumSerializer<FeedbackDirection>(), FeedbackDirection.Forward
            );

        /// <summary>
        /// Delay PropertySymbol
        /// </summary>
        public static readonly PropertySymbol DelayPropertySymbol = ExposeStaticProperty(DelayPropertyName,
            (Delay obj) => obj.DelayCount,
            (Delay obj, object value) => obj.SetDelayCountWithoutPadding((int)value),
            PropertySerializers.IntegerSerializer, DefaultDelay
            );

        /// <summary>
        /// Initial Values PropertySymbol
        /// </summary>
        public static readonly PropertySymbol InitialTokensPropertySymbol = ExposeStaticProperty(
            InitialTokenValuesPropertyName,
            (Delay obj) => obj.InitialTokenValues,
            (Delay obj, object value) => obj.SetInitalTokenValuesWithoutPadding((string)value),
            PropertySerializers.StringSerializer, DefaultInitialValues
        );

        /// <summary>
        /// Input Hotspot for when Delay is in Reverse Mode
        /// </summary>
        private static readonly SMPoint _inputHotspotReverse = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Normal, 0, NodeWidth - 6, NodeHeight / 4);

        /// <summary>
        /// Output Hotspot for when Delay is in Reverse Mode
        /// </summary>
        private static readonly SMPoint _outputHotspotReverse = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, NodeWidth, 0, -NodeWidth, NodeHeight / 4);

        /// <summary>
        /// Input Hotspot for when Delay is in Forward Mode
        /// </summary>
        private static readonly SMPoint _inputHotspotForward = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Normal, 0, NodeWidth / 5, NodeHeight / 4);

        /// <summary>
        /// Output Hotspot for when Delay is in Forward Mode
        /// </summary>
        private static readonly SMPoint _outputHotspotForward = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, NodeWidth, 0, 0, NodeHeight / 4);

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="Delay"/> class.
        /// </summary>
        public Delay()
        {
            // Both terminals start as Int32. Their types are changed later, for example by
            // TransferProperties.
            InputTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, InputTerminalId);
            OutputTerminal = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Int32, OutputTerminalId);
            // These defaults match those given to the property symbols above, so a new node agrees
            // with the serialized default values.
            _feedbackDirection = new TransactedProperty<FeedbackDirection>(this, DirectionPropertyName, FeedbackDirection.Forward);
            _delayCount = new TransactedProperty<int>(this, DelayPropertyName, DefaultDelay);
            _initialTokenValues = new TransactedProperty<string>(this, InitialTokenValuesPropertyName, DefaultInitialValues);
        }

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/>.</param>
        /// <returns>An instance of <see cref="Delay"/> class.</returns>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static Delay Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new Delay();
            // Init applies the create info only after the terminals and transacted properties
            // exist.
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The actual class name to be persisted
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);

        /// <summary>
        /// Gets the children of this element
        /// </summary>
        /// <value></value>
        /// <returns>Enumeration of Terminals</returns>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The order is fixed: input first, then output.
                yield return InputTerminal;
                yield return OutputTerminal;
            }
        }

        /// <summary>
        /// Gets the <see cref="NationalInstruments.SourceModel.NodeTerminal"/> describing the input of this delay node.
        /// </summary>
        public NodeTerminal InputTerminal { get; }

        /// <summary>
        /// Gets the <see cref="NationalInstruments.SourceModel.NodeTerminal"/> describing the output of this delay node.
        /// </summary>
        public NodeTerminal OutputTerminal { get; }

        /// <summary>
        /// Gets or sets the number of cycles to delay. Valid Values Greater Than Zero.
        /// Setting a valid value pads the initial token values to the expected length.
        /// </summary>
        public int DelayCount
        {
            get
            {
                return _delayCount.Value;
            }

            set
            {
                // Padding runs only when the value is accepted. A non-positive value is silently
                // ignored and the initial values are left as they are.
                if (SetDelayCountWithoutPadding(value))
                { 
                    PadOutInitialValuesArray(); 
                }
            }
        }

        /// <summary>
        /// Valid Values Greater Than Zero.
        /// No Padding is done since you can have multiple delay counts for a single initial tokens values or vice versa.
        /// </summary>
        private bool SetDelayCountWithoutPadding(int value)
        {
            // The property symbol setter calls this directly, so loading never pads, whichever of
            // delay count and initial tokens is read first.
            if (value > 0)
            {
                _delayCount.Value = value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Add Default elements to get full list if necessary.
        /// </summary>
        private void PadOutInitialValuesArray()
        {
            // Get List
            var initialValues = ListOfStringOperations.ParseListOfStrings(_initialTokenValues.Value).ToList();
            ValriTor dataType = OutputTerminal.DataType;
            // Add Default Elements
            long fullElementCount = dataType.IsOneDimFixedSizeArray() ? DelayCount * dataType.GetOneDimFixedSize() : DelayCount;
            // Expected length example: DelayCount 3 on a fixed-size array of 4 gives 12 values; on
            // a scalar it gives 3. Returning on equal counts also ends the recursion, because the
            // InitialTokenValues setter below calls this method again.
            if (initialValues.Count == fullElementCount)
                return; // do nothing

            // Missing entries are filled with FalseValue when the element type is Boolean and
            // ZeroValue otherwise.
            if (initialValues.Count < fullElementCount)
            {
                // Too Few Elements
                string defaultValue = PFTypes.GetElementTypeIfArrayUsingEphemeral(dataType).IsBoolean() ? SharedConstants.FalseValue : SharedConstants.ZeroValue;
                while (initialValues.Count < fullElementCount)
                {
                    initialValues.Add(defaultValue);
                }
            }
            else if (initialValues.Count > fullElementCount)
            {               
                // Trimming removes from the end, which keeps the earliest values; those are the
                // ones output first.
                while (initialValues.Count > fullElementCount)
                {
                    initialValues.RemoveAt(initialValues.Count - 1);
                }
            }
            // set it
            InitialTokenValues = ListOfStringOperations.SerializeListOfStrings(initialValues);
        }

        /// <summary>
        /// If necessary, update InitialTokenValues for the current DataType.
        /// </summary>
        public void CoerceInitialTokenValuesForDataType()
        {
            ValriTor dataType = OutputTerminal.DataType;
            // Unsupported types skip coercion but are still padded at the end.
            if (DataTypeHelpers.IsSupportedDataType(dataType, true))
            {
                // Coerce values for boolean, since standard coercion doesn't. 
                var initialValues = ListOfStringOperations.ParseListOfStrings(_initialTokenValues.Value).ToList();
                bool notEqual = false;
                for (int i = 0; i < initialValues.Count; i++)
                {
                    string oldValue = initialValues[i];
                    // For 1D array of fixed point, need to use array element type to parse.
                    var coercedValue = DataTypeHelpers.ParseDataForType(initialValues[i], PFTypes.GetElementTypeIfArrayUsingEphemeral(dataType), CultureInfo.CurrentCulture);
                    // An entry that does not parse (null result) is kept exactly as typed.
                    if (coercedValue != null)
                    {
                        oldValue = DataTypeHelpers.FormatObjectToString(coercedValue);
                    }
                    if (!initialValues[i].Equals(oldValue)) // Need to check every item in list.
                    {
                        notEqual = true;
                        initialValues[i] = oldValue;
                    }
                }
                // The list is written only if some entry changed, so an unchanged list makes no
                // transacted change. That write already pads, so the padding call below finds
                // matching counts.
                if (notEqual)
                {
                    InitialTokenValues = ListOfStringOperations.SerializeListOfStrings(initialValues);
                }
            }
            PadOutInitialValuesArray();
        }

        /// <summary>
        /// Set of values that go to prime the delay.
        /// The first value gets output first.
        /// Value as wrapped with list repesentation.
        /// Padded out to match full expected list length if necessary.
        /// </summary>
        public string InitialTokenValues
        {
            get
            {
                return _initialTokenValues.Value;
            }

            set
            {
                // Every public set pads to the expected length: a shorter list is filled with
                // defaults and a longer one is trimmed.
                SetInitalTokenValuesWithoutPadding(value);
                PadOutInitialValuesArray();
            }
        }

        /// <summary>
        /// Set of values that go to prime the delay.
        /// The first value gets output first.
        /// Value as wrapped with list repesentation.
        /// No Padding is done since you can have multiple delay counts for a single initial tokens values or vice versa.
        /// </summary>
        private void SetInitalTokenValuesWithoutPadding (string value)
        {
            _initialTokenValues.Value = value;
        }

        #endregion

        #region Implementation of IDspNodeDfirGenerator

        /// <summary>
        /// Creates DFIR for this node.
        /// </summary>
        /// <param name="owningDiagram">The parent DFIR diagram.</param>
        /// <returns>The generated DFIR.</returns>
        public NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // Only the count and the input type go to the creator, with no init style. The initial
            // values travel separately, as a custom attribute named InitialTokens.
            var createDfirResults = FeedbackNodeCreator.Create(owningDiagram, false, DelayCount, InitializationStyle.None, null,
                InputTerminal.DataType);
            FeedbackInputNode node = createDfirResults.InputNode;

            node
                .InitializeActorAttributes(this)
                .AddCustomAttributes(InitialTokenValuesPropertyName, InitialTokenValues);

            // Only the input node of the created feedback pair is returned to the caller.
            return node;
        }
        #endregion

        /// <summary>
        /// Sets the geometry for this element when in Icon view mode
        /// </summary>
        protected override void SetIconViewGeometry()
        {
            // The size is fixed and replaces the base computation based on terminal count.
            Width = NodeWidth;
            Height = NodeHeight;
            // The hotspots are precomputed statics chosen by direction. Reverse places the output
            // on the left side.
            InputTerminal.Hotspot = FeedbackDirection == FeedbackDirection.Reverse ? _inputHotspotReverse : _inputHotspotForward;
            OutputTerminal.Hotspot = FeedbackDirection == FeedbackDirection.Reverse ? _outputHotspotReverse : _outputHotspotForward;
        }

        /// <summary>
        /// Gets or sets the current Feedback Direction.
        /// </summary>
        /// <value>
        /// The node direction.
        /// </value>
        public FeedbackDirection FeedbackDirection
        {
            get
            {
                return _feedbackDirection.Value;
            }
            set
            {
                // Assigning the current value returns early, so no transacted change is recorded
                // and the geometry is not reset.
                if (value == _feedbackDirection.Value)
                {
                    return;
                }

                _feedbackDirection.Value = value;
                // Geometry is updated immediately so the hotspots follow a direction change
                // without waiting for EnsureView.
                SetIconViewGeometry();
            }
        }

        /// <summary>
        /// Gets the kind of the specific.
        /// </summary>
        public override string SpecificKind
        {
            get
            {
                // For example, Reverse gives "NI.LabVIEW.VI:FeedbackNode.Left.NoEnable".
                // XmlElementName is never null here, so the result is never null.
                string helpKind = _feedbackDirection.Value == FeedbackDirection.Reverse ? ReverseKind : ForwardKind;
                return ConstructHelpIdWithHelpKind(this, helpKind);
            }
        }
        #region Overrides
        /// <summary>
        /// Gets the domain name used as the prefix of this node's help id.
        /// </summary>
        public override string DomainName
        {
            get
            {
                return "NI.LabVIEW.VI";
            }
        }

        /// <summary>
        /// Gets the documentation.
        /// </summary>
        protected override IDocumentation CreateDocumentation()
        {
            // The name is two localized strings joined by a space, for example the delay name
            // followed by the forward name.
            string feedbackDirection = FeedbackDirection == FeedbackDirection.Forward
                ? LocalizedStrings.Delay_Forward_Name
                : LocalizedStrings.Delay_Reverse_Name;

            return new DspNodeDocumentation(LocalizedStrings.Delay_Name + " " + feedbackDirection);
        }

        /// <summary>
        /// Transfers common Delay properties to a destination content. 
        /// </summary>
        /// <param name="destination"><see cref="Content"/> destination to transfer properties.</param>
        /// <param name="options">
        /// Validate <see cref="PropertyTransferOptions"/> .
        /// </param>
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);
            var destinationDelayNode = destination as Delay;
            if (destinationDelayNode != null)
            {
                // Setting DelayCount first pads using the destination's old output type.
                // InitialTokenValues is assigned last, so its padding uses the copied count and
                // the copied output type, and it replaces the earlier padding.
                destinationDelayNode.DelayCount = DelayCount;
                destinationDelayNode.InputTerminal.DataType = this.InputTerminal.DataType;
                destinationDelayNode.OutputTerminal.DataType = this.OutputTerminal.DataType;
                destinationDelayNode.InitialTokenValues = this.InitialTokenValues;
            }
        }

        #endregion

        #region Fields
        /// <summary>
        /// Default delay count
        /// </summary>
        public const int DefaultDelay = 1;

        /// <summary>
        /// Reverse Kind
        /// </summary>
        private const string ReverseKind = "FeedbackNode.Left.NoEnable";

        /// <summary>
        /// Forward Kind
        /// </summary>
        private const string ForwardKind = "FeedbackNode.Right.NoEnable";

        /// <summary>
        /// Node Width
        /// </summary>
        private const float NodeWidth = 30;

        /// <summary>
        /// Node Height
        /// </summary>
        private const float NodeHeight = 20;

        /// <summary>
        /// <see cref="TransactedProperty{T}"/> field for the count of cycles to delay.
        /// </summary>
        private readonly TransactedProperty<int> _delayCount;

        /// <summary>
        /// <see cref="TransactedProperty{T}"/> field for the initial token values.
        /// </summary>
        private readonly TransactedProperty<string> _initialTokenValues;

        /// <summary>
        /// <see cref="TransactedProperty{T}"/> field for the enum representing the feedback direction.
        /// </summary>
        private readonly TransactedProperty<FeedbackDirection> _feedbackDirection;
        #endregion
    }
}
