namespace NationalInstruments.ShellControls
{
    using System;

    /// <summary>
    /// A working <see cref="NullableNumericTextBox{TData}"/> backed by <see cref="Double"/>.
    /// </summary>
	public class DoubleNullableNumericTextBox : NullableNumericTextBox<Double>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DoubleNullableNumericTextBox"/> class.
		/// </summary>
		public DoubleNullableNumericTextBox()
		{
			// Each concrete type names itself as style key so its own default template, which
			// supplies the parts, is found.
			base.DefaultStyleKey = typeof(DoubleNullableNumericTextBox);
		}
	}

    /// <summary>
    /// A working <see cref="NullableNumericTextBox{TData}"/> backed by <see cref="Single"/>.
    /// </summary>
	public class SingleNullableNumericTextBox : NullableNumericTextBox<Single>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SingleNullableNumericTextBox"/> class.
		/// </summary>
		public SingleNullableNumericTextBox()
		{
			// Setting the key on the concrete type is required because a generic base has no
			// usable default style of its own.
			base.DefaultStyleKey = typeof(SingleNullableNumericTextBox);
		}
	}

    /// <summary>
    /// A working <see cref="NullableNumericTextBox{TData}"/> backed by <see cref="Int64"/>.
    /// </summary>
	public class Int64NullableNumericTextBox : NullableNumericTextBox<Int64>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Int64NullableNumericTextBox"/> class.
		/// </summary>
		public Int64NullableNumericTextBox()
		{
			// Int64 values beyond what Double represents exactly depend on the operations this
			// type gets.
			base.DefaultStyleKey = typeof(Int64NullableNumericTextBox);
		}
	}

    /// <summary>
    /// A working <see cref="NullableNumericTextBox{TData}"/> backed by <see cref="Int32"/>.
    /// </summary>
	public class Int32NullableNumericTextBox : NullableNumericTextBox<Int32>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Int32NullableNumericTextBox"/> class.
		/// </summary>
		public Int32NullableNumericTextBox()
		{
			base.DefaultStyleKey = typeof(Int32NullableNumericTextBox);
		}
	}

    /// <summary>
    /// A working <see cref="NullableNumericTextBox{TData}"/> backed by <see cref="Int16"/>.
    /// </summary>
	public class Int16NullableNumericTextBox : NullableNumericTextBox<Int16>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Int16NullableNumericTextBox"/> class.
		/// </summary>
		public Int16NullableNumericTextBox()
		{
			base.DefaultStyleKey = typeof(Int16NullableNumericTextBox);
		}
	}

    /// <summary>
    /// A working <see cref="NullableNumericTextBox{TData}"/> backed by <see cref="SByte"/>.
    /// </summary>
	public class Int8NullableNumericTextBox : NullableNumericTextBox<SByte>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Int8NullableNumericTextBox"/> class.
		/// </summary>
		public Int8NullableNumericTextBox()
		{
			// Named Int8 but backed by SByte, the signed byte type.
			base.DefaultStyleKey = typeof(Int8NullableNumericTextBox);
		}
	}

    /// <summary>
    /// A working <see cref="NullableNumericTextBox{TData}"/> backed by <see cref="UInt64"/>.
    /// </summary>
	public class UInt64NullableNumericTextBox : NullableNumericTextBox<UInt64>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UInt64NullableNumericTextBox"/> class.
		/// </summary>
		public UInt64NullableNumericTextBox()
		{
			base.DefaultStyleKey = typeof(UInt64NullableNumericTextBox);
		}
	}

    /// <summary>
    /// A working <see cref="NullableNumericTextBox{TData}"/> backed by <see cref="UInt32"/>.
    /// </summary>
	public class UInt32NullableNumericTextBox : NullableNumericTextBox<UInt32>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UInt32NullableNumericTextBox"/> class.
		/// </summary>
		public UInt32NullableNumericTextBox()
		{
			base.DefaultStyleKey = typeof(UInt32NullableNumericTextBox);
		}
	}

    /// <summary>
    /// A working <see cref="NullableNumericTextBox{TData}"/> backed by <see cref="UInt16"/>.
    /// </summary>
	public class UInt16NullableNumericTextBox : NullableNumericTextBox<UInt16>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UInt16NullableNumericTextBox"/> class.
		/// </summary>
		public UInt16NullableNumericTextBox()
		{
			base.DefaultStyleKey = typeof(UInt16NullableNumericTextBox);
		}
	}

    /// <summary>
    /// A working <see cref="NullableNumericTextBox{TData}"/> backed by <see cref="Byte"/>.
    /// </summary>
	public class UInt8NullableNumericTextBox : NullableNumericTextBox<Byte>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UInt8NullableNumericTextBox"/> class.
		/// </summary>
		public UInt8NullableNumericTextBox()
		{
			// Named UInt8 but backed by Byte, the unsigned byte type.
			base.DefaultStyleKey = typeof(UInt8NullableNumericTextBox);
		}
	}
}
