using System;
using System.Collections.Generic;
using System.Xml.Linq;

using NationalInstruments.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using DfirNode = NationalInstruments.Dfir.Node;
using DfirRoot = NationalInstruments.Dfir.Diagram;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Defines the Counter SourceModel node.
    /// This node counts from an initial value to a limit value, incrementing by a step size
    /// based on the counter's direction and whether it is free running or has a limited count.
    /// </summary>
    public class Counter : BaseNode, IDspNodeDfirGenerator
    {
        /// <summary>
        /// The name of the element in the schema.
        /// </summary>
        private const string ElementName = "Counter";

        /// <summary>
        /// The id for the count terminal.
        /// </summary>
        private const string CountTerminalId = "count";

        /// <summary>
        /// The id for the reset terminal.
        /// </summary>
        private const string ResetTerminalId = "reset";

        /// <summary>
        /// The name of the initial value property.
        /// </summary>
        private const string InitialValuePropertyName = "InitialValue";

        /// <summary>
        /// The name of the step size property.
        /// </summary>
        private const string StepSizePropertyName = "StepSize";

        /// <summary>
        /// The name of limit value property.
        /// </summary>
        private const string LimitValuePropertyName = "LimitValue";

        /// <summary>
        /// The name of the direction property.
        /// </summary>
        private const string DirectionPropertyName = "Direction";

        /// <summary>
        /// The name of the free running property.
        /// </summary>
        private const string FreeRunningPropertyName = "FreeRunning";

        /// <summary>
        /// The name of the show reset terminal property.
        /// </summary>
        private const string ShowResetTerminalPropertyName = "ShowResetTerminal";

        /// <summary>
        /// The name of the word length property.
        /// </summary>
        private const string WordLengthPropertyName = "WordLength";

        /// <summary>
        /// Initial value of the ShowResetTerminal boolean property.
        /// </summary>
        public const bool DefaultShowResetTerminal = false;

        /// <summary>
        /// Initial value of the FreeRunning boolean property.
        /// </summary>
        public const bool DefaultFreeRunning = true;

        /// <summary>
        /// Initial value of the InitialValue uint64 property.
        /// </summary>
        public const ulong DefaultInitialValue = 0;

        /// <summary>
        /// Initial value of the limit value for the dialog and terminal.
        /// </summary>
        public const ulong DefaultLimitValue = 65535;

        /// <summary>
        /// The default word length.
        /// </summary>
        public const short DefaultWordLength = 16;

        /// <summary>
        /// Initial value of the StepSize uint64 property.
        /// </summary>
        public const ulong DefaultStepSize = 1ul;

        /// <summary>
        /// Initial value of the direction enum property.
        /// </summary>
        public const CounterDirection DefaultCounterDirection = CounterDirection.Up;

        /// <summary>
        /// Each setting is a TransactedProperty. The public setters below add the coupling between
        /// word length, limit, initial value and step size.
        /// </summary>
        private readonly OwnerComponentCollection _components;
        private readonly TransactedProperty<ulong> _initialValue;
        private readonly TransactedProperty<ulong> _stepSize;
        private readonly TransactedProperty<ulong> _limitValue;
        private readonly TransactedProperty<Boolean> _freeRunning;
        private readonly TransactedProperty<Boolean> _showResetTerminal;
        private readonly TransactedProperty<short> _wordLength;
        private readonly TransactedProperty<CounterDirection> _counterDirection;

        /// <summary>
        /// The constructor for the counter node.
        /// </summary>
        public Counter() : base()
        {
            // Create the reset terminal; it is only added to the node when it is shown
            ResetTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, ResetTerminalId);

            // The count terminal always exists on the node
            CountTerminal = new NodeTerminal(Direction.Output, PFTypes.Factory.MakeFixedPoint(false, DefaultWordLength, 0), CountTerminalId);

            // Initialize the property objects
            _components = new OwnerComponentCollection(this);
            // Only the count terminal is added at construction. UpdateTerminals adds or removes
            // the reset terminal later, according to ShowResetTerminal.
            _components.Add(CountTerminal);
            // The defaults agree with each other. A 16-bit unsigned count runs from 0 up to 65535
            // in steps of 1, and 65535 is the largest value that word length can hold.
            _initialValue = new TransactedProperty<ulong>(this, InitialValuePropertyName, DefaultInitialValue);
            _stepSize = new TransactedProperty<ulong>(this, StepSizePropertyName, DefaultStepSize);
            _limitValue = new TransactedProperty<ulong>(this, LimitValuePropertyName, DefaultLimitValue);

            _counterDirection = new TransactedProperty<CounterDirection>(this, DirectionPropertyName, DefaultCounterDirection);
            _freeRunning = new TransactedProperty<bool>(this, FreeRunningPropertyName, DefaultFreeRunning);
            _showResetTerminal = new TransactedProperty<bool>(this, ShowResetTerminalPropertyName, DefaultShowResetTerminal);
            _wordLength = new TransactedProperty<short>(this, WordLengthPropertyName, DefaultWordLength);
        }

        /// <summary>
        /// The child elements of the Counter.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _components; }
        }

        /// <summary>
        /// Create a new Counter.
        /// </summary>
        /// <param name="elementCreateInfo">Used internally for UFW.</param>
        /// <returns>New Counter instance.</returns>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static Counter Create(IElementCreateInfo elementCreateInfo)
        {
            Counter newElement = new Counter();
            newElement.Init(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Initializes the Counter and updates its terminals.
        /// </summary>
        /// <param name="info">The create information. Used internally for UFW.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Brings the reset terminal in line with ShowResetTerminal, since the constructor only
            // adds the count terminal.
            UpdateTerminals();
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
        /// The count terminal.
        /// </summary>
        public Terminal CountTerminal { get; }

        /// <summary>
        /// The terminal that allows the actor to be reset.
        /// </summary>
        private Terminal ResetTerminal { get; }

        /// <summary>
        /// The initial value of the counter.
        /// If the direction is Up, this value is the lower limit for the waveform.
        /// If the direction is Down, this value is the upper limit for the waveform.
        /// </summary>
        public ulong InitialValue
        {
            get
            {
                return _initialValue.Value;
            }
            set
            {
                // Stored before the word length and step size are adjusted, because the chain of
                // setters below reads InitialValue back.
                _initialValue.Value = value;

                // the word length should be able to represent both the initial value and the current limit value
                if (CounterDirection == CounterDirection.Down)
                {
                    // When counting down, the initial value is the largest value the counter
                    // emits, so its bit width decides the word length.
                    short limitValueBitWidth = DataTypeHelpers.GetIntegerBitWidth(value);

                    // So, we need to adjust the word length so that property handles updating the terminal
                    WordLength = limitValueBitWidth;
                }

                // Update the step size to be less than or equal to the limit - initial
                CoerceStepSize();
            }
        }

        /// <summary>
        /// The step size.  This is used to compute how large the change is on each iteration.
        /// </summary>
        public ulong StepSize
        {
            get
            {
                return _stepSize.Value;
            }
            set
            {
                // No clamping happens here. StepSize is capped only through CoerceStepSize, when
                // the initial value, limit or direction changes.
                _stepSize.Value = value;
            }
        }

        /// <summary>
        /// The upper limit, inclusive, for the counter.
        /// When the counter either exceeds or reaches this value, it is reset to its initial value.
        /// </summary>
        public ulong LimitValue
        {
            get
            {
                return _limitValue.Value;
            }
            set
            {
                // Stored first, because the word length change and the coercion below both read
                // LimitValue back.
                _limitValue.Value = value;

                // the word length should be able to represent both the initial value and the current limit value
                if (CounterDirection == CounterDirection.Up)
                {
                    // When counting up, the limit is the largest value the counter emits, so its
                    // bit width decides the word length.
                    short limitValueBitWidth = DataTypeHelpers.GetIntegerBitWidth(value);

                    // So, we need to adjust the word length so that property handles updating the terminal
                    WordLength = limitValueBitWidth;
                }

                // Update the initial value and step size to be less than or equal to the limit
                CoerceInitialValueAndStepSize();
            }
        }

        /// <summary>
        /// The direction of the counter. This is either Up or Down.
        /// </summary>
        public CounterDirection CounterDirection
        {
            get
            {
                return _counterDirection.Value;
            }
            set
            {
                // The limit is moved before coercing, so the initial value and step size are
                // checked against the limit for the new direction rather than the old one.
                _counterDirection.Value = value;

                // If the base class is Up AND it's free running, update the limit
                UpdateFreeRunningLimitValue();

                // Now, we need to coerce the values based on the initial value and limit value
                CoerceInitialValueAndStepSize();
            }
        }

        /// <summary>
        /// This will update the limit value to work with the free running state.
        /// If the counter is in free running mode, then go ahead and update the base limit value based on the counters direction.
        /// </summary>
        private void UpdateFreeRunningLimitValue()
        {
            if (FreeRunning)
            {
                // Free running spans the whole range of the count type: up to its largest integer,
                // 65535 at the default 16-bit word length, or down to 0. Assigning LimitValue goes
                // through its setter, which may change WordLength and coerce the initial value.
                LimitValue = CounterDirection == CounterDirection.Up ? (ulong)FixedPointHelperFunctions.GetFixedPointTypeMaxIntegerValue(CountTerminal.DataType) : (ulong)0;
            }
        }

        /// <summary>
        /// If true, the counter counts continuously from the initial value to the limit.
        /// </summary>
        public bool FreeRunning
        {
            get
            {
                return _freeRunning.Value;
            }
            set
            {
                // Turning free running off keeps the last limit. The limit is rewritten only when
                // free running is turned on, or when the direction or word length changes while it
                // is on.
                _freeRunning.Value = value;

                // If the base class is Up AND it's free running, update the limit
                UpdateFreeRunningLimitValue();
            }
        }

        /// <summary>
        /// The word length of the count terminal.
        /// This can only be set after initialization and before compile
        /// </summary>
        public short WordLength
        {
            get
            {
                return _wordLength.Value;
            }
            set
            {
                // This equality check ends the mutual calls. In free-running mode WordLength sets
                // LimitValue, LimitValue sets WordLength again, and the chain stops here once the
                // width no longer changes.
                if (_wordLength.Value != value)
                {
                    _wordLength.Value = value;
                    // The data type must be updated before the free-running limit, because that
                    // limit is read from CountTerminal.DataType.
                    UpdateDataType();

                    // now check the free running state
                    UpdateFreeRunningLimitValue();
                }
            }
        }

        /// <summary>
        /// This method checks the initial value and the limit value and makes sure they are both in the correct sorting order.
        /// </summary>
        private void CoerceInitialValueAndStepSize()
        {
            // we need to look at the Direction state to see how the initial Value and Limit value should be sorted.
            if (CounterDirection == CounterDirection.Up)
            {
                // Make sure the initial Value is less than or equal to the limit Value
                if (InitialValue > LimitValue)
                {
                    // When counting up, the initial value may not exceed the limit. For example,
                    // lowering the limit to 50 with an initial value of 80 moves the initial value
                    // to 50. This goes through the InitialValue setter, so the step size is
                    // coerced there as well.
                    InitialValue = LimitValue;
                }
            }
            else
            {
                // Make sure the initial value is greater than or equal to the limit value
                if (InitialValue < LimitValue)
                {
                    // When counting down, the initial value may not be below the limit, so it is
                    // raised to the limit through the InitialValue setter.
                    InitialValue = LimitValue;
                }
            }

            // then check the step size
            CoerceStepSize();
        }

        /// <summary>
        /// Check the step size to make sure it's not over the maximum allowed. Coerce it if needed.
        /// </summary>
        private void CoerceStepSize()
        {
            // An oversized step is cut to the span. For example, a step of 100 between 10 and 40
            // becomes 30.
            if (StepSize > MaximumAllowedStepSize)
            {
                StepSize = MaximumAllowedStepSize;
            }
        }

        /// <summary>
        /// Return the maximum allowed step size.
        /// The step cannot be more than the difference between the initial and limit.
        /// </summary>
        public ulong MaximumAllowedStepSize
        {
            get
            {
                // The subtraction order follows the direction: Up takes limit minus initial, Down
                // takes initial minus limit. Counting up from 10 to 100 gives a cap of 90.
                // Math.Max keeps the cap at 1 when both values are equal, so coercion never forces
                // a step of zero.
                return Math.Max(1, CounterDirection == CounterDirection.Up ? LimitValue - InitialValue : InitialValue - LimitValue);
            }
        }

        /// <summary>
        /// Returns the maximum allowed initial value.
        /// </summary>
        public ulong MaximumAllowedInitialValue
        {
            get
            {
                // the initial value could be larger than the limit if the counter direction is down.
                return CounterDirection == CounterDirection.Up ? LimitValue : ulong.MaxValue;
            }
        }

        /// <summary>
        /// Returns the minimum allowed initial value.
        /// </summary>
        public ulong MinimumAllowedInitialValue
        {
            get
            {
                // When counting up, the initial value can go down to 0. When counting down, it
                // cannot go below the limit, which matches the ordering
                // CoerceInitialValueAndStepSize keeps.
                return CounterDirection == CounterDirection.Up ? 0 : LimitValue;
            }
        }

        /// <summary>
        /// Updates the data type based on the word length.
        /// </summary>
        private void UpdateDataType()
        {
            // create the counter's data type
            CountTerminal.DataType = PFTypes.Factory.MakeFixedPoint(false, WordLength, 0);
        }

        /// <summary>
        /// When the ShowResetTerminal property is set, we also need to add the reset terminal.
        /// </summary>
        /// <param name="showResetTerminal">True if the reset terminal should be added.</param>
        public void SetShowResetTerminal(bool showResetTerminal)
        {
            // ShowResetTerminal has a private setter, so changes come through here, where the
            // terminal set is updated along with the flag. The static property setter also calls
            // this method.
            ShowResetTerminal = showResetTerminal;
            UpdateTerminals();
        }

        /// <summary>
        /// Indicates whether or not to display the reset terminal.
        /// </summary>
        public bool ShowResetTerminal
        {
            get
            {
                return _showResetTerminal.Value;
            }

            private set
            {
                _showResetTerminal.Value = value;
            }
        }

        /// <summary>
        /// Updates the manual reset terminal based on the ShowResetTerminalProperty.
        /// </summary>
        private void UpdateTerminals()
        {
            if (ShowResetTerminal)
            {
                AddComponent(ResetTerminal);
            }
            else
            {
                RemoveComponent(ResetTerminal);
            }

            // ensuring view makes sure that any added child elements are created on the diagram.
            EnsureView(EnsureViewHints.All);
        }

        /// <summary>
        /// Delivers the icon for use on a function palette.
        /// </summary>
        protected override float IconViewWidth
        {
            get { return 30f; }
        }

        /// <summary>
        /// Delivers the icon for use on a function palette.
        /// </summary>
        protected override float IconViewHeight
        {
            get { return 20f; }
        }

        /// <summary>
        /// Create a DFIR node.
        /// </summary>
        public DfirNode CreateDfir(DfirRoot owningDiagram)
        {
            // The counter width is taken from the count terminal's data type, which UpdateDataType
            // keeps in step with WordLength.
            CounterNode node = CounterNode.Create(owningDiagram,
                                            ShowResetTerminal,
                                            FreeRunning,
                                            CountTerminal.DataType.GetSizeOfTypeInBits(),
                                            LimitValue,
                                            InitialValue,
                                            StepSize,
                                            CounterDirection);

            // Initialize VIA strings
            DspDiagramDfirUtilities.InitializeActorAttributes(node, ElementName);
            return node;
        }

        #region Static Properties

        /// <summary>
        /// Exposes the InitialValue property as a static property.
        /// </summary>
        public static readonly PropertySymbol InitialValuePropertySymbol = ExposeStaticProperty<Counter>(
            InitialValuePropertyName,
            obj => obj.InitialValue,
            (obj, value) => obj.InitialValue = (ulong)value,
            PropertySerializers.UnsignedLongSerializer,
            DefaultInitialValue);

        /// <summary>
        /// Exposes the StepSize property as a static property.
        /// </summary>
        public static readonly PropertySymbol StepSizePropertySymbol = ExposeStaticProperty<Counter>(
            StepSizePropertyName,
            obj => obj.StepSize,
            (obj, value) => obj.StepSize = (ulong)value,
            PropertySerializers.UnsignedLongSerializer,
            DefaultStepSize);

        /// <summary>
        /// Exposes the LimitValue property as a static property.
        /// </summary>
        public static readonly PropertySymbol LimitValuePropertySymbol = ExposeStaticProperty<Counter>(
            LimitValuePropertyName,
            obj => obj.LimitValue,
            (obj, value) => obj.LimitValue = (ulong)value,
            PropertySerializers.UnsignedLongSerializer,
            ulong.MaxValue);

        /// <summary>
        /// Exposes the CounterDirection property as a static property.
        /// </summary>
        public static readonly PropertySymbol DirectionPropertySymbol = ExposeStaticProperty<Counter>(
            DirectionPropertyName,
            obj => obj.CounterDirection,
            (obj, value) => obj.CounterDirection = (CounterDirection)value,
            PropertySerializers.CreateEnumSerializer<CounterDirection>(),
            DefaultCounterDirection);

        /// <summary>
        /// Exposes the FreeRunning property as a static property.
        /// </summary>
        public static readonly PropertySymbol FreeRunningPropertySymbol = ExposeStaticProperty<Counter>(
            FreeRunningPropertyName,
            obj => obj.FreeRunning,
            (obj, value) => obj.FreeRunning = (bool)value,
            PropertySerializers.BooleanSerializer,
            DefaultFreeRunning);

        /// <summary>
        /// Exposes the WordLength property as a static property.
        /// </summary>
        public static readonly PropertySymbol WordLengthPropertySymbol = ExposeStaticProperty<Counter>(
            WordLengthPropertyName,
            obj => obj.WordLength,
            (obj, value) => obj.WordLength = (short)value,
            PropertySerializers.ShortSerializer,
            DefaultWordLength);

        /// <summary>
        /// Exposes the ShowResetTerminal property as a static property.
        /// </summary>
        public static readonly PropertySymbol ShowResetTerminalPropertySymbol = ExposeStaticProperty<Counter>(
            ShowResetTerminalPropertyName,
            obj => obj.ShowResetTerminal,
            (obj, value) => obj.SetShowResetTerminal((bool)value),
            PropertySerializers.BooleanSerializer,
            DefaultShowResetTerminal);

        #endregion Static Properties
    }
}
