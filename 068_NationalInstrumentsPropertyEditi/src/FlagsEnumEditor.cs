/*
 * Edits a [Flags] enum value through a bit-switch control and a "none" checkbox. Setting EnumType
 * reads the enum's public static fields to build three things: the mask of defined bits, labels
 * for single-bit members, and the checkbox caption. Setting EnumValue pushes the masked integer
 * into the bits. User changes to the bits or the checkbox flow back into EnumValue through
 * Enum.ToObject, and two guard flags keep the two directions from re-entering each other. While
 * EnumValue is null, the BitsNull and NoneCheckBoxNull placeholders are shown.
 */
namespace NationalInstruments.PropertyEditing.Design
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    /// <summary>
    /// Control used to edit properties which are [Flags] enumeration types.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags", Justification = "TODO")]
    public partial class FlagsEnumEditor : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The EnumValue for this editor.
        /// </summary>
        public static readonly DependencyProperty EnumValueProperty
            = DependencyProperty.Register(
            "EnumValue",
            typeof(object),
            typeof(FlagsEnumEditor),
            new PropertyMetadata(OnEnumValueChanged));

        /// <summary>
        /// The EnumType for this editor.
        /// </summary>
        public static readonly DependencyProperty EnumTypeProperty
             = DependencyProperty.Register(
            "EnumType",
            typeof(Type),
            typeof(FlagsEnumEditor),
            new PropertyMetadata((sender, e) =>
            {
                FlagsEnumEditor flagsEnumEditor = sender as FlagsEnumEditor;
                if (flagsEnumEditor != null)
                {
                    flagsEnumEditor.OnEnumTypeChanged();
                }
            }));

        /// <summary>
        /// OR of every member value; bits outside it are hidden and stripped from incoming values,
        /// e.g. members 0, 1, 2, 4 give 7.
        /// </summary>
        private int _maxValue;
        /// <summary>
        /// Set while UpdateBitsValueFromEnum writes Bits and the checkbox, so their change handlers
        /// do not write back into EnumValue.
        /// </summary>
        private bool _updatingFromEnum = false;
        /// <summary>
        /// Set while a checkbox handler writes EnumValue, so the resulting EnumValue callback does
        /// not rewrite Bits and the checkbox mid-event.
        /// </summary>
        private bool _updatingFromNoneCheckbox = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.PropertyEditing.Design.FlagsEnumEditor"/> class.
        /// </summary>
        public FlagsEnumEditor()
        {
            InitializeComponent();
            Bits.ValueChanged += new EventHandler<NationalInstruments.Controls.ValueChangedEventArgs<int>>(BitsValueChanged);
            NoneCheckBox.Checked += new RoutedEventHandler(NoneCheckBoxChecked);
            NoneCheckBox.Unchecked += new RoutedEventHandler(NoneCheckBoxUnchecked);
        }

        /// <summary>
        /// Gets or sets the enum value.
        /// </summary>
        /// <value>The enum value.</value>
        public object EnumValue
        {
            get { return GetValue(EnumValueProperty); }
            set { SetValue(EnumValueProperty, value); }
        }

        private void UpdateEnumValueFromBits()
        {
            // Converts the switch's integer into a boxed value of EnumType; Enum.ToObject needs
            // EnumType to be set.
            var newValue = System.Enum.ToObject(EnumType, Bits.Value);
            EnumValue = newValue;
        }

        private static void OnEnumValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            FlagsEnumEditor FlagsEnumEditor = (FlagsEnumEditor)sender;
            FlagsEnumEditor.UpdateBitsValueFromEnum();
        }

        /// <summary>
        /// Gets or sets the type of the enum.
        /// </summary>
        /// <value>The type of the enum.</value>
        public Type EnumType
        {
            get { return (Type)GetValue(EnumTypeProperty); }
            set { SetValue(EnumTypeProperty, value); }
        }

        private void OnEnumTypeChanged()
        {
            // With a null EnumType the switch keeps its previous layout, and
            // UpdateBitsValueFromEnum does nothing.
            if (EnumType != null)
            {
                InitBitSwitch();
            }
            UpdateBitsValueFromEnum();
        }

        private void InitBitSwitch()
        {
            var fields = EnumType.GetFields(
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.Static);

            // initialize the filled in bits of the 32-bit integer
            _maxValue = 0;

            int numFilledInBits = 32;

            Collection<string> customLabelsCollection = new Collection<string>();

            // Caption used unless the enum defines a zero member, whose name replaces it.
            object noneStr = "None";

            foreach (var field in fields)
            {
                object enumValue = System.Enum.Parse(EnumType, field.Name, false);
                object o = System.Enum.ToObject(EnumType, enumValue);
                // Unboxing to int succeeds only for int-backed enums; other underlying types throw
                // here.
                int val = (int)o;

                _maxValue |= val;

                // don't add any unmapped values or combined flags
                if (val != 0 && (val & (val - 1)) == 0)
                {
                    // Only single-bit values get a label: val & (val - 1) clears the lowest set
                    // bit, so 4 & 3 = 0 passes while the combined 6 & 5 = 4 does not.
                    customLabelsCollection.Add(field.Name);
                    numFilledInBits--;
                }
                else if (val == 0)
                {
                    // If several members are zero, the last one in field order names the checkbox.
                    noneStr = field.Name;
                }
            }

            // update the none checkbox name
            NoneCheckBox.Content = noneStr;

            // Every bit no member uses is hidden; with _maxValue 7 only the low three bits stay
            // visible.
            Bits.HiddenBitsMask = ~_maxValue;
            // The upper bound is at least 1, so the range stays non-empty when no bits are
            // defined.
            Bits.Range = new Controls.Range<int>(0, Math.Max(1, _maxValue));

            // if there's no mapped bits, disable the whole control
            Bits.IsEnabled = _maxValue != 0;
            NoneCheckBox.IsEnabled = Bits.IsEnabled;

            Bits.CustomBitLabels = customLabelsCollection;

            // Setup the "null" bit switch
            BitsNull.HiddenBitsMask = Bits.HiddenBitsMask;
            // BitsNull copies the layout of Bits but shows no labels.
            BitsNull.Range = Bits.Range;
            BitsNull.IsEnabled = Bits.IsEnabled;
            BitsNull.BitLabelMode = Controls.BitLabelModeOption.None;
        }

        void UpdateBitsValueFromEnum()
        {
            // if the none checkbox is setting us, we don't need to set it
            if (_updatingFromNoneCheckbox == false)
            {
                if (this.EnumType != null)
                {
                    // Raised before Bits and the checkbox are written, so BitsValueChanged and the
                    // checkbox handlers ignore these programmatic changes.
                    _updatingFromEnum = true;
                    UpdateNullDisplayVisibility();

                    // A null value leaves Bits and the checkbox as they were; only the
                    // placeholders change.
                    if (this.EnumValue != null)
                    {
                        var intValue = 0;
                        try
                        {
                            // A non-int value throws InvalidCastException, which is caught,
                            // leaving 0. Masking drops undefined bits, e.g. 0x0F with _maxValue 7
                            // shows 7.
                            intValue = (int)this.EnumValue;
                            intValue &= _maxValue;
                        }
                        catch (InvalidCastException)
                        { }

                        Bits.Value = intValue;
                        // Checked exactly when no defined bit remains.
                        NoneCheckBox.IsChecked = intValue == 0;
                    }

                    _updatingFromEnum = false;
                }
            }
        }

        private void UpdateNullDisplayVisibility()
        {
            // Placeholders are visible only while EnumValue is null.
            Visibility visibility = EnumValue != null ? Visibility.Collapsed : Visibility.Visible;
            BitsNull.Visibility = visibility;
            NoneCheckBoxNull.Visibility = visibility;
        }

        private void BitsValueChanged(object sender, NationalInstruments.Controls.ValueChangedEventArgs<int> e)
        {
            if (!_updatingFromEnum)
            {
                // Writing EnumValue fires its callback, which re-syncs Bits and the checkbox under
                // the _updatingFromEnum guard.
                UpdateEnumValueFromBits();
                NoneCheckBox.IsChecked = (Bits.Value == 0);
                UpdateNullDisplayVisibility();
            }
        }

        private void NoneCheckBoxChecked(object sender, RoutedEventArgs e)
        {
            if (!_updatingFromEnum)
            {
                // Clearing the bits normally reaches EnumValue through BitsValueChanged; the next
                // call writes EnumValue itself when it is still null.
                Bits.Value = 0;
                UpdateEnumValueDirectlyIfNull();
                UpdateNullDisplayVisibility();
            }
        }

        private void NoneCheckBoxUnchecked(object sender, RoutedEventArgs e)
        {
            if (!_updatingFromEnum)
            {
                // Unchecking sets every defined bit, e.g. _maxValue 7 gives 7.
                Bits.Value = _maxValue;
                UpdateEnumValueDirectlyIfNull();
                UpdateNullDisplayVisibility();
            }
        }

        private void UpdateEnumValueDirectlyIfNull()
        {
            if (EnumValue == null)
            {
                // Keeps the EnumValue callback triggered by the next line from rewriting Bits and
                // the checkbox during the checkbox event.
                _updatingFromNoneCheckbox = true;
                UpdateEnumValueFromBits();
                _updatingFromNoneCheckbox = false;
            }
        }
    }
}
