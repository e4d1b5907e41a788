using System;

using System.Windows;
using System.Windows.Controls;

using NationalInstruments.Restricted;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides a control that displays each digit of a double and provides buttons to increment and decrement the value.
    /// Used in the LabVIEW numeric control.
    /// </summary>
    public class DigitPickerDouble : DigitPicker<double>
    {
        /// <summary>
        /// Each concrete type registers itself as its own default style key. Without this, it would
        /// inherit the style key of the generic base and would not pick up a theme style written
        /// for this exact type.
        /// </summary>
        static DigitPickerDouble()
        {
            // The generic DigitPicker cannot be named directly in XAML, so a closed, non-generic
            // subclass exists for each numeric type and carries its own style key.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DigitPickerDouble), new FrameworkPropertyMetadata(typeof(DigitPickerDouble)));
        }
    }
    /// <summary>
    /// Provides a custom TouchPad that allows display of numbers in various system-based formats.
    /// Used in the LabVIEW numeric control's touch keypad.
    /// </summary>
    public class NumericTouchPadDouble : NumericTouchPad<double>
    {
        /// <summary>
        /// As with the digit pickers, this override lets the theme supply a separate template for
        /// each numeric touch pad.
        /// </summary>
        static NumericTouchPadDouble()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(NumericTouchPadDouble), new FrameworkPropertyMetadata(typeof(NumericTouchPadDouble)));
        }
    }

    /// <summary>
    /// Provides a control that displays each digit of a float and provides buttons to increment and decrement the value.
    /// Used in the LabVIEW numeric control.
    /// </summary>
    public class DigitPickerSingle : DigitPicker<float>
    {
        /// <summary>
        /// The registration pattern is the same for every numeric type. When a type is added, both
        /// the class and this override must be copied, or the new class will have no style of its
        /// own.
        /// </summary>
        static DigitPickerSingle()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DigitPickerSingle), new FrameworkPropertyMetadata(typeof(DigitPickerSingle)));
        }
    }
    /// <summary>
    /// Provides a custom TouchPad that allows display of numbers in various system-based formats.
    /// Used in the LabVIEW numeric control's touch keypad.
    /// </summary>
    public class NumericTouchPadSingle : NumericTouchPad<float>
    {
        static NumericTouchPadSingle()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(NumericTouchPadSingle), new FrameworkPropertyMetadata(typeof(NumericTouchPadSingle)));
        }
    }

    /// <summary>
    /// Provides a control that displays each digit of a long and provides buttons to increment and decrement the value.
    /// Used in the LabVIEW numeric control.
    /// </summary>
    public class DigitPickerInt64 : DigitPicker<long>
    {
        static DigitPickerInt64()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DigitPickerInt64), new FrameworkPropertyMetadata(typeof(DigitPickerInt64)));
        }
    }
    /// <summary>
    /// Provides a custom TouchPad that allows display of numbers in various system-based formats.
    /// Used in the LabVIEW numeric control's touch keypad.
    /// </summary>
    public class NumericTouchPadInt64 : NumericTouchPad<long>
    {
        static NumericTouchPadInt64()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(NumericTouchPadInt64), new FrameworkPropertyMetadata(typeof(NumericTouchPadInt64)));
        }
    }

    /// <summary>
    /// Provides a control that displays each digit of an int and provides buttons to increment and decrement the value.
    /// Used in the LabVIEW numeric control.
    /// </summary>
    public class DigitPickerInt32 : DigitPicker<int>
    {
        static DigitPickerInt32()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DigitPickerInt32), new FrameworkPropertyMetadata(typeof(DigitPickerInt32)));
        }
    }
    /// <summary>
    /// Provides a custom TouchPad that allows display of numbers in various system-based formats.
    /// Used in the LabVIEW numeric control's touch keypad.
    /// </summary>
    public class NumericTouchPadInt32 : NumericTouchPad<int>
    {
        static NumericTouchPadInt32()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(NumericTouchPadInt32), new FrameworkPropertyMetadata(typeof(NumericTouchPadInt32)));
        }
    }

    /// <summary>
    /// Provides a control that displays each digit of a short and provides buttons to increment and decrement the value.
    /// Used in the LabVIEW numeric control.
    /// </summary>
    public class DigitPickerInt16 : DigitPicker<short>
    {
        static DigitPickerInt16()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DigitPickerInt16), new FrameworkPropertyMetadata(typeof(DigitPickerInt16)));
        }
    }
    /// <summary>
    /// Provides a custom TouchPad that allows display of numbers in various system-based formats.
    /// Used in the LabVIEW numeric control's touch keypad.
    /// </summary>
    public class NumericTouchPadInt16 : NumericTouchPad<short>
    {
        static NumericTouchPadInt16()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(NumericTouchPadInt16), new FrameworkPropertyMetadata(typeof(NumericTouchPadInt16)));
        }
    }

    /// <summary>
    /// Provides a control that displays each digit of a signed byte (sbyte) and provides buttons to increment and decrement the value.
    /// Used in the LabVIEW numeric control.
    /// </summary>
    [CLSCompliant(false)]
    public class DigitPickerInt8 : DigitPicker<sbyte>
    {
        /// <summary>
        /// CLSCompliant(false) is required because sbyte is not a CLS-compliant type, and this
        /// public class exposes it through its generic base.
        /// </summary>
        static DigitPickerInt8()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DigitPickerInt8), new FrameworkPropertyMetadata(typeof(DigitPickerInt8)));
        }
    }
    /// <summary>
    /// Provides a custom TouchPad that allows display of numbers in various system-based formats.
    /// Used in the LabVIEW numeric control's touch keypad.
    /// </summary>
    [CLSCompliant(false)]
    public class NumericTouchPadInt8 : NumericTouchPad<sbyte>
    {
        /// <summary>
        /// The touch pad for sbyte is marked non-CLS-compliant for the same reason as the matching
        /// digit picker.
        /// </summary>
        static NumericTouchPadInt8()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(NumericTouchPadInt8), new FrameworkPropertyMetadata(typeof(NumericTouchPadInt8)));
        }
    }

    /// <summary>
    /// Provides a control that displays each digit of a ulong(uint64) and provides buttons to increment and decrement the value.
    /// Used in the LabVIEW numeric control.
    /// </summary>
    [CLSCompliant(false)]
    public class DigitPickerUInt64 : DigitPicker<ulong>
    {
        /// <summary>
        /// The unsigned types ulong, uint and ushort are not CLS-compliant, so every class built on
        /// them carries the attribute.
        /// </summary>
        static DigitPickerUInt64()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DigitPickerUInt64), new FrameworkPropertyMetadata(typeof(DigitPickerUInt64)));
        }
    }
    /// <summary>
    /// Provides a custom TouchPad that allows display of numbers in various system-based formats.
    /// Used in the LabVIEW numeric control's touch keypad.
    /// </summary>
    [CLSCompliant(false)]
    public class NumericTouchPadUInt64 : NumericTouchPad<ulong>
    {
        static NumericTouchPadUInt64()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(NumericTouchPadUInt64), new FrameworkPropertyMetadata(typeof(NumericTouchPadUInt64)));
        }
    }

    /// <summary>
    /// Provides a control that displays each digit of a uint and provides buttons to increment and decrement the value.
    /// Used in the LabVIEW numeric control.
    /// </summary>
    [CLSCompliant(false)]
    public class DigitPickerUInt32 : DigitPicker<uint>
    {
        static DigitPickerUInt32()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DigitPickerUInt32), new FrameworkPropertyMetadata(typeof(DigitPickerUInt32)));
        }
    }
    /// <summary>
    /// Provides a custom TouchPad that allows display of numbers in various system-based formats.
    /// Used in the LabVIEW numeric control's touch keypad.
    /// </summary>
    [CLSCompliant(false)]
    public class NumericTouchPadUInt32 : NumericTouchPad<uint>
    {
        static NumericTouchPadUInt32()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(NumericTouchPadUInt32), new FrameworkPropertyMetadata(typeof(NumericTouchPadUInt32)));
        }
    }

    /// <summary>
    /// Provides a control that displays each digit of a ushort (uint16) and provides buttons to increment and decrement the value.
    /// Used in the LabVIEW numeric control.
    /// </summary>
    [CLSCompliant(false)]
    public class DigitPickerUInt16 : DigitPicker<ushort>
    {
        static DigitPickerUInt16()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DigitPickerUInt16), new FrameworkPropertyMetadata(typeof(DigitPickerUInt16)));
        }
    }
    /// <summary>
    /// Provides a custom TouchPad that allows display of numbers in various system-based formats.
    /// Used in the LabVIEW numeric control's touch keypad.
    /// </summary>
    [CLSCompliant(false)]
    public class NumericTouchPadUInt16 : NumericTouchPad<ushort>
    {
        static NumericTouchPadUInt16()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(NumericTouchPadUInt16), new FrameworkPropertyMetadata(typeof(NumericTouchPadUInt16)));
        }
    }

    /// <summary>
    /// Provides a control that displays each digit of a byte and provides buttons to increment and decrement the value.
    /// Used in the LabVIEW numeric control.
    /// </summary>
    public class DigitPickerUInt8 : DigitPicker<byte>
    {
        /// <summary>
        /// byte is CLS-compliant, unlike sbyte, so the UInt8 classes need no CLSCompliant(false)
        /// attribute.
        /// </summary>
        static DigitPickerUInt8()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DigitPickerUInt8), new FrameworkPropertyMetadata(typeof(DigitPickerUInt8)));
        }
    }
    /// <summary>
    /// Provides a custom TouchPad that allows display of numbers in various system-based formats.
    /// Used in the LabVIEW numeric control's touch keypad.
    /// </summary>
    public class NumericTouchPadUInt8 : NumericTouchPad<byte>
    {
        /// <summary>
        /// The style key override is still needed here, so this touch pad gets the template meant
        /// for byte rather than the one inherited from its generic base.
        /// </summary>
        static NumericTouchPadUInt8()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(NumericTouchPadUInt8), new FrameworkPropertyMetadata(typeof(NumericTouchPadUInt8)));
        }
    }
}
