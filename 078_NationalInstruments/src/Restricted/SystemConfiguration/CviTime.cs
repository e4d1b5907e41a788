/*
 * Holds a native timestamp as a 16-byte value with explicit layout: Fraction fills the first eight
 * bytes and Seconds the next eight, so the struct can be passed by reference to the native
 * conversion calls. Equality compares both fields, and the default value serves as MinValue.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    [StructLayout(LayoutKind.Explicit)]
    internal struct CviTime : IEquatable<CviTime>
    {
        /// <summary>
        /// The all-zero value, which SysCfgUtil maps to and from DateTime.MinValue without calling
        /// the native converters.
        /// </summary>
        public static readonly CviTime MinValue = new CviTime();
        
        [FieldOffset(8)]
        public Int64 Seconds;   /* seconds since 01/01/1970 */
        [FieldOffset(0)]
        public UInt64 Fraction; /* fractions of a second*2^(-64)*/
        
        public override bool Equals(Object obj)
        {
            return obj is CviTime && Equals((CviTime)obj);
        }
        
        public bool Equals(CviTime other)
        {
            return other.Seconds == this.Seconds && other.Fraction == this.Fraction;
        }
        
        public override int GetHashCode()
        {
            return this.Fraction.GetHashCode() ^ this.Seconds.GetHashCode();
        }
        
        public static bool operator==(CviTime a, CviTime b)
        {
            return a.Equals(b);
        }
        
        public static bool operator!=(CviTime a, CviTime b)
        {
            return !(a == b);
        }

    }
}
