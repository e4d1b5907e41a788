using System.Windows;
using NationalInstruments.Controls.Converters;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// A double specialized proxy for the tank.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("TankProxy")]
    public class TankDoubleProxy : TankProxy
    {
        /// <summary>
        /// Gets or sets the value of the double tank proxy.
        /// </summary>
        public double Value
        {
            // The type argument must match this proxy's number type, because each subclass serves
            // one tank data type.
            get { return GetNumericControlValue<double>(); }
            // This plain setter is the non-signaling path; ValueSignaling exists so a write can
            // fire value-change events.
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value in a signaling manner.
        /// </summary>
        public double ValueSignaling
        {
            // Setter only: signaling writes are one-way, and reads go through Value.
            set { SetNumericControlValueSignaling(value); }
        }
    }

    /// <summary>
    /// A single specialized proxy for the tank.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("TankProxy")]
    public class TankSingleProxy : TankProxy
    {
        /// <summary>
        /// Gets or sets the value of the single tank proxy.
        /// </summary>
        public float Value
        {
            // Single-precision counterpart of TankDoubleProxy; only the numeric type differs.
            get { return GetNumericControlValue<float>(); }
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value in a signaling manner.
        /// </summary>
        public float ValueSignaling
        {
            set
            {
                SetNumericControlValueSignaling(value);
            }
        }
    }

    /// <summary>
    /// A Int64 specialized proxy for the tank. Provides convenience properties for setting and getting values as longs.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("TankProxy")]
    public class TankInt64Proxy : TankProxy
    {
        /// <summary>
        /// Gets or sets the value of the Int64 tank proxy.
        /// </summary>
        public long Value
        {
            // Each integer proxy repeats this same get and set pattern for its own CLR type.
            get { return GetNumericControlValue<long>(); }
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value in a signaling manner.
        /// </summary>
        public long ValueSignaling
        {
            set { SetNumericControlValueSignaling(value); }
        }
    }

    /// <summary>
    /// A Int32 specialized proxy for the tank. Provides convenience properties for setting and getting values as ints.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("TankProxy")]
    public class TankInt32Proxy : TankProxy
    {
        /// <summary>
        /// Gets or sets the value of the Int32 tank proxy.
        /// </summary>
        public int Value
        {
            get { return GetNumericControlValue<int>(); }
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value in a signaling manner.
        /// </summary>
        public int ValueSignaling
        {
            set { SetNumericControlValueSignaling(value); }
        }
    }

    /// <summary>
    /// A Int16 specialized proxy for the tank. Provides convenience properties for setting and getting values as shorts.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("TankProxy")]
    public class TankInt16Proxy : TankProxy
    {
        /// <summary>
        /// Gets or sets the value of the Int16 tank proxy.
        /// </summary>
        public short Value
        {
            get { return GetNumericControlValue<short>(); }
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value in a signaling manner.
        /// </summary>
        public short ValueSignaling
        {
            set { SetNumericControlValueSignaling(value); }
        }
    }

    /// <summary>
    /// A Int8 specialized proxy for the tank. Provides convenience properties for setting and getting values as sbytes.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("TankProxy")]
    public class TankInt8Proxy : TankProxy
    {
        /// <summary>
        /// Gets or sets the value of the Int8 tank proxy.
        /// </summary>
        public sbyte Value
        {
            get { return GetNumericControlValue<sbyte>(); }
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value in a signaling manner.
        /// </summary>
        public sbyte ValueSignaling
        {
            set { SetNumericControlValueSignaling(value); }
        }
    }

    /// <summary>
    /// A UInt64 specialized proxy for the tank. Provides convenience properties for setting and getting values as ulongs.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("TankProxy")]
    public class TankUInt64Proxy : TankProxy
    {
        /// <summary>
        /// Gets or sets the value of the UInt64 tank proxy.
        /// </summary>
        public ulong Value
        {
            // ulong is the one unsigned 64-bit case; the value is passed with its own type, with
            // no narrowing.
            get { return GetNumericControlValue<ulong>(); }
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value in a signaling manner.
        /// </summary>
        public ulong ValueSignaling
        {
            set { SetNumericControlValueSignaling(value); }
        }
    }

    /// <summary>
    /// A UInt32 specialized proxy for the tank. Provides convenience properties for setting and getting values as uints.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("TankProxy")]
    public class TankUInt32Proxy : TankProxy
    {
        /// <summary>
        /// Gets or sets the value of the UInt32 tank proxy.
        /// </summary>
        public uint Value
        {
            get { return GetNumericControlValue<uint>(); }
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value in a signaling manner.
        /// </summary>
        public uint ValueSignaling
        {
            set { SetNumericControlValueSignaling(value); }
        }
    }

    /// <summary>
    /// A UInt16 specialized proxy for the tank. Provides convenience properties for setting and getting values as ushorts.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("TankProxy")]
    public class TankUInt16Proxy : TankProxy
    {
        /// <summary>
        /// Gets or sets the value of the UInt16 tank proxy.
        /// </summary>
        public ushort Value
        {
            get { return GetNumericControlValue<ushort>(); }
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value in a signaling manner.
        /// </summary>
        public ushort ValueSignaling
        {
            set { SetNumericControlValueSignaling(value); }
        }
    }

    /// <summary>
    /// A UInt8 specialized proxy for the tank. Provides convenience properties for setting and getting values as bytes.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("TankProxy")]
    public class TankUInt8Proxy : TankProxy
    {
        /// <summary>
        /// Gets or sets the value of the UInt8 tank proxy.
        /// </summary>
        public byte Value
        {
            get { return GetNumericControlValue<byte>(); }
            set { SetNumericControlValue(value); }
        }

        /// <summary>
        /// Sets the value in a signaling manner.
        /// </summary>
        public byte ValueSignaling
        {
            set { SetNumericControlValueSignaling(value); }
        }
    }
}
