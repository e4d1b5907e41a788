using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new: a node terminal (mostly an output) whose type the user may configure: the override kind, the desired
    // type, the word-length reduction mode and the output limits that the DFIR builder turns into overrides of the
    // DFIR terminal, and whether its value is inverted. Its owner (IConfigurableTerminalOwner) says what it may
    // configure. Each setting is undoable.
    public class ConfigurableTerminal : NodeTerminal, IConfigurableTerminal, IConfigurableTerminalState
    {
        private TypeOverrideKind _typeOverrideKind = TypeOverrideKind.None;
        private ValriTor _desiredType = ValriTor.Unset;
        private WordLengthReductionMode _wordLengthReductionMode;
        private int _fixedPointGuardBits = -1;
        private FixedPointOutputLimitsStrategy _fixedPointOutputLimitsStrategy;
        private int _fixedPointRangeLimit;
        private FixedPointWordLengthLimit _fixedPointWordLengthLimit = FixedPointWordLengthLimit.FixedPointRange;
        private int _fixedPointWordLengthLimitOffset;
        private bool _inverted;

        /// <summary>Initializes a new instance of the <see cref="ConfigurableTerminal"/> class.</summary>
        /// <param name="direction">The direction.</param>
        /// <param name="dataType">The data type.</param>
        /// <param name="terminalIdentifier">The identifier.</param>
        public ConfigurableTerminal(Direction direction, ValriTor dataType, string terminalIdentifier)
            : this(direction, dataType, terminalIdentifier, default(SMPoint))
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ConfigurableTerminal"/> class.</summary>
        /// <param name="direction">The direction.</param>
        /// <param name="dataType">The data type.</param>
        /// <param name="terminalIdentifier">The identifier.</param>
        /// <param name="hotspot">The hotspot.</param>
        public ConfigurableTerminal(Direction direction, ValriTor dataType, string terminalIdentifier, SMPoint hotspot)
            : base(direction, dataType, terminalIdentifier, hotspot)
        {
        }

        /// <summary>Creates an output terminal (238's IP nodes add theirs so, then set its identifier).</summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The terminal.</returns>
        public static ConfigurableTerminal CreateConfigurableTerminal(IElementCreateInfo info)
        {
            var terminal = new ConfigurableTerminal(Direction.Output, ValriTor.Unset, null);
            terminal.Initialize(info);
            return terminal;
        }

        /// <inheritdoc />
        public ConfigurableTerminalCapabilities ConfigurableTerminalCapabilities =>
            (Owner as IConfigurableTerminalOwner)?.GetConfigurableTerminalCapabilities(this) ?? ConfigurableTerminalCapabilities.None;

        /// <summary>Gets whether the terminal's type or inversion was configured.</summary>
        public bool IsConfigured => TypeOverrideKind != TypeOverrideKind.None || Inverted;

        /// <inheritdoc />
        public TypeOverrideKind TypeOverrideKind
        {
            get { return _typeOverrideKind; }
            set { SetValue(nameof(TypeOverrideKind), ref _typeOverrideKind, value, v => _typeOverrideKind = v); }
        }

        /// <inheritdoc />
        public ValriTor DesiredType
        {
            get { return _desiredType; }
            set { SetValue(nameof(DesiredType), ref _desiredType, value, v => _desiredType = v); }
        }

        /// <inheritdoc />
        public ValriTor CurrentDataType => DataType;

        public WordLengthReductionMode WordLengthReductionMode
        {
            get { return _wordLengthReductionMode; }
            set { SetValue(nameof(WordLengthReductionMode), ref _wordLengthReductionMode, value, v => _wordLengthReductionMode = v); }
        }

        /// <inheritdoc />
        public int FixedPointGuardBits
        {
            get { return _fixedPointGuardBits; }
            set { SetValue(nameof(FixedPointGuardBits), ref _fixedPointGuardBits, value, v => _fixedPointGuardBits = v); }
        }

        /// <inheritdoc />
        public FixedPointOutputLimitsStrategy FixedPointOutputLimitsStrategy
        {
            get { return _fixedPointOutputLimitsStrategy; }
            set { SetValue(nameof(FixedPointOutputLimitsStrategy), ref _fixedPointOutputLimitsStrategy, value, v => _fixedPointOutputLimitsStrategy = v); }
        }

        /// <inheritdoc />
        public int FixedPointRangeLimit
        {
            get { return _fixedPointRangeLimit; }
            set { SetValue(nameof(FixedPointRangeLimit), ref _fixedPointRangeLimit, value, v => _fixedPointRangeLimit = v); }
        }

        /// <inheritdoc />
        public FixedPointWordLengthLimit FixedPointWordLengthLimit
        {
            get { return _fixedPointWordLengthLimit; }
            set { SetValue(nameof(FixedPointWordLengthLimit), ref _fixedPointWordLengthLimit, value, v => _fixedPointWordLengthLimit = v); }
        }

        /// <inheritdoc />
        public int FixedPointWordLengthLimitOffset
        {
            get { return _fixedPointWordLengthLimitOffset; }
            set { SetValue(nameof(FixedPointWordLengthLimitOffset), ref _fixedPointWordLengthLimitOffset, value, v => _fixedPointWordLengthLimitOffset = v); }
        }

        /// <inheritdoc />
        public bool Inverted
        {
            get { return _inverted; }
            set { SetValue(nameof(Inverted), ref _inverted, value, v => _inverted = v); }
        }

        private void SetValue<T>(string propertyName, ref T field, T value, System.Action<T> setter)
        {
            if (!Equals(field, value))
            {
                var oldValue = field;
                field = value;
                TransactionRecruiter.EnlistPropertyItem(this, propertyName, oldValue, value, (v, _) => setter(v));
            }
        }
    }
}
