/*
 * Models a breakpoint condition on a numeric wire that compares the wire value against one value
 * or against a left/right pair, depending on Mode. Entered values are kept in the type they were
 * entered in, together with that type. The public value getters convert them to the current wire
 * type, and the pair falls back to defaults when the converted pair is invalid. Value setters
 * route through SetEnteredValueCore, and each real change is enlisted with TransactionRecruiter.
 * Every setter except those for WireType and EnteredValueType throws when CanBeEnabled is false.
 * Changing Mode coerces the left/right operators into the set allowed for that mode, and
 * GetSerializablePropertiesForExecution hands the values for the active mode to execution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Defines how break based on a numeric wire value by comparing against single, or ranges of, values.
    /// </summary>
    public sealed class NumericBreakpointCondition : BreakpointCondition, IDataTypeReferenceOwner
    {
        /// <summary>
        /// The name of the class
        /// </summary>
        private const string ElementName = "NumericBreakpointCondition";

        /// <summary>
        /// Stores the keyword associated with the class
        /// </summary>
        public static readonly BindingKeyword NumericBreakpointConditionKeyword = new BindingKeyword(ElementName, "http://www.ni.com/MocCommon");

        /// <summary>
        /// PropertySymbol for Mode
        /// </summary>
        public static readonly PropertySymbol ModeSymbol = ExposeStaticProperty<NumericBreakpointCondition>(
            "Mode",
            obj => obj.Mode,
            (obj, value) => obj.Mode = (NumericBreakpointConditionMode) value,
            PropertySerializers.CreateEnumSerializer<NumericBreakpointConditionMode>(),
            NumericBreakpointConditionMode.SingleValue);

        /// <summary>
        /// PropertySymbol for SingleValue
        /// </summary>
        public static readonly PropertySymbol SingleValueSymbol = ExposeStaticProperty<NumericBreakpointCondition>(
            "SingleValue",
            obj => obj._enteredSingleValue,
            (obj, value) => obj._enteredSingleValue = value,
            PropertySerializers.DataValueSerializer,
            null,
            PropertySymbolAttributes.AutomationIgnore);

        /// <summary>
        /// PropertySymbol for SingleValueOperator
        /// </summary>
        public static readonly PropertySymbol SingleValueOperatorSymbol = ExposeStaticProperty<NumericBreakpointCondition>(
            "SingleValueOperator",
            obj => obj.SingleValueOperator,
            (obj, value) => obj.SingleValueOperator = (NumericComparisonOperator) value,
            PropertySerializers.CreateEnumSerializer<NumericComparisonOperator>(),
            NumericComparisonOperator.Equal);

        /// <summary>
        /// PropertySymbol for LeftValue
        /// </summary>
        public static readonly PropertySymbol LeftValueSymbol = ExposeStaticProperty<NumericBreakpointCondition>(
            "LeftValue",
            obj => obj._enteredLeftValue,
            (obj, value) => obj._enteredLeftValue = value,
            PropertySerializers.DataValueSerializer,
            null,
            PropertySymbolAttributes.AutomationIgnore);

        /// <summary>
        /// PropertySymbol for LeftValueOperator
        /// </summary>
        public static readonly PropertySymbol LeftValueOperatorSymbol = ExposeStaticProperty<NumericBreakpointCondition>(
            "LeftValueOperator",
            obj => obj.LeftValueOperator,
            (obj, value) => obj.LeftValueOperator = (NumericComparisonOperator) value,
            PropertySerializers.CreateEnumSerializer<NumericComparisonOperator>(),
            NumericComparisonOperator.LessThanOrEqual);

        /// <summary>
        /// PropertySymbol for RightValue
        /// </summary>
        public static readonly PropertySymbol RightValueSymbol = ExposeStaticProperty<NumericBreakpointCondition>(
            "RightValue",
            obj => obj._enteredRightValue,
            (obj, value) => obj._enteredRightValue = value,
            PropertySerializers.DataValueSerializer,
            null,
            PropertySymbolAttributes.AutomationIgnore);

        /// <summary>
        /// PropertySymbol for RightValueOperator
        /// </summary>
        public static readonly PropertySymbol RightValueOperatorSymbol = ExposeStaticProperty<NumericBreakpointCondition>(
            "RightValueOperator",
            obj => obj.RightValueOperator,
            (obj, value) => obj.RightValueOperator = (NumericComparisonOperator) value,
            PropertySerializers.CreateEnumSerializer<NumericComparisonOperator>(),
            NumericComparisonOperator.GreaterThanOrEqual);

        /// <summary>
        /// PropertySymbol for WireType
        /// </summary>
        public static readonly PropertySymbol WireTypeSymbol = ExposeStaticProperty<NumericBreakpointCondition>(
            "WireType",
            obj => obj.WireType,
            (obj, value) =>
            {
                // A null value leaves WireType unchanged. A non-null one goes through the private
                // WireType setter, which enlists a property-changed notification only when the
                // type actually differs.
                if (value != null)
                {
                    obj.WireType = (ValriTor) value;
                }
            },
            PropertySerializers.DataTypeSerializer,
            ValriTor.Unset);

        /// <summary>
        /// PropertySymbol for EnteredValueType
        /// </summary>
        public static readonly PropertySymbol EnteredValueTypeSymbol = ExposeStaticProperty<NumericBreakpointCondition>(
            "EnteredValueType",
            obj => obj._enteredValueType,
            (owner, value) =>
            {
                // Unlike the WireType symbol, this writes the field directly, so restoring the
                // entered type through the symbol enlists no transaction item. A null value is
                // ignored here too.
                if (value != null)
                {
                    owner._enteredValueType = (ValriTor) value;
                }
            },
            PropertySerializers.DataTypeSerializer,
            ValriTor.Unset);

        public override XName XmlElementName
        {
            // Same element name and namespace as the XmlParserFactoryMethod attribute on Create
            // and as NumericBreakpointConditionKeyword.
            get { return XName.Get(ElementName, "http://www.ni.com/MocCommon"); }
        }

        /// <summary>
        /// Serves both as the registered XML parser factory and as the entry point used by
        /// NumericBreakpointConditionFactory. The constructor is private, so within this class
        /// Initialize always runs on a new instance.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
        public static NumericBreakpointCondition Create(IElementCreateInfo elementCreateInfo)
        {
            var newBreakpointCondition = new NumericBreakpointCondition();
            newBreakpointCondition.Initialize(elementCreateInfo);
            return newBreakpointCondition;
        }

        protected override void Initialize(IElementCreateInfo info)
        {
            // Base initialization runs first, before any field of this class is given its default.
            base.Initialize(info);

            // Initialize properties here to ensure property symbole changed handler nofications trigger
            // Initialize default values directly (instead of through setter) to prevent creating unwanted null object
            _mode = (NumericBreakpointConditionMode)ModeSymbol.GetDefaultValue(this);
            _singleValueOperator = (NumericComparisonOperator)SingleValueOperatorSymbol.GetDefaultValue(this);
            _leftValueOperator = (NumericComparisonOperator)LeftValueOperatorSymbol.GetDefaultValue(this);
            _rightValueOperator = (NumericComparisonOperator)RightValueOperatorSymbol.GetDefaultValue(this);
            // Both types start at their symbols' default, ValriTor.Unset, until parsing or the
            // create info supplies a real type.
            _wireType = (ValriTor)WireTypeSymbol.GetDefaultValue(this);
            _enteredValueType = (ValriTor)EnteredValueTypeSymbol.GetDefaultValue(this);

            // When parsing, the property symbols restore entered values, types and operators from
            // the serialized data, so no create info is read and no defaults are computed.
            if (info.ForParse)
            {
                return;
            }

            // Outside parsing, a NumericBreakpointConditionCreateInfo service must be present,
            // because First() throws InvalidOperationException on an empty sequence.
            var createInfo = info.QueryService<NumericBreakpointConditionCreateInfo>().First();
            // WireType must be set before the defaults below, because each default is produced by
            // ConvertValueToWireType using the current WireType.
            WireType = createInfo.WireType;

            // Defaults are written to the fields directly, bypassing SetEnteredValueCore and its
            // transaction enlistment. For example, a signed integer wire starts with 0, -1 and 1,
            // and an unsigned one with 0, 0 and 1.
            _enteredSingleValue = GetDefaultSingleValue();
            _enteredLeftValue = GetDefaultLeftValue();
            _enteredRightValue = GetDefaultRightValue();
            // All three entered values were just converted to WireType, so recording it as the
            // entered type keeps the rule, asserted in CheckModel, that every entered value is of
            // _enteredValueType.
            _enteredValueType = WireType;
        }

        /// <summary>
        /// Private so that, within this class, only Create constructs instances.
        /// </summary>
        private NumericBreakpointCondition()
        {
        }

        /// <summary>
        /// SingleValue mode uses SingleValue and SingleValueOperator. BetweenValues and
        /// OutsideValues use the left/right values and their operators.
        /// </summary>
        public NumericBreakpointConditionMode Mode
        {
            get { return _mode; }
            set
            {
                // Throws InvalidOperationException when CanBeEnabled is false, even if the new
                // mode equals the current one.
                ThrowIfCannotBeEnabled();
                if (_mode != value)
                {
                    var oldMode = _mode;
                    _mode = value;
                    // The mode item is enlisted before coercion, so any operator changes made by
                    // coercion enlist their own items after it.
                    EnlistModePropertyItem(oldMode, value);
                    // For example, switching to BetweenValues with the default operators
                    // LessThanOrEqual and GreaterThanOrEqual reverses them to GreaterThanOrEqual
                    // and LessThanOrEqual.
                    CoerceOperatorsToBeAllowedForMode();
                }

                void EnlistModePropertyItem(NumericBreakpointConditionMode oldValue, NumericBreakpointConditionMode newValue)
                {
                    // The undo/redo callback writes the field directly, so replaying the item
                    // neither checks CanBeEnabled nor re-coerces the operators.
                    TransactionRecruiter.EnlistPropertyItem(this, "Mode", oldValue, newValue, (v, reason) => _mode = v,
                        FlagsObject<TransactionHints>.None);
                }
            }
        }

        public object SingleValue
        {
            // Converts the entered value to the current wire type. Unlike LeftValue and
            // RightValue, there is no fallback to a default here.
            get { return ConvertValueToWireType(_enteredSingleValue); }
            set
            {
                // If the wire type changed since the values were entered, the other two values are
                // rewritten in the wire type first. After EnteredValueType is updated below, all
                // three entered values then share one type.
                if (EnteredValueType != WireType)
                {
                    // These getters already apply the range fallback, so an invalid stored pair is
                    // rewritten as the default pair.
                    var leftValue = LeftValue;
                    var rightValue = RightValue;
                    SetEnteredLeftValue(leftValue);
                    SetEnteredRightValue(rightValue);
                }
                // Throws ArgumentException when value is not of WireType, and
                // InvalidOperationException when CanBeEnabled is false. Nothing changes if the
                // value equals the stored one.
                SetEnteredSingleValue(value);
                // Enlisted as its own undoable item, and only when the type actually differs.
                EnteredValueType = WireType;
            }
        }

        public NumericComparisonOperator SingleValueOperator
        {
            get { return _singleValueOperator; }
            set
            {
                // Same pattern as Mode: the guard runs first, and an item is enlisted only on a
                // real change, with an undo callback that writes the field directly.
                ThrowIfCannotBeEnabled();
                if (_singleValueOperator != value)
                {
                    var oldOperator = _singleValueOperator;
                    _singleValueOperator = value;
                    EnlistSingleValueOperatorPropertyItem(oldOperator, value);
                }

                void EnlistSingleValueOperatorPropertyItem(NumericComparisonOperator oldValue, NumericComparisonOperator newValue)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "SingleValueOperator", oldValue, newValue, (v, reason) => _singleValueOperator = v,
                        FlagsObject<TransactionHints>.None);
                }
            }
        }

        public object LeftValue
        {
            get
            {
                // Both sides are converted so that the range check sees the pair as the getters
                // report it. For example, on a signed wire with entered left 5 and right 3, the
                // check fails and -1 is returned.
                var leftValue = ConvertValueToWireType(_enteredLeftValue);
                var rightValue = ConvertValueToWireType(_enteredRightValue);
                // RightValue makes the identical check, so the left and right values always fall
                // back together as a pair.
                return AreAllowedLeftAndRightValues(leftValue, rightValue) ? leftValue : GetDefaultLeftValue();
            }
            set
            {
                if (EnteredValueType != WireType)
                {
                    // Same realignment as in SingleValue, applied to the single and right values.
                    var singleValue = SingleValue;
                    var rightValue = RightValue;
                    SetEnteredSingleValue(singleValue);
                    SetEnteredRightValue(rightValue);
                }
                SetEnteredLeftValue(value);
                EnteredValueType = WireType;
            }
        }

        public NumericComparisonOperator LeftValueOperator
        {
            get { return _leftValueOperator; }
            set
            {
                ThrowIfCannotBeEnabled();
                if (_leftValueOperator != value)
                {
                    var oldOperator = _leftValueOperator;
                    _leftValueOperator = value;
                    EnlistLeftValueOperatorPropertyItem(oldOperator, value);
                }

                void EnlistLeftValueOperatorPropertyItem(NumericComparisonOperator oldValue, NumericComparisonOperator newValue)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "LeftValueOperator", oldValue, newValue, (v, reason) => _leftValueOperator = v,
                        FlagsObject<TransactionHints>.None);
                }
            }
        }

        public object RightValue
        {
            get
            {
                var leftValue = ConvertValueToWireType(_enteredLeftValue);
                var rightValue = ConvertValueToWireType(_enteredRightValue);
                // Falls back to GetDefaultRightValue, which is 1 in the wire type, under exactly
                // the conditions in which LeftValue falls back.
                return AreAllowedLeftAndRightValues(leftValue, rightValue) ? rightValue : GetDefaultRightValue();
            }
            set
            {
                if (EnteredValueType != WireType)
                {
                    var singleValue = SingleValue;
                    var leftValue = LeftValue;
                    SetEnteredSingleValue(singleValue);
                    SetEnteredLeftValue(leftValue);
                }
                // Stored as entered, without any check against the left value. An out-of-order
                // pair is handled only by the getters' fallback and by the CheckModel assertion.
                SetEnteredRightValue(value);
                EnteredValueType = WireType;
            }
        }

        public NumericComparisonOperator RightValueOperator
        {
            get { return _rightValueOperator; }
            set
            {
                ThrowIfCannotBeEnabled();
                if (_rightValueOperator != value)
                {
                    var oldOperator = _rightValueOperator;
                    _rightValueOperator = value;
                    EnlistRightValueOperatorPropertyItem(oldOperator, value);
                }

                void EnlistRightValueOperatorPropertyItem(NumericComparisonOperator oldValue, NumericComparisonOperator newValue)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "RightValueOperator", oldValue, newValue, (v, reason) => _rightValueOperator = v,
                        FlagsObject<TransactionHints>.None);
                }
            }
        }

        public override string ReferenceName
        {
            get { return ElementName; }
        }

        public ValriTor WireType
        {
            get { return _wireType; }
            // The setter is called only from Initialize, HandleWireDataTypeChangeCore and
            // WireTypeSymbol. It enlists only a property-changed notification, with no undo
            // callback, unlike EnteredValueType.
            private set
            {
                if (_wireType != value)
                {
                    _wireType = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, "WireType");
                }
            }
        }

        /// <summary>
        /// Records the type in which the entered values are stored. It can lag behind WireType
        /// after the wire changes, until one of the value setters realigns it.
        /// </summary>
        private ValriTor EnteredValueType
        {
            get { return _enteredValueType; }
            set
            {
                if (_enteredValueType != value)
                {
                    var oldValue = _enteredValueType;
                    _enteredValueType = value;
                    // The undo callback writes the field directly, so undo restores the old
                    // entered type without any notification of its own.
                    TransactionRecruiter.EnlistPropertyItem(this, "EnteredValueType", oldValue, value, (v, reason) => _enteredValueType = v,
                        FlagsObject<TransactionHints>.None);
                }
            }
        }

        public override BindingKeyword BreakpointConditionKeyword
        {
            get { return NumericBreakpointConditionKeyword; }
        }

        /// <summary>
        /// Values are read through the public getters, so execution receives them converted to
        /// WireType and with the left/right fallback applied.
        /// </summary>
        public override IEnumerable<SerializableBreakpointConditionProperty> GetSerializablePropertiesForExecution()
        {
            using (AcquireModelReadLock())
            {
                var serializablesProperties = new List<SerializableBreakpointConditionProperty>();

                serializablesProperties.Add(new SerializableBreakpointConditionProperty(ConditionKindPropertyName, GetType().Name));
                serializablesProperties.Add(new SerializableBreakpointConditionProperty("WireType", WireType));
                serializablesProperties.Add(new SerializableBreakpointConditionProperty("Mode", Mode));

                // Only the properties of the active mode are sent. BetweenValues and OutsideValues
                // send the same four entries and are told apart by the Mode entry.
                if (Mode == NumericBreakpointConditionMode.SingleValue)
                {
                    serializablesProperties.Add(new SerializableBreakpointConditionProperty("SingleValue", SingleValue));
                    serializablesProperties.Add(new SerializableBreakpointConditionProperty("SingleValueOperator", SingleValueOperator));
                }
                else
                {
                    serializablesProperties.Add(new SerializableBreakpointConditionProperty("LeftValue", LeftValue));
                    serializablesProperties.Add(new SerializableBreakpointConditionProperty("RightValue", RightValue));
                    serializablesProperties.Add(new SerializableBreakpointConditionProperty("LeftValueOperator", LeftValueOperator));
                    serializablesProperties.Add(new SerializableBreakpointConditionProperty("RightValueOperator", RightValueOperator));
                }

                return serializablesProperties;
            }
        }

        /// <summary>
        /// Guard used by the Mode and operator setters and by SetEnteredValueCore. The WireType and
        /// EnteredValueType setters do not call it.
        /// </summary>
        private void ThrowIfCannotBeEnabled()
        {
            if (!CanBeEnabled)
            {
                throw new InvalidOperationException("Property cannot be set when breakpoint condition cannot be enabled.");
            }
        }

        public static bool SupportsDataType(ValriTor dataType)
        {
            // Integer and real floating-point types qualify, and every other type is rejected.
            // NumericBreakpointConditionFactory uses this check as well.
            return dataType.IsInteger() || dataType.IsRealFloatingPoint();
        }

        protected override bool SupportsAssociatedWireDataType(ValriTor wireDataType)
        {
            return SupportsDataType(wireDataType);
        }

        protected override void HandleWireDataTypeChangeCore()
        {
            // Only WireType changes here. The entered values and EnteredValueType keep their old
            // type, and the notifications signal that the getters now convert to the new type.
            if (CanBeEnabled)
            {
                WireType = AssociatedWire.DataType;
                TransactionRecruiter.EnlistPropertyChanged(this, "SingleValue");
                TransactionRecruiter.EnlistPropertyChanged(this, "LeftValue");
                TransactionRecruiter.EnlistPropertyChanged(this, "RightValue");
            }
            else
            {
                // When CanBeEnabled is false, WireType becomes Unset, while the entered values
                // stay stored in their own type.
                WireType = ValriTor.Unset;
            }
        }

        // We store the entered value to allow users to change types without losing entered value.

        // The entered value in its original type. E.g. a 32 bit entered value if the wire value is 32 bit signed int
        private object _enteredSingleValue;

        // The entered left value of the outside values mode in its original type.
        private object _enteredLeftValue;

        // The entered right value of the outside values mode in its original type.
        private object _enteredRightValue;

        // The type for this specific wire data type value condition. The _enteredValueType can be different from the current
        // WireType.
        private ValriTor _enteredValueType;
        /// <summary>
        /// Type of the associated wire. The getters convert to it, and SetEnteredValueCore requires
        /// new values to be of it.
        /// </summary>
        private ValriTor _wireType;

        /// <summary>
        /// The mode and operators get their defaults in Initialize from the property symbols:
        /// SingleValue, Equal, LessThanOrEqual and GreaterThanOrEqual.
        /// </summary>
        private NumericBreakpointConditionMode _mode;
        private NumericComparisonOperator _singleValueOperator;
        private NumericComparisonOperator _leftValueOperator;
        private NumericComparisonOperator _rightValueOperator;

        private object GetDefaultSingleValue()
        {
            return ConvertValueToWireType(0);
        }

        private object GetDefaultLeftValue()
        {
            // Signed types default to -1 and unsigned types to 0, so the default pair is (-1, 1)
            // or (0, 1), which passes the left <= right check.
            return ConvertValueToWireType(WireType.IsSigned() ? -1 : 0);
        }

        private object GetDefaultRightValue()
        {
            return ConvertValueToWireType(1);
        }

        private void SetEnteredSingleValue(object value)
        {
            SetEnteredValueCore("SingleValue", _enteredSingleValue, value, v => _enteredSingleValue = v);
        }

        private void SetEnteredLeftValue(object value)
        {
            SetEnteredValueCore("LeftValue", _enteredLeftValue, value, v => _enteredLeftValue = v);
        }

        private void SetEnteredRightValue(object value)
        {
            SetEnteredValueCore("RightValue", _enteredRightValue, value, v => _enteredRightValue = v);
        }

        /// <summary>
        /// Shared by the three value setters. A value equal to the current one is a no-op;
        /// otherwise the value must be of WireType, is stored, and is enlisted with an undo
        /// callback that reapplies it through the same field setter.
        /// </summary>
        private void SetEnteredValueCore(string propertyName, object currentValue, object newValue, Action<object> setValue)
        {
            ThrowIfCannotBeEnabled();
            // Equals on a boxed numeric compares the type as well as the number, so, for example,
            // an Int32 5 and an Int64 5 count as different and reach the type check.
            if (!currentValue.Equals(newValue))
            {
                ThrowIfValueTypeIsNotWireType(newValue);
                // The field is set before enlisting, and the enlisted item carries the previous
                // value for undo.
                setValue(newValue);
                TransactionRecruiter.EnlistPropertyItem(this, propertyName, currentValue, newValue, (v, reason) => setValue(v), FlagsObject<TransactionHints>.None);
            }
        }

        private object ConvertValueToWireType(object value)
        {
            return DataServices.ConvertData(value, WireType);
        }

        private void ThrowIfValueTypeIsNotWireType(object value)
        {
            if (!IsValueOfWireType(value))
            {
                throw new ArgumentException("Data type must match wire data type");
            }
        }

        private bool IsValueOfWireType(object value)
        {
            return DataServices.IsValueForValriTor(value, WireType);
        }

        /// <summary>
        /// Writes the fields directly, with no transaction or notification. Any symbol other than
        /// the two type symbols is ignored.
        /// </summary>
        void IDataTypeReferenceOwner.SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            if (symbol.Equals(WireTypeSymbol))
            {
                _wireType = dataType;
            }
            else if (symbol.Equals(EnteredValueTypeSymbol))
            {
                _enteredValueType = dataType;
            }
        }

        ValriTor IDataTypeReferenceOwner.GetOwnedDataType(PropertySymbol symbol)
        {
            // Any symbol other than WireTypeSymbol yields _enteredValueType.
            return symbol.Equals(WireTypeSymbol) ? _wireType : _enteredValueType;
        }

        public override bool CheckModel(ValidationContext context)
        {
            // The assertions apply only when the condition can be enabled; otherwise only the base
            // checks run.
            if (CanBeEnabled)
            {
                context.Assert(AreAllEnteredValuesOfEnteredValueType());
                if (Mode != NumericBreakpointConditionMode.SingleValue)
                {
                    context.Assert(IsAllowedLeftValueOperator(LeftValueOperator));
                    context.Assert(IsAllowedRightValueOperator(RightValueOperator));
                }
                // Checked on the raw entered values in every mode, not only in the two range
                // modes.
                context.Assert(IsLessThanOrEqualTo(_enteredLeftValue, _enteredRightValue));
            }
            return base.CheckModel(context);
        }

        private bool AreAllEnteredValuesOfEnteredValueType()
        {
            return DataServices.IsValueForValriTor(_enteredSingleValue, _enteredValueType) &&
                    DataServices.IsValueForValriTor(_enteredLeftValue, _enteredValueType) &&
                    DataServices.IsValueForValriTor(_enteredRightValue, _enteredValueType);
        }

        internal bool AreAllowedLeftAndRightValues(object leftValue, object rightValue)
        {
            // Short-circuits, so the comparison runs only when both values are of the wire type. A
            // boxed numeric's CompareTo throws ArgumentException for an argument of another type.
            return IsValueOfWireType(leftValue) && IsValueOfWireType(rightValue) && IsLessThanOrEqualTo(leftValue, rightValue);
        }

        private bool IsLessThanOrEqualTo(object leftValue, object rightValue)
        {
            // Requires leftValue to implement IComparable and rightValue to be of a type it can
            // compare with.
            var comparable = (IComparable) leftValue;
            return comparable.CompareTo(rightValue) <= 0;
        }

        private void CoerceOperatorsToBeAllowedForMode()
        {
            // SingleValue needs no coercion, and any other mode throws InvalidOperationException.
            switch (Mode)
            {
                case NumericBreakpointConditionMode.SingleValue:
                    // No operators to coerce
                    break;
                case NumericBreakpointConditionMode.BetweenValues:
                case NumericBreakpointConditionMode.OutsideValues:
                    CoerceLeftValueOperatorIfNecessary();
                    CoerceRightValueOperatorIfNecessary();
                    break;
                default:
                    throw new InvalidOperationException($"{Mode} is not expected.");
            }
        }

        private void CoerceLeftValueOperatorIfNecessary()
        {
            // Reversing is enough when the operator points the wrong way. For example,
            // OutsideValues allows only LessThan or LessThanOrEqual on the left, so GreaterThan
            // becomes LessThan. An operator with no reverse, such as Equal, throws in
            // GetReversedOperator.
            if (!IsAllowedLeftValueOperator(LeftValueOperator))
            {
                // Goes through the public setter, so the change is guarded by CanBeEnabled and
                // enlisted.
                LeftValueOperator = GetReversedOperator(LeftValueOperator);
            }
        }

        private bool IsAllowedLeftValueOperator(NumericComparisonOperator comparisonOperator)
        {
            if (Mode == NumericBreakpointConditionMode.SingleValue)
            {
                return true;
            }
            return (GetAllowedLeftValueOperators(Mode).Contains(comparisonOperator));
        }

        internal static IEnumerable<NumericComparisonOperator> GetAllowedLeftValueOperators(NumericBreakpointConditionMode mode)
        {
            // In BetweenValues the left operator must be a greater-than form, and in OutsideValues
            // a less-than form. GetAllowedRightValueOperators mirrors this. SingleValue throws, so
            // callers handle that mode before calling.
            switch (mode)
            {
                case NumericBreakpointConditionMode.BetweenValues:
                    return new[] { NumericComparisonOperator.GreaterThan, NumericComparisonOperator.GreaterThanOrEqual };
                case NumericBreakpointConditionMode.OutsideValues:
                    return new[] { NumericComparisonOperator.LessThan, NumericComparisonOperator.LessThanOrEqual };
                default:
                    throw new InvalidOperationException($"{mode} does not have a left value operator");
            }
        }

        private void CoerceRightValueOperatorIfNecessary()
        {
            // Same reversal as for the left operator. For example, in BetweenValues a right
            // GreaterThanOrEqual becomes LessThanOrEqual.
            if (!IsAllowedRightValueOperator(RightValueOperator))
            {
                RightValueOperator = GetReversedOperator(RightValueOperator);
            }
        }

        private bool IsAllowedRightValueOperator(NumericComparisonOperator comparisonOperator)
        {
            if (Mode == NumericBreakpointConditionMode.SingleValue)
            {
                return true;
            }
            return (GetAllowedRightValueOperators(Mode).Contains(comparisonOperator));
        }

        internal static IEnumerable<NumericComparisonOperator> GetAllowedRightValueOperators(NumericBreakpointConditionMode mode)
        {
            switch (mode)
            {
                case NumericBreakpointConditionMode.BetweenValues:
                    return new[] { NumericComparisonOperator.LessThan, NumericComparisonOperator.LessThanOrEqual };
                case NumericBreakpointConditionMode.OutsideValues:
                    return new[] { NumericComparisonOperator.GreaterThan, NumericComparisonOperator.GreaterThanOrEqual };
                default:
                    throw new InvalidOperationException($"{mode} does not have a right value operator");
            }
        }

        private NumericComparisonOperator GetReversedOperator(NumericComparisonOperator operatorToReverse)
        {
            // Flips the direction and keeps the strictness, for example GreaterThanOrEqual becomes
            // LessThanOrEqual. Any other operator, including Equal, throws
            // InvalidOperationException.
            switch (operatorToReverse)
            {
                case NumericComparisonOperator.GreaterThan:
                    return NumericComparisonOperator.LessThan;
                case NumericComparisonOperator.GreaterThanOrEqual:
                    return NumericComparisonOperator.LessThanOrEqual;
                case NumericComparisonOperator.LessThan:
                    return NumericComparisonOperator.GreaterThan;
                case NumericComparisonOperator.LessThanOrEqual:
                    return NumericComparisonOperator.GreaterThanOrEqual;
                default:
                    throw new InvalidOperationException($"{operatorToReverse} cannot be reserved.");
            }
        }
    }
}
