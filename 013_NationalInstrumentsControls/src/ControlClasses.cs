namespace NationalInstruments.Controls
{
	#region SliderSingle

	/// <summary>
	/// Provides a slider control that supports 'single precision floating-point numeric (float)' data types.
	/// </summary>
	public class SliderSingle : Slider<float>
	{
		/// <summary>
		/// Initializes static members of the <see cref="SliderSingle"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static SliderSingle()
		{
			// Point the default style key at this closed type so WPF looks up a theme Style keyed
			// by typeof(SliderSingle) rather than one keyed by the generic base Slider<float>. If
			// this call is removed, instances fall back to whatever key the base metadata carries.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SliderSingle), new System.Windows.FrameworkPropertyMetadata(typeof(SliderSingle)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(SliderSingle));
	}

	#endregion

	#region TankSingle

	/// <summary>
	/// Provides a tank control that supports 'single precision floating-point numeric (float)' data types.
	/// </summary>
	public class TankSingle : Tank<float>
	{
		/// <summary>
		/// Initializes static members of the <see cref="TankSingle"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static TankSingle()
		{
			// The static constructor runs once, before the first TankSingle is created. That is
			// the window WPF requires for OverrideMetadata, because metadata must be in place
			// before any instance reads DefaultStyleKey.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TankSingle), new System.Windows.FrameworkPropertyMetadata(typeof(TankSingle)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(TankSingle));
	}

	#endregion

	#region KnobSingle
	
	/// <summary>
	/// Provides a knob control that supports 'single precision floating-point numeric (float)' data types.
	/// </summary>
	public class KnobSingle : Knob<float>
	{
		/// <summary>
		/// Initializes static members of the <see cref="KnobSingle"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static KnobSingle()
		{
			// Both typeof arguments must name this class itself. OverrideMetadata throws
			// ArgumentException if metadata for a type is overridden twice, so a pasted typeof of
			// a sibling class makes the second type initializer fail with
			// TypeInitializationException.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(KnobSingle), new System.Windows.FrameworkPropertyMetadata(typeof(KnobSingle)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(KnobSingle));
	}
	
	#endregion

	#region MeterSingle

	/// <summary>
	/// Provides a meter control that supports 'single precision floating-point numeric (float)' data types.
	/// </summary>
	public class MeterSingle : Meter<float>
	{
		/// <summary>
		/// Initializes static members of the <see cref="MeterSingle"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static MeterSingle()
		{
			// The key is the Type object itself, not a string. A theme Style must therefore use
			// x:Key or TargetType equal to MeterSingle exactly, and a Style keyed to Meter<float>
			// will not be matched.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MeterSingle), new System.Windows.FrameworkPropertyMetadata(typeof(MeterSingle)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(MeterSingle));
	}

	#endregion

	#region GaugeSingle
	
	/// <summary>
	/// Provides a gauge control that supports 'single precision floating-point numeric (float)' data types.
	/// </summary>
	public class GaugeSingle : Gauge<float>
	{
		/// <summary>
		/// Initializes static members of the <see cref="GaugeSingle"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static GaugeSingle()
		{
			// Classes deriving from GaugeSingle inherit this key unless they make their own
			// override. Such a subclass shows the GaugeSingle look until it registers its own key
			// the same way.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GaugeSingle), new System.Windows.FrameworkPropertyMetadata(typeof(GaugeSingle)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(GaugeSingle));
	}

	#endregion

	#region NumericTextBoxInt64

	/// <summary>
	/// Provides a 64-bit numeric text box control that supports 'as-signed 64-bit integer numeric (Int64/long)' data type(s).
	/// </summary>
	public class NumericTextBoxInt64 : NumericTextBox<long>
	{
		/// <summary>
		/// Initializes static members of the <see cref="NumericTextBoxInt64"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static NumericTextBoxInt64()
		{
			// The key is registered per closed type. NumericTextBoxInt64 and NumericTextBoxInt32
			// share a generic base but need separate theme entries, because NumericTextBox<long>
			// and NumericTextBox<int> are distinct runtime types.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxInt64), new System.Windows.FrameworkPropertyMetadata(typeof(NumericTextBoxInt64)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(NumericTextBoxInt64));
	}

	#endregion

	#region RadixNumericTextBoxInt64

	/// <summary>
	/// Provides a 64-bit numeric text box control that supports 'as-signed 64-bit integer numeric (Int64/long)' 
	/// data type(s) and has the capability to display numeric values in different radix (binary, hexadecimal, etc).
	/// </summary>
	public class RadixNumericTextBoxInt64 : RadixNumericTextBox<long>
	{
		/// <summary>
		/// Initializes static members of the <see cref="RadixNumericTextBoxInt64"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static RadixNumericTextBoxInt64()
		{
			// Runs before LicenseCheck can be called on any instance, since the CLR completes the
			// static constructor before the first instance constructor. The style key is therefore
			// fixed even if licensing later rejects the control.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RadixNumericTextBoxInt64), new System.Windows.FrameworkPropertyMetadata(typeof(RadixNumericTextBoxInt64)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(RadixNumericTextBoxInt64));
	}

	#endregion

	#region SliderInt64

	/// <summary>
	/// Provides a slider control that supports 'as-signed 64-bit integer numeric (Int64/long)' data type(s).
	/// </summary>
	public class SliderInt64 : Slider<long>
	{
		/// <summary>
		/// Initializes static members of the <see cref="SliderInt64"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static SliderInt64()
		{
			// A new FrameworkPropertyMetadata object is created for each class. WPF does not
			// accept the same metadata instance for two types, so the allocation must not be
			// hoisted into a shared field.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SliderInt64), new System.Windows.FrameworkPropertyMetadata(typeof(SliderInt64)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(SliderInt64));
	}

	#endregion

	#region TankInt64

	/// <summary>
	/// Provides a tank control that supports 'as-signed 64-bit integer numeric (Int64/long)' data type(s).
	/// </summary>
	public class TankInt64 : Tank<long>
	{
		/// <summary>
		/// Initializes static members of the <see cref="TankInt64"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static TankInt64()
		{
			// Only the default value changes here. The DefaultStyleKeyProperty itself stays the
			// one FrameworkElement owns, so local Style assignments on a TankInt64 still take
			// precedence over the theme Style found by this key.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TankInt64), new System.Windows.FrameworkPropertyMetadata(typeof(TankInt64)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(TankInt64));
	}

	#endregion

	#region KnobInt64
	
	/// <summary>
	/// Provides a knob control that supports 'as-signed 64-bit integer numeric (Int64/long)' data type(s).
	/// </summary>
	public class KnobInt64 : Knob<long>
	{
		/// <summary>
		/// Initializes static members of the <see cref="KnobInt64"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static KnobInt64()
		{
			// If no resource keyed by typeof(KnobInt64) exists in the theme dictionaries, the
			// control gets no implicit template. In that case it renders without visuals instead
			// of borrowing another Knob's style.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(KnobInt64), new System.Windows.FrameworkPropertyMetadata(typeof(KnobInt64)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(KnobInt64));
	}
	
	#endregion

	#region MeterInt64

	/// <summary>
	/// Provides a meter control that supports 'as-signed 64-bit integer numeric (Int64/long)' data type(s).
	/// </summary>
	public class MeterInt64 : Meter<long>
	{
		/// <summary>
		/// Initializes static members of the <see cref="MeterInt64"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static MeterInt64()
		{
			// Keep this line as the only statement in the static constructor. Any exception thrown
			// before it leaves MeterInt64 permanently unusable in the AppDomain, because a failed
			// type initializer is never retried.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MeterInt64), new System.Windows.FrameworkPropertyMetadata(typeof(MeterInt64)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(MeterInt64));
	}

	#endregion

	#region GaugeInt64
	
	/// <summary>
	/// Provides a gauge control that supports 'as-signed 64-bit integer numeric (Int64/long)' data type(s).
	/// </summary>
	public class GaugeInt64 : Gauge<long>
	{
		/// <summary>
		/// Initializes static members of the <see cref="GaugeInt64"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static GaugeInt64()
		{
			// This is the same pattern as every sibling class: one OverrideMetadata call keyed to
			// the class's own Type. A renamed class must rename both typeof arguments together.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GaugeInt64), new System.Windows.FrameworkPropertyMetadata(typeof(GaugeInt64)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(GaugeInt64));
	}

	#endregion

	#region NumericTextBoxInt32

	/// <summary>
	/// Provides a 32-bit numeric text box control that supports 'as-signed 32-bit integer numeric (Int32/int)' data type(s).
	/// </summary>
	public class NumericTextBoxInt32 : NumericTextBox<int>
	{
		/// <summary>
		/// Initializes static members of the <see cref="NumericTextBoxInt32"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static NumericTextBoxInt32()
		{
			// Separates the Int32 text box's look from the Int64 and Int16 variants. Each
			// variant's theme entry can be edited without affecting the others.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxInt32), new System.Windows.FrameworkPropertyMetadata(typeof(NumericTextBoxInt32)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(NumericTextBoxInt32));
	}

	#endregion

	#region RadixNumericTextBoxInt32

	/// <summary>
	/// Provides a 32-bit numeric text box control that supports 'as-signed 32-bit integer numeric (Int32/int)' 
	/// data type(s) and has the capability to display numeric values in different radix (binary, hexadecimal, etc).
	/// </summary>
	public class RadixNumericTextBoxInt32 : RadixNumericTextBox<int>
	{
		/// <summary>
		/// Initializes static members of the <see cref="RadixNumericTextBoxInt32"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static RadixNumericTextBoxInt32()
		{
			// The radix variant gets its own key distinct from NumericTextBoxInt32. The two int
			// text boxes therefore need two theme Styles even though they edit the same value
			// type.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RadixNumericTextBoxInt32), new System.Windows.FrameworkPropertyMetadata(typeof(RadixNumericTextBoxInt32)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(RadixNumericTextBoxInt32));
	}

	#endregion

	#region SliderInt32

	/// <summary>
	/// Provides a slider control that supports 'as-signed 32-bit integer numeric (Int32/int)' data type(s).
	/// </summary>
	public class SliderInt32 : Slider<int>
	{
		/// <summary>
		/// Initializes static members of the <see cref="SliderInt32"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static SliderInt32()
		{
			// Registered in the type initializer, so it happens lazily on first use of
			// SliderInt32. Merely loading the assembly does not trigger it.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SliderInt32), new System.Windows.FrameworkPropertyMetadata(typeof(SliderInt32)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(SliderInt32));
	}

	#endregion

	#region TankInt32

	/// <summary>
	/// Provides a tank control that supports 'as-signed 32-bit integer numeric (Int32/int)' data type(s).
	/// </summary>
	public class TankInt32 : Tank<int>
	{
		/// <summary>
		/// Initializes static members of the <see cref="TankInt32"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static TankInt32()
		{
			// Keyed to TankInt32 alone, so changing the Int32 tank template does not alter the
			// float, long, short, sbyte or ulong tanks.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TankInt32), new System.Windows.FrameworkPropertyMetadata(typeof(TankInt32)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(TankInt32));
	}

	#endregion

	#region KnobInt32
	
	/// <summary>
	/// Provides a knob control that supports 'as-signed 32-bit integer numeric (Int32/int)' data type(s).
	/// </summary>
	public class KnobInt32 : Knob<int>
	{
		/// <summary>
		/// Initializes static members of the <see cref="KnobInt32"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static KnobInt32()
		{
			// OverrideMetadata for this type must happen exactly once. A second call for
			// typeof(KnobInt32) anywhere else would throw.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(KnobInt32), new System.Windows.FrameworkPropertyMetadata(typeof(KnobInt32)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(KnobInt32));
	}
	
	#endregion

	#region MeterInt32

	/// <summary>
	/// Provides a meter control that supports 'as-signed 32-bit integer numeric (Int32/int)' data type(s).
	/// </summary>
	public class MeterInt32 : Meter<int>
	{
		/// <summary>
		/// Initializes static members of the <see cref="MeterInt32"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static MeterInt32()
		{
			// The theme lookup uses typeof(MeterInt32). A Style written for Meter<int> will not
			// apply to this subclass.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MeterInt32), new System.Windows.FrameworkPropertyMetadata(typeof(MeterInt32)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(MeterInt32));
	}

	#endregion

	#region GaugeInt32
	
	/// <summary>
	/// Provides a gauge control that supports 'as-signed 32-bit integer numeric (Int32/int)' data type(s).
	/// </summary>
	public class GaugeInt32 : Gauge<int>
	{
		/// <summary>
		/// Initializes static members of the <see cref="GaugeInt32"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static GaugeInt32()
		{
			// Sets the implicit style key for GaugeInt32 instances and for subclasses that do not
			// override it again.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GaugeInt32), new System.Windows.FrameworkPropertyMetadata(typeof(GaugeInt32)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(GaugeInt32));
	}

	#endregion

	#region NumericTextBoxInt16

	/// <summary>
	/// Provides a 16-bit numeric text box control that supports 'as-signed 16-bit integer numeric (Int16/short)' data type(s).
	/// </summary>
	public class NumericTextBoxInt16 : NumericTextBox<short>
	{
		/// <summary>
		/// Initializes static members of the <see cref="NumericTextBoxInt16"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static NumericTextBoxInt16()
		{
			// Gives the Int16 text box its own theme key, distinct from every other width of the
			// same generic base.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxInt16), new System.Windows.FrameworkPropertyMetadata(typeof(NumericTextBoxInt16)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(NumericTextBoxInt16));
	}

	#endregion

	#region RadixNumericTextBoxInt16

	/// <summary>
	/// Provides a 16-bit numeric text box control that supports 'as-signed 16-bit integer numeric (Int16/short)' 
	/// data type(s) and has the capability to display numeric values in different radix (binary, hexadecimal, etc).
	/// </summary>
	public class RadixNumericTextBoxInt16 : RadixNumericTextBox<short>
	{
		/// <summary>
		/// Initializes static members of the <see cref="RadixNumericTextBoxInt16"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static RadixNumericTextBoxInt16()
		{
			// The radix Int16 box is looked up under its own Type, independent of
			// NumericTextBoxInt16.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RadixNumericTextBoxInt16), new System.Windows.FrameworkPropertyMetadata(typeof(RadixNumericTextBoxInt16)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(RadixNumericTextBoxInt16));
	}

	#endregion

	#region SliderInt16

	/// <summary>
	/// Provides a slider control that supports 'as-signed 16-bit integer numeric (Int16/short)' data type(s).
	/// </summary>
	public class SliderInt16 : Slider<short>
	{
		/// <summary>
		/// Initializes static members of the <see cref="SliderInt16"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static SliderInt16()
		{
			// Must complete before the first SliderInt16 instance exists. The static constructor
			// guarantees that order.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SliderInt16), new System.Windows.FrameworkPropertyMetadata(typeof(SliderInt16)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(SliderInt16));
	}

	#endregion

	#region TankInt16

	/// <summary>
	/// Provides a tank control that supports 'as-signed 16-bit integer numeric (Int16/short)' data type(s).
	/// </summary>
	public class TankInt16 : Tank<short>
	{
		/// <summary>
		/// Initializes static members of the <see cref="TankInt16"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static TankInt16()
		{
			// Keyed to TankInt16 exactly. Omitting this call would leave the key inherited from
			// Tank<short>'s metadata.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TankInt16), new System.Windows.FrameworkPropertyMetadata(typeof(TankInt16)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(TankInt16));
	}

	#endregion

	#region KnobInt16
	
	/// <summary>
	/// Provides a knob control that supports 'as-signed 16-bit integer numeric (Int16/short)' data type(s).
	/// </summary>
	public class KnobInt16 : Knob<short>
	{
		/// <summary>
		/// Initializes static members of the <see cref="KnobInt16"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static KnobInt16()
		{
			// A typeof mismatch here would throw during type initialization and make KnobInt16
			// unusable.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(KnobInt16), new System.Windows.FrameworkPropertyMetadata(typeof(KnobInt16)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(KnobInt16));
	}
	
	#endregion

	#region MeterInt16

	/// <summary>
	/// Provides a meter control that supports 'as-signed 16-bit integer numeric (Int16/short)' data type(s).
	/// </summary>
	public class MeterInt16 : Meter<short>
	{
		/// <summary>
		/// Initializes static members of the <see cref="MeterInt16"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static MeterInt16()
		{
			// One metadata object per class. Do not share it with the other meters.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MeterInt16), new System.Windows.FrameworkPropertyMetadata(typeof(MeterInt16)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(MeterInt16));
	}

	#endregion

	#region GaugeInt16
	
	/// <summary>
	/// Provides a gauge control that supports 'as-signed 16-bit integer numeric (Int16/short)' data type(s).
	/// </summary>
	public class GaugeInt16 : Gauge<short>
	{
		/// <summary>
		/// Initializes static members of the <see cref="GaugeInt16"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static GaugeInt16()
		{
			// Theme entries for GaugeInt16 must use this Type as key or TargetType.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GaugeInt16), new System.Windows.FrameworkPropertyMetadata(typeof(GaugeInt16)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(GaugeInt16));
	}

	#endregion

	#region NumericTextBoxInt8

	/// <summary>
	/// Provides a 8-bit numeric text box control that supports 'as-signed 8-bit integer numeric (Int8/sbyte)' data type(s).
	/// </summary>
	[System.CLSCompliant(false)]
	public class NumericTextBoxInt8 : NumericTextBox<sbyte>
	{
		/// <summary>
		/// Initializes static members of the <see cref="NumericTextBoxInt8"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static NumericTextBoxInt8()
		{
			// The sbyte text box registers its key like the signed wider widths. Its
			// CLSCompliant(false) marking does not affect style lookup.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxInt8), new System.Windows.FrameworkPropertyMetadata(typeof(NumericTextBoxInt8)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(NumericTextBoxInt8));
	}

	#endregion

	#region RadixNumericTextBoxInt8

	/// <summary>
	/// Provides a 8-bit numeric text box control that supports 'as-signed 8-bit integer numeric (Int8/sbyte)' 
	/// data type(s) and has the capability to display numeric values in different radix (binary, hexadecimal, etc).
	/// </summary>
	[System.CLSCompliant(false)]
	public class RadixNumericTextBoxInt8 : RadixNumericTextBox<sbyte>
	{
		/// <summary>
		/// Initializes static members of the <see cref="RadixNumericTextBoxInt8"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static RadixNumericTextBoxInt8()
		{
			// Radix sbyte box keyed to its own Type, separate from NumericTextBoxInt8.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RadixNumericTextBoxInt8), new System.Windows.FrameworkPropertyMetadata(typeof(RadixNumericTextBoxInt8)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(RadixNumericTextBoxInt8));
	}

	#endregion

	#region SliderInt8

	/// <summary>
	/// Provides a slider control that supports 'as-signed 8-bit integer numeric (Int8/sbyte)' data type(s).
	/// </summary>
	[System.CLSCompliant(false)]
	public class SliderInt8 : Slider<sbyte>
	{
		/// <summary>
		/// Initializes static members of the <see cref="SliderInt8"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static SliderInt8()
		{
			// Runs once per AppDomain before the first SliderInt8 is constructed.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SliderInt8), new System.Windows.FrameworkPropertyMetadata(typeof(SliderInt8)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(SliderInt8));
	}

	#endregion

	#region TankInt8

	/// <summary>
	/// Provides a tank control that supports 'as-signed 8-bit integer numeric (Int8/sbyte)' data type(s).
	/// </summary>
	[System.CLSCompliant(false)]
	public class TankInt8 : Tank<sbyte>
	{
		/// <summary>
		/// Initializes static members of the <see cref="TankInt8"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static TankInt8()
		{
			// Override applies to TankInt8 and to derived classes unless they override again.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TankInt8), new System.Windows.FrameworkPropertyMetadata(typeof(TankInt8)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(TankInt8));
	}

	#endregion

	#region KnobInt8
	
	/// <summary>
	/// Provides a knob control that supports 'as-signed 8-bit integer numeric (Int8/sbyte)' data type(s).
	/// </summary>
	[System.CLSCompliant(false)]
	public class KnobInt8 : Knob<sbyte>
	{
		/// <summary>
		/// Initializes static members of the <see cref="KnobInt8"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static KnobInt8()
		{
			// Duplicate OverrideMetadata for KnobInt8 would throw ArgumentException.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(KnobInt8), new System.Windows.FrameworkPropertyMetadata(typeof(KnobInt8)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(KnobInt8));
	}
	
	#endregion

	#region MeterInt8

	/// <summary>
	/// Provides a meter control that supports 'as-signed 8-bit integer numeric (Int8/sbyte)' data type(s).
	/// </summary>
	[System.CLSCompliant(false)]
	public class MeterInt8 : Meter<sbyte>
	{
		/// <summary>
		/// Initializes static members of the <see cref="MeterInt8"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static MeterInt8()
		{
			// Implicit Style for MeterInt8 is found only under typeof(MeterInt8).
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MeterInt8), new System.Windows.FrameworkPropertyMetadata(typeof(MeterInt8)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(MeterInt8));
	}

	#endregion

	#region GaugeInt8
	
	/// <summary>
	/// Provides a gauge control that supports 'as-signed 8-bit integer numeric (Int8/sbyte)' data type(s).
	/// </summary>
	[System.CLSCompliant(false)]
	public class GaugeInt8 : Gauge<sbyte>
	{
		/// <summary>
		/// Initializes static members of the <see cref="GaugeInt8"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static GaugeInt8()
		{
			// Keeps the sbyte gauge's template independent of the other gauges.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GaugeInt8), new System.Windows.FrameworkPropertyMetadata(typeof(GaugeInt8)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(GaugeInt8));
	}

	#endregion

	#region NumericTextBoxUInt64

	/// <summary>
	/// Provides a 64-bit numeric text box control that supports 'as-unsigned 64-bit integer numeric (UInt64/ulong)' data type(s).
	/// </summary>
	[System.CLSCompliant(false)]
	public class NumericTextBoxUInt64 : NumericTextBox<ulong>
	{
		/// <summary>
		/// Initializes static members of the <see cref="NumericTextBoxUInt64"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static NumericTextBoxUInt64()
		{
			// The ulong text box needs its own theme entry keyed by this Type.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxUInt64), new System.Windows.FrameworkPropertyMetadata(typeof(NumericTextBoxUInt64)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(NumericTextBoxUInt64));
	}

	#endregion

	#region RadixNumericTextBoxUInt64

	/// <summary>
	/// Provides a 64-bit numeric text box control that supports 'as-unsigned 64-bit integer numeric (UInt64/ulong)'
	/// data type(s) and has the capability to display numeric values in different radix (binary, hexadecimal, etc).
	/// </summary>
	[System.CLSCompliant(false)]
	public class RadixNumericTextBoxUInt64 : RadixNumericTextBox<ulong>
	{
		/// <summary>
		/// Initializes static members of the <see cref="RadixNumericTextBoxUInt64"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static RadixNumericTextBoxUInt64()
		{
			// Radix ulong box keyed separately from NumericTextBoxUInt64.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RadixNumericTextBoxUInt64), new System.Windows.FrameworkPropertyMetadata(typeof(RadixNumericTextBoxUInt64)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(RadixNumericTextBoxUInt64));
	}

	#endregion

	#region SliderUInt64

	/// <summary>
	/// Provides a slider control that supports 'as-unsigned 64-bit integer numeric (UInt64/ulong)' data type(s).
	/// </summary>
	[System.CLSCompliant(false)]
	public class SliderUInt64 : Slider<ulong>
	{
		/// <summary>
		/// Initializes static members of the <see cref="SliderUInt64"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static SliderUInt64()
		{
			// Registered in the static constructor, before any SliderUInt64 instance reads its
			// style key.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SliderUInt64), new System.Windows.FrameworkPropertyMetadata(typeof(SliderUInt64)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(SliderUInt64));
	}

	#endregion

	#region TankUInt64

	/// <summary>
	/// Provides a tank control that supports 'as-unsigned 64-bit integer numeric (UInt64/ulong)' data type(s).
	/// </summary>
	[System.CLSCompliant(false)]
	public class TankUInt64 : Tank<ulong>
	{
		/// <summary>
		/// Initializes static members of the <see cref="TankUInt64"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static TankUInt64()
		{
			// Keyed to TankUInt64 only. Other tanks are unaffected.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TankUInt64), new System.Windows.FrameworkPropertyMetadata(typeof(TankUInt64)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(TankUInt64));
	}

	#endregion

	#region KnobUInt64
	
	/// <summary>
	/// Provides a knob control that supports 'as-unsigned 64-bit integer numeric (UInt64/ulong)' data type(s).
	/// </summary>
	[System.CLSCompliant(false)]
	public class KnobUInt64 : Knob<ulong>
	{
		/// <summary>
		/// Initializes static members of the <see cref="KnobUInt64"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static KnobUInt64()
		{
			// Both typeof arguments must stay KnobUInt64. A mismatch fails type initialization.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(KnobUInt64), new System.Windows.FrameworkPropertyMetadata(typeof(KnobUInt64)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(KnobUInt64));
	}
	
	#endregion

	#region MeterUInt64

	/// <summary>
	/// Provides a meter control that supports 'as-unsigned 64-bit integer numeric (UInt64/ulong)' data type(s).
	/// </summary>
	[System.CLSCompliant(false)]
	public class MeterUInt64 : Meter<ulong>
	{
		/// <summary>
		/// Initializes static members of the <see cref="MeterUInt64"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
		static MeterUInt64()
		{
			// Implicit Style for MeterUInt64 is matched only by this exact Type.
			System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MeterUInt64), new System.Windows.FrameworkPropertyMetadata(typeof(MeterUInt64)));
		}

		/// <inheritdoc />
		internal override NationalInstruments.Restricted.IProxyLicenser LicenseCheck() => new Internal.WpfStandardLicenser(typeof(MeterUInt64));
	}

	#endregion
}
