using System;
using System.Linq;
using NationalInstruments.Dfir;
using System.Diagnostics;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir.Services;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// A element of an index into the data.
    /// These are accumulated during the run in the proper order
    /// then accumulated to provide an offset to retrieve the data.
    /// </summary>
    [DebuggerDisplay("Value: {Value} OF: {Overflow}")]
    public struct Datum
    {
        /// <summary>
        /// The double value of the data.
        /// </summary>
        public double Value
        {
            get;
            private set;
        }

        /// <summary>
        /// Any overflow digits that didn't fit in the value.
        /// </summary>
        public int Overflow
        {
            get;
            private set;
        }

        /// <summary>
        /// Creates a data object from the given value and overflow.
        /// </summary>
        public static Datum Create(double value, int overflow)
        {
            // An object initializer is used because the setters are private to the struct.
            return new Datum { Value = value, Overflow = overflow };
        }

        /// <summary>
        /// Gets the hashcode
        /// </summary>
        public override int GetHashCode()
        {
            // Equal datums always produce equal hashes, because the hash combines the same two
            // fields that Equals compares.
            return this.Value.GetHashCode() ^ this.Overflow.GetHashCode();
        }

        /// <summary>
        /// Overrides equals
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null or any non-Datum object compares unequal.
            return !(obj is Datum) ? false : this.Equals((Datum)obj);
        }

        /// <summary>
        /// Determines whether this datum equals another datum.
        /// </summary>
        public bool Equals(Datum other)
        {
            // Values are compared with double ==, so a datum whose Value is NaN is never equal to
            // anything, itself included.
            return this.Value == other.Value
                && this.Overflow == other.Overflow;
        }

        /// <summary>
        /// Overloaded eq operator
        /// </summary>
        public static bool operator ==(Datum data1, Datum data2)
        {
            return data1.Equals(data2);
        }

        /// <summary>
        /// Overloaded not eq operator
        /// </summary>
        public static bool operator !=(Datum data1, Datum data2)
        {
            return !data1.Equals(data2);
        }
    }
}
