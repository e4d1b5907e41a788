using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    /// <summary>
    /// A VMB argument holding an integer or double value, with argument type.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Vmb", Justification = "TODO")]
    public struct VmbArg
    {
        /// <summary>
        /// Floats are kept as the bit pattern of a double, so one long field stores every kind of
        /// argument.
        /// </summary>
        private long _value;
        private ArgType _argType;

        /// <summary>VIVM argument type</summary>
        public ArgType ArgType
        {
            get { return _argType; }
        }

        /// <summary>Return the value if type is a condition code</summary>
        public ConditionCode ConditionCodeValue
        {
            get
            {
                if (_argType == ArgType.ConditionCode)
                {
                    // Only the low byte is kept, matching how the condition-code constructor
                    // stores it.
                    return (ConditionCode)(byte)_value;
                }
                else
                {
                    throw new InvalidOperationException("Vivm: can't cast to condition code.");
                }
            }
        }

        /// <summary>Returns the value only if the parameter is a floating point type.</summary>
        public float Float32Value
        {
            get
            {
                // Float64 values are accepted too and narrowed to single precision, which can lose
                // precision.
                if (_argType == ArgType.FloatingPoint32 || _argType == ArgType.FloatingPoint64)
                {
                    return (float)BitConverter.Int64BitsToDouble(_value);
                }
                else
                {
                    throw new InvalidOperationException("Vivm: can't cast int to double.");
                }
            }
        }

        /// <summary>Returns the value only if the parameter is a floating point type.</summary>
        public double Float64Value
        {
            get
            {
                if (_argType == ArgType.FloatingPoint64)
                {
                    return BitConverter.Int64BitsToDouble(_value);
                }
                else
                {
                    throw new InvalidOperationException("Vivm: can't cast int to double.");
                }
            }
        }

        /// <summary>Returns the value only if the parameter is an integer type.</summary>
        public int IntegerValue
        {
            get
            {
                if (_argType != ArgType.FloatingPoint64 && _argType != ArgType.FloatingPoint32)
                {
                    // Offsets and integers are stored as long but returned truncated to 32 bits.
                    return (int)_value;
                }
                else
                {
                    throw new InvalidOperationException("Vivm: value is not an int.");
                }
            }
        }

        /// <summary>Construct a VmbArg holding a condition code.</summary>
        /// <param name="value">Condition code value.</param>
        public VmbArg(ConditionCode value)
            : this((long)(int)(byte)value, ArgType.ConditionCode)
        {
        }

        /// <summary>Construct a VmbArg holding an integer.</summary>
        /// <param name="value">Integer value.</param>
        public VmbArg(int value)
            : this((long)value, ArgType.Integer)
        {
        }

        /// <summary>Construct a VmbArg holding a float.</summary>
        /// <param name="value">Float value.</param>
        public VmbArg(float value)
        {
            _argType = ArgType.FloatingPoint32;
            // The float is widened to double before its bits are stored, so Float64Value refuses
            // it although the bits would be a valid double.
            _value = BitConverter.DoubleToInt64Bits(value);
        }

        /// <summary>Construct a VmbArg holding a double.</summary>
        /// <param name="value">Double value.</param>
        public VmbArg(double value)
        {
            _argType = ArgType.FloatingPoint64;
            _value = BitConverter.DoubleToInt64Bits(value);
        }

        /// <summary>Construct a VmbArg specifying type and value.</summary>
        /// <param name="value">Arbitrary argument value.</param>
        /// <param name="type">Arg type.</param>
        public VmbArg(long value, ArgType type)
        {
            // No check ties the value to the type; a float type given raw integer bits will be
            // reinterpreted as a double.
            _value = value;
            _argType = type;
        }
    }
}
