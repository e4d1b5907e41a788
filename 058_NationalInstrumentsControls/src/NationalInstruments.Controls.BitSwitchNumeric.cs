using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

#pragma warning disable 1591

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Allows the manipulation of bitwise logic for a number.
    /// </summary>
    /// <typeparam name="TData">The data type being manipulated.</typeparam>
    [TemplatePart(Name = "PART_BitItems", Type = typeof(ItemsControl))]
    public class BitSwitchNumeric<TData> : FiniteNumericControl<TData, TData>
    {
        #region Fields
        /// <summary>
        /// Indicates whether changes should be ignored when <see cref="FiniteNumericControl{TData,TCoerce}.Value"/> updates. 
        /// Necessary to prevent an infinite loop.
        /// </summary>
        private bool _ignoreChangesFromValue;

        /// <summary>
        /// Indicates whether changes should be ignored when the bits update. Necessary
        /// to prevent an infinite loop.
        /// </summary>
        private bool _ignoreChangesFromBits;

        /// <summary>
        /// The value of <see cref="FiniteNumericControl{TData,TCoerce}.Value"/> expressed as an array of
        /// booleans. This represents the master (true) value for what the individual
        /// bit wrappers should hold.
        /// </summary>
        private BitWrapper[] _valueAsArray;

        /// <summary>
        /// Listens for padding changes.
        /// </summary>
        private DependencyPropertyListener _paddingListener;

        /// <summary>
        /// Descriptors are more efficient than Convert.
        /// </summary>
        private static IDataTypeDescriptor<TData> _mainDescriptor;

        /// <summary>
        /// Specifies the default number of rows to display.
        /// </summary>
        private const int DefaultRowCount = 4;

        /// <summary>
        /// Holds the bit items template part.
        /// </summary>
        private ItemsControl _privateBackingFieldForProperty_BitItems;

        /// <summary>
        /// Indicates whether an invalid <see cref="RowCount"/> change is being reverted.
        /// </summary>
        private bool _privateBackingFieldForProperty_RowCount_RevertingDependencyPropertyChange_SL;

        /// <summary>
        /// Indicates whether an invalid <see cref="BitLabelMode"/> change is being reverted.
        /// </summary>
        private bool _privateBackingFieldForProperty_BitLabelMode_RevertingDependencyPropertyChange_SL;

        /// <summary>
        /// Identifies the <see cref="BitTemplate"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty BitTemplateProperty;

        /// <summary>
        /// Identifies the <see cref="RowCount"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty RowCountProperty;

        /// <summary>
        /// Identifies the <see cref="BitLabelMode"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty BitLabelModeProperty;

        /// <summary>
        /// Identifies the <see cref="CustomBitLabels"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty CustomBitLabelsProperty;

        /// <summary>
        /// Identifies the <see cref="InteractionMode"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty InteractionModeProperty;

        /// <summary>
        /// The key used to set the <see cref="BitCount"/> dependency property.
        /// </summary>
        private static readonly DependencyProperty BitCountPropertyKey;

        /// <summary>
        /// Identifies the <see cref="BitCount"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty BitCountProperty;

        /// <summary>
        /// Identifies the <see cref="HiddenBitsMask"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
        public static readonly DependencyProperty HiddenBitsMaskProperty;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes static members of the <see cref="BitSwitchNumeric{TData}"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static BitSwitchNumeric()
        {
            BitTemplateProperty = DependencyProperty.Register("BitTemplate", typeof(DataTemplate), typeof(BitSwitchNumeric<TData>), new PropertyMetadata(null));
            // RowCount has no validate callback in its metadata, so an invalid value is first
            // stored and then rolled back by RowCountChangedShim.
            RowCountProperty = DependencyProperty.Register("RowCount", typeof(int), typeof(BitSwitchNumeric<TData>), new PropertyMetadata(DefaultRowCount, new PropertyChangedCallback(RowCountChangedShim)));
            BitCountPropertyKey = DependencyProperty.Register("BitCount", typeof(int), typeof(BitSwitchNumeric<TData>), new PropertyMetadata(0));
            // BitCount is read-only to callers because its setter is private, but the key and the
            // identifier are the same registered property here.
            BitCountProperty = BitCountPropertyKey;
            BitLabelModeProperty = DependencyProperty.Register("BitLabelMode", typeof(BitLabelModeOption), typeof(BitSwitchNumeric<TData>), new PropertyMetadata(BitLabelModeOption.BitPosition, new PropertyChangedCallback(BitLabelModeChangedShim)));
            CustomBitLabelsProperty = DependencyProperty.Register("CustomBitLabels", typeof(Collection<string>), typeof(BitSwitchNumeric<TData>), new PropertyMetadata(null, new PropertyChangedCallback(CustomBitLabelsChangedShim)));
            InteractionModeProperty = DependencyProperty.Register("InteractionMode", typeof(BitSwitchInteractionModes), typeof(BitSwitchNumeric<TData>), new PropertyMetadata(BitSwitchInteractionModes.ArrowKeys | BitSwitchInteractionModes.ScrollWheel | BitSwitchInteractionModes.MouseClicks, new PropertyChangedCallback(InteractionModeChangedShim)));
            // The default mask is default(TData), which compares equal to zero, so by default
            // every bit is shown and the full bit array is used as the items source.
            HiddenBitsMaskProperty = DependencyProperty.Register("HiddenBitsMask", typeof(TData), typeof(BitSwitchNumeric<TData>), new PropertyMetadata(default(TData), new PropertyChangedCallback(HiddenBitsMaskChangedShim)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BitSwitchNumeric{TData}"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO (jsmith): Caused by temporary change to make TData properties virtual.")]
        public BitSwitchNumeric() : base()
        {
            _ignoreChangesFromValue = false;
            _ignoreChangesFromBits = false;
            // The descriptor for TData has to implement IOpBitwise; for any other type the cast
            // yields null and the next line throws.
            IOpBitwise<TData> opBitwise = MainDescriptor as IOpBitwise<TData>;
            BitCount = opBitwise.BitCount;
            // BitCount has to be set first, because the array length and every position label
            // depend on it.
            AllocateValueAsArray();
        }
        #endregion

        #region Padding

        /// <summary>
        /// Derived from <see cref="Control.Padding"/> so we know when it changes.
        /// </summary>
        private void PaddingChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            OnPaddingChanged();
        }

        /// <summary>
        /// Copies <see cref="Control.Padding"/> into <see cref="_valueAsArray"/>.
        /// </summary>
        private void OnPaddingChanged()
        {
            // Padding can change before the array exists, so a null array is treated as empty.
            int arrayLength = _valueAsArray == null ? 0 : _valueAsArray.GetLength(0);
            for (int index = 0; index < arrayLength; index++)
            {
                _valueAsArray[index].Margin = Padding;
            }
        }

        #endregion

        #region MainDescriptor

        /// <summary>
        /// The descriptor for the interactive data type.
        /// </summary>
        /// <value>
        /// The main descriptor.
        /// </value>
        private static IDataTypeDescriptor<TData> MainDescriptor
        {
            get
            {
                // The cache is per closed generic type, because static fields of a generic class
                // are separate for each TData.
                if (_mainDescriptor == null)
                {
                    _mainDescriptor = DataTypeDescriptors.GetDescriptorInstance<TData>();
                }

                return _mainDescriptor;
            }
        }
        #endregion

        #region RowCount

        /// <summary>
        /// Verify that the given value lies within the acceptable range. 
        /// </summary>
        /// <param name="value">The candidate value.</param>
        /// <returns>Is the candidate value valid?</returns>
        private static bool RowCountValidate(object value)
        {
            try
            {
                // A boxed value of any other type than int throws InvalidCastException here, which
                // counts as invalid; 0 and negative row counts are also rejected.
                int intValue = (int)value;
                if (intValue < 1)
                {
                    return false;
                }
            }
            catch (InvalidCastException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Invoked when the <see cref="RowCount"/> property changes.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="TODO: remove in SL4")]
        private void OnRowCountChanged()
        {
            // The row count only affects layout, so a layout pass is all that is needed.
            UpdateLayout();
        }

        #endregion

        #region InteractionMode

        private void OnInteractionModeChanged()
        {
            BitSwitchInteractionModes interactionMode = this.InteractionMode;

            // Toggle helper properties from parent.
            IsKeyboardIncrementDecrementEnabled = interactionMode.HasFlag(BitSwitchInteractionModes.ArrowKeys);
            IsScrollWheelIncrementDecrementEnabled = interactionMode.HasFlag(BitSwitchInteractionModes.ScrollWheel);

            // Toggle helper properties relevant only to this control.
            IsReadOnly = (interactionMode == BitSwitchInteractionModes.ReadOnly);
            bool mouseClicksAllowed = interactionMode.HasFlag(BitSwitchInteractionModes.MouseClicks);
            // Mouse clicks are enforced on each bit wrapper rather than on the control.
            OnMouseClickInteractionModeChanged(mouseClicksAllowed);
        }
        #endregion

        #region BitLabelMode and CustomBitLabels

        private void OnBitLabelModeChanged()
        {
            OnBitLabelModeOrStringsChanged();
        }

        private void OnCustomBitLabelsChanged()
        {
            // Custom labels only matter in Custom mode, so in other modes the labels stay as they
            // are.
            if (BitLabelMode == BitLabelModeOption.Custom)
            {
                OnBitLabelModeOrStringsChanged();
            }
        }

        private void OnBitLabelModeOrStringsChanged()
        {
            BitLabelModeOption mode = BitLabelMode;
            int arrayLength = _valueAsArray == null ? 0 : _valueAsArray.GetLength(0);
            for (int arrayIndex = 0; arrayIndex < arrayLength; ++arrayIndex)
            {
                // Array index 0 is the most significant bit, so each label is computed from its
                // array index and not from its bit position.
                _valueAsArray[arrayIndex].PositionLabel = BitPositionAsText(arrayIndex, mode);
            }
        }

        /// <summary>
        /// Determines whether the type is signed int type.
        /// </summary>
        /// <returns><see langword="True"/> if the type is signed int type, else <see langword="false"/>.</returns>
        private static bool IsSignedIntType()
        {
            IOpSigned<TData> opSigned = MainDescriptor as IOpSigned<TData>;
            // A signed type is detected by its descriptor implementing IOpSigned, not by the type
            // itself.
            return opSigned != null;
        }

        /// <summary>
        /// Returns the label text for the given bit position.
        /// </summary>
        /// <param name="origPosition">The orig position.</param>
        /// <param name="mode">The bit label mode.</param>
        /// <returns>If not signed: a number with base 2 or 10 or 16. If signed: the plus / minus symbol or a number.</returns>
        private string BitPositionAsText(int origPosition, BitLabelModeOption mode)
        {
            // Special-case for bit-position 0 if we have a signed type.
            if (origPosition == 0 && IsSignedIntType() && !(mode == BitLabelModeOption.Custom || mode == BitLabelModeOption.BitPosition))
            {
                // Always display the sign bit as "+/-".
                return "+/-";
            }

            // Converts array index to bit position: with 32 bits, index 0 is position 31 and index
            // 31 is position 0.
            int position = BitCount - 1 - origPosition;
            switch (mode)
            {
                case BitLabelModeOption.Custom:
                    // CustomBitLabels is indexed by bit position, so label 0 belongs to the least
                    // significant bit; positions past the end of the list fall back to their
                    // numeric position.
                    if (CustomBitLabels != null && position < CustomBitLabels.Count)
                    {
                        return CustomBitLabels[position];
                    }
                    else
                    {
                        return BitPositionAsText(origPosition, BitLabelModeOption.BitPosition);
                    }

                case BitLabelModeOption.BitValueHex:
                case BitLabelModeOption.BitValueDecimal:
                    // Handle base 2/10/16.
                    ulong powerValue = 1;
                    // This computes 2^position in a ulong; it cannot overflow because the position
                    // never exceeds 63.
                    for (int count = 0; count < position; count++)
                    {
                        powerValue *= 2;
                    }

                    if (mode == BitLabelModeOption.BitValueHex)
                    {
                        // The width is padded to BitCount / 4 hex digits, so for 32 bits position
                        // 4 is shown as 0x00000010.
                        string formatString = "X" + (BitCount / 4).ToString(System.Globalization.CultureInfo.InvariantCulture);
                        return "0x" + powerValue.ToString(formatString, System.Globalization.CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        return powerValue.ToString(System.Globalization.CultureInfo.CurrentCulture);
                    }

                case BitLabelModeOption.BitPosition:
                    // bit position
                    return position.ToString(System.Globalization.CultureInfo.CurrentCulture);

                default:
                    // Any undefined mode gets an empty label.
                    return string.Empty;
            }
        }
        #endregion

        #region Element ArrayOfBool to DataType

        /// <summary>
        /// Allocates the value as array.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Wrappers are owned by the control.")]
        private void AllocateValueAsArray()
        {
            int maxRowCount = BitCount;
            _valueAsArray = new BitWrapper[maxRowCount];

            try
            {
                // This blocks bit-change feedback while the wrappers are first filled from the
                // value.
                _ignoreChangesFromBits = true;

                // Create the collection from the value, but don't hook up the propery change callbacks yet.
                for (int index = 0; index < maxRowCount; index++)
                {
                    BitWrapper boolDataItem = new BitWrapper();
                    boolDataItem.PositionLabel = BitPositionAsText(index, this.BitLabelMode);
                    boolDataItem.Margin = this.Padding;

                    _valueAsArray[index] = boolDataItem;
                }

                // The bits are filled from the value before the handlers are attached, so filling
                // them does not write Value back.
                SendValueToBits();

                // Hook up the property change callbacks.
                for (int index = 0; index < maxRowCount; index++)
                {
                    _valueAsArray[index].PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.AnyBooleanWrapper_BitValuePropertyChanged);
                }

                // BitItems is null until the template is applied; OnApplyTemplate then sets the
                // items source.
                UpdateItemsSource(BitItems, HiddenBitsMask);
            }
            finally
            {
                _ignoreChangesFromBits = false;
            }
        }

        /// <summary>
        /// Send from the individual bits to the master value.
        /// </summary>
        private void SendBitsToValue()
        {
            ulong accumulatedValue = 0;
            ulong weightOfNextBit = 1;

            bool signBitIsPresent = IsSignedIntType();
            // Index 0 holds the sign bit for signed types.
            bool signBitIsOn = signBitIsPresent && _valueAsArray[0].BitValue;

            // messageBit is the position of the bit that we process.
            // When the input type is signed, we skip the sign bit, so the lowest bit position is 1.
            // When the input type is unsigned, we process all bits, so the lowest bit position is 0.
            for (int messageBitIndex = BitCount - 1; messageBitIndex >= (signBitIsPresent ? 1 : 0); messageBitIndex--)
            {
                // Sign bit will convert bits, if present.
                if (signBitIsOn ? !_valueAsArray[messageBitIndex].BitValue : _valueAsArray[messageBitIndex].BitValue)
                {
                    accumulatedValue += weightOfNextBit;
                }

                weightOfNextBit *= 2;
            }

            if (signBitIsPresent)
            {
                // Expected convert: 0 -> 0, 1 -> -1, 2 -> -2, ...
                IOpConversion<long, TData> converterToValue = DataTypeDescriptors.GetConverter<long, TData>();
                // Bits for -5 in 32 bits: the inverted lower bits sum to 4, and -4 - 1 = -5.
                long valueInLowerBits = signBitIsOn ? -(long)accumulatedValue - 1 : (long)accumulatedValue;
                TData toSend;
                // The result of TryConvert is ignored, so a failed conversion sends
                // default(TData).
                converterToValue.TryConvert(valueInLowerBits, out toSend);

                // This will automatically invalidate the coerced value and go through normal coercing and updating.
                Value = toSend;
            }
            else
            {
                // Expected convert: 0 -> 0, 1 -> 1, 2 -> 2, ...
                IOpConversion<ulong, TData> converterToValue = DataTypeDescriptors.GetConverter<ulong, TData>();
                TData toSend;
                converterToValue.TryConvert(accumulatedValue, out toSend);

                // This will automatically invalidate the coerced value and go through normal coercing and updating.
                Value = toSend;
            }
        }

        /// <summary>
        /// ValueChanged callback.
        /// </summary>
        private void AnyBooleanWrapper_BitValuePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only BitValue changes are pushed into the value; other wrapper property changes,
            // such as Margin or label, are ignored.
            if (!_ignoreChangesFromBits && string.Compare(e.PropertyName, "BitValue", System.StringComparison.Ordinal) == 0)
            {
                try
                {
                    // This stops OnCoercedValueChanged from writing the bits back while they are
                    // the source of the change.
                    _ignoreChangesFromValue = true;
                    SendBitsToValue();
                }
                finally
                {
                    _ignoreChangesFromValue = false;
                }
            }
        }
        #endregion

        #region Element DataType to Array(ArrayOfBool)

        /// <summary>
        /// Splits the value so that the sign bit (if any) can be set separately from the other bits.
        /// Also returns by ref whether the value held a sign bit (true if critical sign bit is on).
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="signBitWasOn">if set to <see langword="true" /> [sign bit was on].</param>
        /// <returns>Returns the critical bits, discarding sign.</returns>
        private static ulong SplitSignBitAndReturnRemainingBitsAsNumber(TData value, out bool signBitWasOn)
        {
            IOpComparison<TData> opComparison = MainDescriptor as IOpComparison<TData>;
            IOpNumeric<TData> opNumeric = MainDescriptor as IOpNumeric<TData>;

            ulong returnVal;

            // sign bit has been treated specially
            if (IsSignedIntType())
            {
                // Check for negative before conversion occurs (for efficiency).
                IOpConversion<TData, long> converterToLong = DataTypeDescriptors.GetConverter<TData, long>();
                // Negativity is checked on TData directly, before converting to long.
                signBitWasOn = (opComparison.Compare(value, opNumeric.Zero) < 0);
                long signedValue;
                converterToLong.TryConvert(value, out signedValue);

                // 2s complement is done when signed.
                if (signBitWasOn)
                {
                    // Equivalent of (-5 + 9223372036854775807L + 1) unsigned, but without overflow on 9223372036854775802 -> 18446744073709551611UL.
                    returnVal = ((ulong)signedValue) & 0x7FFFFFFFFFFFFFFFUL;
                }
                else
                {
                    returnVal = (ulong)signedValue;
                }
            }
            else
            {
                // Just convert the value to a ulong.
                signBitWasOn = false;
                IOpConversion<TData, ulong> converterToULong = DataTypeDescriptors.GetConverter<TData, ulong>();
                // The result of TryConvert is ignored; the out value is whatever the converter
                // leaves on failure.
                converterToULong.TryConvert(value, out returnVal);
            }

            return returnVal;
        }

        /// <summary>
        /// Make the bits list of booleans match the value.
        /// </summary>
        private void SendValueToBits()
        {
            // Skipped while bits are driving the value, and when no array exists yet.
            if (!_ignoreChangesFromValue && _valueAsArray != null && _valueAsArray.GetLength(0) > 0)
            {
                bool signBitIsPresent = IsSignedIntType();
                bool valuePassedIsNegative;
                // The coerced value, not the raw Value, is what the bits show.
                ulong accumulatedValue = SplitSignBitAndReturnRemainingBitsAsNumber(CoercedValue, out valuePassedIsNegative);

                if (signBitIsPresent)
                {
                    _valueAsArray[0].BitValue = valuePassedIsNegative;
                }

                int messageBitIndexLimit = _valueAsArray.GetLength(0);
                // count walks from the last index down, so the least significant bit lands at the
                // end of the array; for signed types the loop runs one time fewer, so index 0
                // keeps the sign bit.
                for (int messageBitIndex = (signBitIsPresent ? 1 : 0), count = messageBitIndexLimit - 1; messageBitIndex < messageBitIndexLimit; messageBitIndex++, count--)
                {
                    _valueAsArray[count].BitValue = ((accumulatedValue & 0x1UL) == 0x1UL);
                    accumulatedValue /= 2;
                }
            }
        }

        /// <summary>
        /// Called when the coerced value has been changed.
        /// </summary>
        /// <param name="oldValue">The old value</param>
        /// <param name="newValue">The new value</param>
        protected override void OnCoercedValueChanged(TData oldValue, TData newValue)
        {
            base.OnCoercedValueChanged(oldValue, newValue);

            try
            {
                // This blocks the wrappers' change events so that showing the value does not
                // re-enter SendBitsToValue.
                _ignoreChangesFromBits = true;
                SendValueToBits();
            }
            finally
            {
                _ignoreChangesFromBits = false;
            }
        }
        #endregion

        #region Mouse clicks

        /// <summary>
        /// Called when the MouseClick interaction mode has changed either on the control 
        /// or on the individual buttons.
        /// </summary>
        /// <param name="mouseClicksAllowed">Whether the specified InteractionMode allows mouse clicks.</param>
        private void OnMouseClickInteractionModeChanged(bool mouseClicksAllowed)
        {
            if (_valueAsArray != null)
            {
                int arrayLength = _valueAsArray.GetLength(0);
                for (int arrayIndex = 0; arrayIndex < arrayLength; ++arrayIndex)
                {
                    // A wrapper is made read-only when mouse clicks are not allowed, even if the
                    // keys and scroll wheel can still change the value.
                    _valueAsArray[arrayIndex].ReadOnly = !mouseClicksAllowed;
                }
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Invoked when the template is applied.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeBitItems(ItemsControl oldBitItems, ItemsControl newBitItems)
        {
            UpdateItemsSource(newBitItems, HiddenBitsMask);
        }

        /// <summary>
        /// Looks up the template parts when the template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ItemsControl oldBitItems = BitItems;
            // The part is optional; a template without PART_BitItems leaves BitItems null, and the
            // items source is then skipped.
            _privateBackingFieldForProperty_BitItems = GetTemplateChild("PART_BitItems") as ItemsControl;
            InitializeBitItems(oldBitItems, BitItems);
            // This reapplies the coerced value, the interaction mode and the padding to the
            // wrappers after each template change.
            InitializeTemplateParts();
        }
        #endregion

        #region HiddenBitsMask

        /// <summary>
        /// Invoked when the HiddenBitsMask property is changed.
        /// </summary>
        private void OnHiddenBitsMaskChanged()
        {
            UpdateItemsSource(BitItems, HiddenBitsMask);
        }

        /// <summary>
        /// Updates the items source.
        /// </summary>
        private void UpdateItemsSource(ItemsControl bitItems, TData hiddenBitsMask)
        {
            if (bitItems != null)
            {
                // Early-out for a common value.
                IOpComparison<TData> opComparison = MainDescriptor as IOpComparison<TData>;
                IOpNumeric<TData> opNumeric = MainDescriptor as IOpNumeric<TData>;
                // Zero means nothing is hidden.
                if (opComparison.Compare(opNumeric.Zero, hiddenBitsMask) != 0)
                {
                    bool hasSignBit = false;
                    bool signBitWasOn;
                    ulong hiddenBitsAsIntegerValue = SplitSignBitAndReturnRemainingBitsAsNumber(hiddenBitsMask, out signBitWasOn);

                    if (IsSignedIntType())
                    {
                        // A negative mask is what hides the sign bit, so the sign bit stays
                        // visible only when the mask is non-negative.
                        hasSignBit = !signBitWasOn;
                    }

                    // How many bits to show?
                    ulong compareBits = hiddenBitsAsIntegerValue;
                    int visibleBits = (hasSignBit ? 1 : 0);
                    // A clear mask bit means the bit is visible; for unsigned 32 bits, a mask of
                    // 0xF hides 4 of them and leaves 28 visible.
                    for (int bitCount = 0; bitCount < BitCount - (IsSignedIntType() ? 1 : 0); bitCount++)
                    {
                        if ((compareBits & 0x1UL) == 0x0UL)
                        {
                            ++visibleBits;
                        }

                        compareBits /= 2;
                    }

                    // Create new collection.
                    BitWrapper[] newItemsSource = new BitWrapper[visibleBits];
                    if (hasSignBit)
                    {
                        newItemsSource[0] = _valueAsArray[0];
                    }

                    int messageBitIndexLimit = _valueAsArray.GetLength(0);
                    // Fills the array from the end while walking from the least significant bit,
                    // so the visible bits keep their order from most to least significant.
                    for (int messageBitIndex = messageBitIndexLimit - 1, newArrayIndex = visibleBits - 1; messageBitIndex >= (IsSignedIntType() ? 1 : 0); messageBitIndex--)
                    {
                        if ((hiddenBitsAsIntegerValue & 0x1UL) == 0x0UL)
                        {
                            newItemsSource[newArrayIndex--] = _valueAsArray[messageBitIndex];
                        }

                        hiddenBitsAsIntegerValue /= 2;
                    }

                    // The visible array holds the same wrapper instances, so toggling a visible
                    // bit still updates the value.
                    bitItems.ItemsSource = newItemsSource;
                }
                else
                {
                    // Early out when nothing is hidden to just use the entire array.
                    bitItems.ItemsSource = _valueAsArray;
                }
            }
        }
        #endregion

        /// <summary>
        /// Initializes the template parts.
        /// </summary>
        private void InitializeTemplateParts()
        {
            // Forces the bits to be resent from the coerced value now that the parts exist.
            InvalidateCoercedValue();
            OnInteractionModeChanged();
            OnPaddingChanged();

            // Hook up the padding listener once.
            if (_paddingListener == null)
            {
                _paddingListener = new DependencyPropertyListener(this, "Padding");
                _paddingListener.Changed += new System.EventHandler<DependencyPropertyListenerChangedEventArgs>(this.PaddingChanged);
            }
        }

        #region Properties

        /// <summary>
        /// Gets the items control that displays the bits.
        /// </summary>
        protected ItemsControl BitItems
        {
            get { return _privateBackingFieldForProperty_BitItems; }
        }

        /// <summary>
        /// Gets or sets the template used to display each bit.
        /// </summary>
        [Category("Appearance")]
        public DataTemplate BitTemplate
        {
            get { return (DataTemplate)GetValue(BitTemplateProperty); }
            set { SetValue(BitTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the number of rows to display.
        /// </summary>
        [Category("Appearance")]
        public int RowCount
        {
            get { return (int)GetValue(RowCountProperty); }
            set { SetValue(RowCountProperty, value); }
        }

        /// <summary>
        /// Validates and forwards changes of the <see cref="RowCount"/> property.
        /// </summary>
        private static void RowCountChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BitSwitchNumeric<TData> control = (BitSwitchNumeric<TData>)d;
            // This ignores the change that comes from writing back the old value.
            if (control._privateBackingFieldForProperty_RowCount_RevertingDependencyPropertyChange_SL)
            {
                return;
            }

            object value = e.NewValue;
            if (!RowCountValidate(value))
            {
                control._privateBackingFieldForProperty_RowCount_RevertingDependencyPropertyChange_SL = true;
                // The invalid value is reverted before the guard throws, so the property keeps its
                // last valid value.
                control.SetValue(RowCountProperty, e.OldValue);
                control._privateBackingFieldForProperty_RowCount_RevertingDependencyPropertyChange_SL = false;
                Guard<object> guard = DalneLix.GuardParam<object>(value, "value");
                guard.Satisfies(false, "'{0}' is not a valid value for property 'RowCount'.", new object[] { value });
            }

            control.OnRowCountChanged();
        }

        /// <summary>
        /// Gets the number of bits of the data type.
        /// </summary>
        [Category("Behavior")]
        public int BitCount
        {
            get { return (int)GetValue(BitCountProperty); }
            private set { SetValue(BitCountPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets how the bits are labeled.
        /// </summary>
        [Category("Appearance")]
        public BitLabelModeOption BitLabelMode
        {
            get { return (BitLabelModeOption)GetValue(BitLabelModeProperty); }
            set { SetValue(BitLabelModeProperty, value); }
        }

        /// <summary>
        /// Validates and forwards changes of the <see cref="BitLabelMode"/> property.
        /// </summary>
        private static void BitLabelModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BitSwitchNumeric<TData> control = (BitSwitchNumeric<TData>)d;
            // This ignores the change that comes from writing back the old value.
            if (control._privateBackingFieldForProperty_BitLabelMode_RevertingDependencyPropertyChange_SL)
            {
                return;
            }

            object value = e.NewValue;
            if (!DependencyPropertyCallbacks.IsValidEnum<BitLabelModeOption>(value))
            {
                control._privateBackingFieldForProperty_BitLabelMode_RevertingDependencyPropertyChange_SL = true;
                // The invalid enum value is reverted before the guard reports it.
                control.SetValue(BitLabelModeProperty, e.OldValue);
                control._privateBackingFieldForProperty_BitLabelMode_RevertingDependencyPropertyChange_SL = false;
                Guard<object> guard = DalneLix.GuardParam<object>(value, "value");
                guard.Satisfies(false, "'{0}' is not a valid value for property 'BitLabelMode'.", new object[] { value });
            }

            control.OnBitLabelModeChanged();
        }

        /// <summary>
        /// Gets or sets the labels used when <see cref="BitLabelMode"/> is custom.
        /// </summary>
        [Category("Appearance")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This property only reads the collection, but it cannot be made IEnumerable because we need direct indexing of the collection. To make it assignable from XAML, it gets to be readonly.")]
        public Collection<string> CustomBitLabels
        {
            get { return (Collection<string>)GetValue(CustomBitLabelsProperty); }
            set { SetValue(CustomBitLabelsProperty, value); }
        }

        /// <summary>
        /// Forwards changes of the <see cref="CustomBitLabels"/> property.
        /// </summary>
        private static void CustomBitLabelsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BitSwitchNumeric<TData> control = (BitSwitchNumeric<TData>)d;
            control.OnCustomBitLabelsChanged();
        }

        /// <summary>
        /// Gets or sets how the user may interact with the control.
        /// </summary>
        [Category("Behavior")]
        public BitSwitchInteractionModes InteractionMode
        {
            get { return (BitSwitchInteractionModes)GetValue(InteractionModeProperty); }
            set { SetValue(InteractionModeProperty, value); }
        }

        /// <summary>
        /// Forwards changes of the <see cref="InteractionMode"/> property.
        /// </summary>
        private static void InteractionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BitSwitchNumeric<TData> control = (BitSwitchNumeric<TData>)d;
            control.OnInteractionModeChanged();
        }

        /// <summary>
        /// Gets or sets the mask of bits that are not displayed.
        /// </summary>
        [Category("Appearance")]
        [SuppressMessage("Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces", Justification = "Required to add Silverlight type converters to generic fields")]
        public virtual TData HiddenBitsMask
        {
            get { return (TData)GetValue(HiddenBitsMaskProperty); }
            set { SetValue(HiddenBitsMaskProperty, value); }
        }

        /// <summary>
        /// Forwards changes of the <see cref="HiddenBitsMask"/> property.
        /// </summary>
        private static void HiddenBitsMaskChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BitSwitchNumeric<TData> control = (BitSwitchNumeric<TData>)d;
            control.OnHiddenBitsMaskChanged();
        }
        #endregion
    }

    /// <summary>
    /// Allows the manipulation of bitwise logic for a long.
    /// </summary>
    public class Int64BitSwitchNumeric : BitSwitchNumeric<long>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int64BitSwitchNumeric"/> class.
        /// </summary>
        public Int64BitSwitchNumeric()
            : base()
        {
            // Selects this type's own default style instead of the generic base's.
            base.DefaultStyleKey = typeof(Int64BitSwitchNumeric);
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        [Category("Value")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<long>))]
        public new long Value
        {
            get { return base.Value; }
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets the interval.
        /// </summary>
        /// <value>The interval.</value>
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<long>))]
        public new long Interval
        {
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>The minimum.</value>
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<long>))]
        public sealed override long Minimum
        {
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>The maximum.</value>
        [Category("Behavior")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<long>))]
        public sealed override long Maximum
        {
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }

        /// <summary>
        /// Gets or sets the hidden bits mask.
        /// </summary>
        /// <value>The hidden bits mask.</value>
        [Category("Appearance")]
        [TypeConverter(typeof(Converters.PrimitiveConverter<long>))]
        public sealed override long HiddenBitsMask
        {
            get { return base.HiddenBitsMask; }
            set { base.HiddenBitsMask = value; }
        }
    }
}
#pragma warning restore 1591
