/*
 * Closes the generic numeric text box, radix numeric text box, slider, tank, knob, meter and gauge
 * controls over UInt32, UInt16 and Byte, and the numeric text box over TimeSpan and
 * PrecisionTimeSpan, giving 23 concrete classes. Every class has the same two members and shares
 * no state with the others. Its static constructor runs once before the type is first used and
 * points WPF's default style key at the concrete type. Its LicenseCheck override hands that same
 * type to a new WpfStandardLicenser. A new type argument is added by copying one class and
 * renaming all three typeof references.
 */
using System;
using System.Windows;


namespace NationalInstruments.Controls
{
    /// <summary>
    /// UInt32 is not a CLS-compliant type, so each class closed over it, and each one over UInt16
    /// further down, is marked non-compliant; the Byte and time span classes carry no such
    /// attribute.
    /// </summary>
    [System.CLSCompliant(false)]
    public class NumericTextBoxUInt32 : NumericTextBox<UInt32>
    {
        /// <summary>
        /// Rule CA1810 favors inline static initialization, but overriding metadata is a method
        /// call rather than a field value, so a static constructor is where it has to run.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static NumericTextBoxUInt32()
        {
            // Keys the default style to NumericTextBoxUInt32 itself, so WPF looks for a theme
            // style targeting this class; without it, the key inherited from the base class would
            // apply. WPF rejects a second override for the same type and property, which the
            // run-once static constructor avoids.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxUInt32), new FrameworkPropertyMetadata(typeof(NumericTextBoxUInt32)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            // Builds a new licenser on every call. Because typeof is fixed at compile time, a
            // class derived from this one still reports NumericTextBoxUInt32 unless it overrides
            // this method too.
            return new Internal.WpfStandardLicenser(typeof(NumericTextBoxUInt32));
        }
    }

    /// <summary>
    /// Values are limited by the type argument to 0 through 4,294,967,295; no negative number can
    /// be held.
    /// </summary>
    [System.CLSCompliant(false)]
    public class RadixNumericTextBoxUInt32 : RadixNumericTextBox<UInt32>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static RadixNumericTextBoxUInt32()
        {
            // Each class here repeats this call with its own type. A copied class that kept the
            // old typeof would share another class's style key, and the theme could not tell the
            // two apart.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RadixNumericTextBoxUInt32), new FrameworkPropertyMetadata(typeof(RadixNumericTextBoxUInt32)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            // The type passed here matches the enclosing class in every class of this file, so the
            // licenser always receives the closed type, never the generic base.
            return new Internal.WpfStandardLicenser(typeof(RadixNumericTextBoxUInt32));
        }
    }

    /// <summary>
    /// The slider's value type is UInt32, so its largest representable value is 4,294,967,295 and
    /// its smallest is 0.
    /// </summary>
    [System.CLSCompliant(false)]
    public class SliderUInt32 : Slider<UInt32>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static SliderUInt32()
        {
            // Runs before the first SliderUInt32 is constructed or a static member is touched, so
            // the override is in place before any instance looks up its style.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SliderUInt32), new FrameworkPropertyMetadata(typeof(SliderUInt32)));
        }
		
        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            // Returns a licenser for SliderUInt32 rather than Slider<UInt32>, so each closed
            // slider here is checked under its own type.
            return new Internal.WpfStandardLicenser(typeof(SliderUInt32));
        }
    }

    [System.CLSCompliant(false)]
    public class TankUInt32 : Tank<UInt32>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static TankUInt32()
        {
            // A default style keyed to Tank<UInt32> will not match once the key is TankUInt32; the
            // theme needs an entry keyed to this exact type.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TankUInt32), new FrameworkPropertyMetadata(typeof(TankUInt32)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            // Passing TankUInt32 keeps this licenser's type distinct from TankUInt16 and TankUInt8
            // below.
            return new Internal.WpfStandardLicenser(typeof(TankUInt32));
        }
    }

    [System.CLSCompliant(false)]
    public class KnobUInt32 : Knob<UInt32>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static KnobUInt32()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(KnobUInt32), new FrameworkPropertyMetadata(typeof(KnobUInt32)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            // A knob class derived from KnobUInt32 that does not override this method passes
            // KnobUInt32 to the licenser, not its own type.
            return new Internal.WpfStandardLicenser(typeof(KnobUInt32));
        }
    }

    [System.CLSCompliant(false)]
    public class MeterUInt32 : Meter<UInt32>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static MeterUInt32()
        {
            // Only the default value of the style key property changes here; WPF merges this
            // metadata with the base class's metadata for the property.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MeterUInt32), new FrameworkPropertyMetadata(typeof(MeterUInt32)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            // The licenser is created on demand and returned without being stored, so every call
            // yields a separate instance.
            return new Internal.WpfStandardLicenser(typeof(MeterUInt32));
        }
    }

    /// <summary>
    /// This is the 32-bit counterpart of GaugeUInt64: 4,294,967,295 is the largest value here,
    /// against 18,446,744,073,709,551,615 for ulong.
    /// </summary>
    [System.CLSCompliant(false)]
    public class GaugeUInt32 : Gauge<UInt32>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static GaugeUInt32()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GaugeUInt32), new FrameworkPropertyMetadata(typeof(GaugeUInt32)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new Internal.WpfStandardLicenser(typeof(GaugeUInt32));
        }
    }

    /// <summary>
    /// UInt16 is not CLS-compliant either. The seven UInt16 classes repeat the UInt32 set, with
    /// values from 0 to 65,535.
    /// </summary>
    [System.CLSCompliant(false)]
    public class NumericTextBoxUInt16 : NumericTextBox<UInt16>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static NumericTextBoxUInt16()
        {
            // A theme style keyed to NumericTextBoxUInt32 does not apply here, because this class
            // has its own key.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxUInt16), new FrameworkPropertyMetadata(typeof(NumericTextBoxUInt16)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new Internal.WpfStandardLicenser(typeof(NumericTextBoxUInt16));
        }
    }

    /// <summary>
    /// As a 16-bit type argument, 65,535 is the largest value this class can hold, so 65,536 cannot
    /// be represented.
    /// </summary>
    [System.CLSCompliant(false)]
    public class RadixNumericTextBoxUInt16 : RadixNumericTextBox<UInt16>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static RadixNumericTextBoxUInt16()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RadixNumericTextBoxUInt16), new FrameworkPropertyMetadata(typeof(RadixNumericTextBoxUInt16)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new Internal.WpfStandardLicenser(typeof(RadixNumericTextBoxUInt16));
        }
    }

    /// <summary>
    /// Closed over UInt16, this class differs from SliderUInt32 only in the type argument and the
    /// three typeof references.
    /// </summary>
    [System.CLSCompliant(false)]
    public class SliderUInt16 : Slider<UInt16>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static SliderUInt16()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SliderUInt16), new FrameworkPropertyMetadata(typeof(SliderUInt16)));
        }
		
        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new Internal.WpfStandardLicenser(typeof(SliderUInt16));
        }
    }

    [System.CLSCompliant(false)]
    public class TankUInt16 : Tank<UInt16>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static TankUInt16()
        {
            // OverrideMetadata throws for a type that already has metadata for this property, so
            // the call must stay in the static constructor. In an instance constructor it would
            // fail as soon as a second instance was created.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TankUInt16), new FrameworkPropertyMetadata(typeof(TankUInt16)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new Internal.WpfStandardLicenser(typeof(TankUInt16));
        }
    }

    [System.CLSCompliant(false)]
    public class KnobUInt16 : Knob<UInt16>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static KnobUInt16()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(KnobUInt16), new FrameworkPropertyMetadata(typeof(KnobUInt16)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new Internal.WpfStandardLicenser(typeof(KnobUInt16));
        }
    }

    [System.CLSCompliant(false)]
    public class MeterUInt16 : Meter<UInt16>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static MeterUInt16()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MeterUInt16), new FrameworkPropertyMetadata(typeof(MeterUInt16)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new Internal.WpfStandardLicenser(typeof(MeterUInt16));
        }
    }

    /// <summary>
    /// Sits between GaugeUInt8 and GaugeUInt32 in width: its largest value is 65,535.
    /// </summary>
    [System.CLSCompliant(false)]
    public class GaugeUInt16 : Gauge<UInt16>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static GaugeUInt16()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GaugeUInt16), new FrameworkPropertyMetadata(typeof(GaugeUInt16)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new Internal.WpfStandardLicenser(typeof(GaugeUInt16));
        }
    }

    /// <summary>
    /// Byte is CLS-compliant, so none of the remaining classes carries CLSCompliant(false). The
    /// names use UInt8 while the type argument is Byte, which holds 0 to 255.
    /// </summary>
    public class NumericTextBoxUInt8 : NumericTextBox<Byte>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static NumericTextBoxUInt8()
        {
            // The key is registered per class, so NumericTextBoxUInt8, NumericTextBoxUInt16 and
            // NumericTextBoxUInt32 each need a style keyed to their own type.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxUInt8), new FrameworkPropertyMetadata(typeof(NumericTextBoxUInt8)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new Internal.WpfStandardLicenser(typeof(NumericTextBoxUInt8));
        }
    }

    public class RadixNumericTextBoxUInt8 : RadixNumericTextBox<Byte>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static RadixNumericTextBoxUInt8()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RadixNumericTextBoxUInt8), new FrameworkPropertyMetadata(typeof(RadixNumericTextBoxUInt8)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new Internal.WpfStandardLicenser(typeof(RadixNumericTextBoxUInt8));
        }
    }

    /// <summary>
    /// With Byte values, the slider spans at most 256 distinct values, 0 through 255.
    /// </summary>
    public class SliderUInt8 : Slider<Byte>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static SliderUInt8()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SliderUInt8), new FrameworkPropertyMetadata(typeof(SliderUInt8)));
        }
		
        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new Internal.WpfStandardLicenser(typeof(SliderUInt8));
        }
    }

    public class TankUInt8 : Tank<Byte>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static TankUInt8()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TankUInt8), new FrameworkPropertyMetadata(typeof(TankUInt8)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            // TankUInt8 is passed here, so the three tank classes each give the licenser a
            // different type.
            return new Internal.WpfStandardLicenser(typeof(TankUInt8));
        }
    }

    public class KnobUInt8 : Knob<Byte>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static KnobUInt8()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(KnobUInt8), new FrameworkPropertyMetadata(typeof(KnobUInt8)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new Internal.WpfStandardLicenser(typeof(KnobUInt8));
        }
    }

    public class MeterUInt8 : Meter<Byte>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static MeterUInt8()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MeterUInt8), new FrameworkPropertyMetadata(typeof(MeterUInt8)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new Internal.WpfStandardLicenser(typeof(MeterUInt8));
        }
    }

    /// <summary>
    /// This gauge has the smallest of the four gauge value types in this code: Byte, UInt16, UInt32
    /// and, in GaugeUInt64, ulong.
    /// </summary>
    public class GaugeUInt8 : Gauge<Byte>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static GaugeUInt8()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GaugeUInt8), new FrameworkPropertyMetadata(typeof(GaugeUInt8)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            // Returns the licenser for GaugeUInt8, the last of the seven Byte classes.
            return new Internal.WpfStandardLicenser(typeof(GaugeUInt8));
        }
    }

    /// <summary>
    /// Unlike the unsigned types above, TimeSpan can be negative; it counts 100-nanosecond ticks,
    /// so one second is 10,000,000 ticks. Only a numeric text box is closed over it here.
    /// </summary>
    public class NumericTextBoxTimeSpan : NumericTextBox<System.TimeSpan>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static NumericTextBoxTimeSpan()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxTimeSpan), new FrameworkPropertyMetadata(typeof(NumericTextBoxTimeSpan)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            // Passes NumericTextBoxTimeSpan, which is distinct from
            // NumericTextBoxPrecisionTimeSpan below even though both close the same numeric text
            // box base.
            return new Internal.WpfStandardLicenser(typeof(NumericTextBoxTimeSpan));
        }
    }

    /// <summary>
    /// This is the only type argument here outside System. It is fully qualified with the
    /// NationalInstruments namespace, and, as with TimeSpan, only a numeric text box is closed over
    /// it.
    /// </summary>
    public class NumericTextBoxPrecisionTimeSpan : NumericTextBox<NationalInstruments.PrecisionTimeSpan>
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static NumericTextBoxPrecisionTimeSpan()
        {
            // Registers the style key for NumericTextBoxPrecisionTimeSpan, so a theme style keyed
            // to NumericTextBoxTimeSpan will not be used for it.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericTextBoxPrecisionTimeSpan), new FrameworkPropertyMetadata(typeof(NumericTextBoxPrecisionTimeSpan)));
        }

        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            // Last of the 23 licensers built here, each passing its own enclosing type.
            return new Internal.WpfStandardLicenser(typeof(NumericTextBoxPrecisionTimeSpan));
        }
    }
}
