namespace NationalInstruments.ShellControls
{
    using System;

    /// <summary>
    /// A working <see cref="NullableRibbonNumericTextBox{TData}"/> backed by <see cref="Double"/>.
    /// </summary>
    public class DoubleNullableRibbonNumericTextBox : NullableRibbonNumericTextBox<Double>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleNullableRibbonNumericTextBox"/> class.
        /// </summary>
        public DoubleNullableRibbonNumericTextBox()
        {
            // The ribbon types use their own style key so the ribbon template is picked instead of
            // the plain one.
            base.DefaultStyleKey = typeof(DoubleNullableRibbonNumericTextBox);
        }
    }

    /// <summary>
    /// A working <see cref="NullableRibbonNumericTextBox{TData}"/> backed by <see cref="Single"/>.
    /// </summary>
    public class SingleNullableRibbonNumericTextBox : NullableRibbonNumericTextBox<Single>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleNullableRibbonNumericTextBox"/> class.
        /// </summary>
        public SingleNullableRibbonNumericTextBox()
        {
            // Without this key the control would look up a style for the ribbon base type and find
            // no template parts.
            base.DefaultStyleKey = typeof(SingleNullableRibbonNumericTextBox);
        }
    }

    /// <summary>
    /// A working <see cref="NullableRibbonNumericTextBox{TData}"/> backed by <see cref="Int64"/>.
    /// </summary>
    public class Int64NullableRibbonNumericTextBox : NullableRibbonNumericTextBox<Int64>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int64NullableRibbonNumericTextBox"/> class.
        /// </summary>
        public Int64NullableRibbonNumericTextBox()
        {
            base.DefaultStyleKey = typeof(Int64NullableRibbonNumericTextBox);
        }
    }

    /// <summary>
    /// A working <see cref="NullableRibbonNumericTextBox{TData}"/> backed by <see cref="Int32"/>.
    /// </summary>
    public class Int32NullableRibbonNumericTextBox : NullableRibbonNumericTextBox<Int32>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int32NullableRibbonNumericTextBox"/> class.
        /// </summary>
        public Int32NullableRibbonNumericTextBox()
        {
            base.DefaultStyleKey = typeof(Int32NullableRibbonNumericTextBox);
        }
    }

    /// <summary>
    /// A working <see cref="NullableRibbonNumericTextBox{TData}"/> backed by <see cref="Int16"/>.
    /// </summary>
    public class Int16NullableRibbonNumericTextBox : NullableRibbonNumericTextBox<Int16>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int16NullableRibbonNumericTextBox"/> class.
        /// </summary>
        public Int16NullableRibbonNumericTextBox()
        {
            base.DefaultStyleKey = typeof(Int16NullableRibbonNumericTextBox);
        }
    }

    /// <summary>
    /// A working <see cref="NullableRibbonNumericTextBox{TData}"/> backed by <see cref="SByte"/>.
    /// </summary>
    public class Int8NullableRibbonNumericTextBox : NullableRibbonNumericTextBox<SByte>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int8NullableRibbonNumericTextBox"/> class.
        /// </summary>
        public Int8NullableRibbonNumericTextBox()
        {
            // Named Int8 but backed by SByte, matching the plain variant.
            base.DefaultStyleKey = typeof(Int8NullableRibbonNumericTextBox);
        }
    }

    /// <summary>
    /// A working <see cref="NullableRibbonNumericTextBox{TData}"/> backed by <see cref="UInt64"/>.
    /// </summary>
    public class UInt64NullableRibbonNumericTextBox : NullableRibbonNumericTextBox<UInt64>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UInt64NullableRibbonNumericTextBox"/> class.
        /// </summary>
        public UInt64NullableRibbonNumericTextBox()
        {
            base.DefaultStyleKey = typeof(UInt64NullableRibbonNumericTextBox);
        }
    }

    /// <summary>
    /// A working <see cref="NullableRibbonNumericTextBox{TData}"/> backed by <see cref="UInt32"/>.
    /// </summary>
    public class UInt32NullableRibbonNumericTextBox : NullableRibbonNumericTextBox<UInt32>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UInt32NullableRibbonNumericTextBox"/> class.
        /// </summary>
        public UInt32NullableRibbonNumericTextBox()
        {
            base.DefaultStyleKey = typeof(UInt32NullableRibbonNumericTextBox);
        }
    }

    /// <summary>
    /// A working <see cref="NullableRibbonNumericTextBox{TData}"/> backed by <see cref="UInt16"/>.
    /// </summary>
    public class UInt16NullableRibbonNumericTextBox : NullableRibbonNumericTextBox<UInt16>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UInt16NullableRibbonNumericTextBox"/> class.
        /// </summary>
        public UInt16NullableRibbonNumericTextBox()
        {
            base.DefaultStyleKey = typeof(UInt16NullableRibbonNumericTextBox);
        }
    }

    /// <summary>
    /// A working <see cref="NullableRibbonNumericTextBox{TData}"/> backed by <see cref="Byte"/>.
    /// </summary>
    public class UInt8NullableRibbonNumericTextBox : NullableRibbonNumericTextBox<Byte>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UInt8NullableRibbonNumericTextBox"/> class.
        /// </summary>
        public UInt8NullableRibbonNumericTextBox()
        {
            // Named UInt8 but backed by Byte, matching the plain variant.
            base.DefaultStyleKey = typeof(UInt8NullableRibbonNumericTextBox);
        }
    }
}
