using System.Diagnostics;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Basic representation of Datum
    /// </summary>
    [DebuggerDisplay("Value: {Value} OF: {Overflow}")] 
    public struct Datum
    {
        /// <summary>
        /// Value of the item
        /// </summary>
        public double Value { get; private set; }

        /// <summary>
        /// Overflow bits
        /// </summary>
        public int Overflow { get; private set; }

        /// <summary>
        /// Factory method to create datum
        /// </summary>
        public static Datum Create(double value, int overflow)
        {
            // Only this factory sets the fields. A default Datum has Value 0 and Overflow 0.
            return new Datum {Value = value, Overflow = overflow};
        }

        /// <summary>
        /// <see cref="object.GetHashCode"/>
        /// </summary>
        public override int GetHashCode()
        {
            // Equal datums always hash equal, since both fields feed the hash.
            return Value.GetHashCode() ^ Overflow.GetHashCode();
        }

        /// <summary>
        /// <see cref="object.Equals(object)"/>>
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Datum))
            {
                return false;
            }
            return Equals((Datum)obj);
        }

        /// <summary>
        /// <see cref="System.IEquatable{T}.Equals(T)"/>>
        /// </summary>
        public bool Equals(Datum other)
        {
            // Value is compared with ==, so a datum whose Value is NaN is not equal to itself,
            // neither here nor through the operators.
            return Value == other.Value && Overflow == other.Overflow;
        }

        /// <summary>
        /// Compares two datums for equality
        /// </summary>
        public static bool operator ==(Datum data1, Datum data2)
        {
            return data1.Equals(data2);
        }

        /// <summary>
        /// Compares two datums for inequality
        /// </summary>
        public static bool operator !=(Datum data1, Datum data2)
        {
            return !data1.Equals(data2);
        }
    }
}
