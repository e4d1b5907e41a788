using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Defines a structure that can be returned to the client to determine the offset and gain needed to transform a quantity from one unit to another unit.
    /// To transform a quantity from V to dBm, do the following:
    ///    GetSignalPowerCoefficients from V to dBm;
    ///    offset = offset returned in structure
    ///    gain = gain returned in structure
    ///    value converted to dB = 10 * log10((value in V) * gain + offset);
    /// To transform a quantity from dBm to V, do the following:
    ///    GetSignalPowerCoefficients from dBm to V;
    ///    offset = offset returned in structure
    ///    gain = gain returned in structure
    ///    value converted to V = ((value in dB) * gain) + offset;
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 8)]
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "False positive.")]
    public struct ScopeCoefficientInfo
    {
        /// <summary>
        /// Field order and count must match the native structure, four doubles in sequence, so do
        /// not reorder or remove the reserved fields.
        /// </summary>
        private readonly double _offset;
        private readonly double _gain;

        // Reserved for future expansion.

        private readonly double _reserved1;
        /// <summary>
        /// The reserved fields are carried for layout only and are left out of equality and
        /// hashing.
        /// </summary>
        private readonly double _reserved2;

        /// <summary>
        /// Internal, so outside code gets values only from the driver; the layout is sequential
        /// with Pack 8 and must keep field order for marshalling.
        /// </summary>
        internal ScopeCoefficientInfo(double offset, double gain, double reserved1, double reserved2)
        {
            _offset = offset;
            _gain = gain;
            _reserved1 = reserved1;
            _reserved2 = reserved2;
        }

        /// <summary>
        /// Gets the offset that needs to be added to a power measurement.
        /// </summary>
        public double Offset
        {
            get { return _offset; }
        }

        /// <summary>
        /// Gets the gain needed to apply to a power measurement.
        /// </summary>
        public double Gain
        {
            get { return _gain; }
        }

        /// <summary>
        /// Reserved for future use.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public double Reserved1
        {
            get { return _reserved1; }
        }

        /// <summary>
        /// Reserved for future use.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public double Reserved2
        {
            get { return _reserved2; }
        }

        /// <summary>
        /// Determines whether a specified instance of ScopeCoefficientInfo and another specified instance of ScopeCoefficientInfo are equal.
        /// </summary>
        /// <param name="obj">The object to compare with this instance or null.</param>
        /// <returns><see langword="true"/> if value is an instance of ScopeCoefficientInfo and the current instance and value represent the same value; otherwise, <see langword="false"/>.</returns>
        [System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // Unboxes only when the object really is this struct; null or another type gives false
            // without an exception.
            return obj is ScopeCoefficientInfo
                && this == (ScopeCoefficientInfo)obj;
        }

        /// <summary>
        /// Determines whether a specified instance of ScopeCoefficientInfo and another specified instance of ScopeCoefficientInfo are equal.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Will throw NullReferenceException.")]
        public bool Equals(ScopeCoefficientInfo coefficientInfo)
        {
            return this == coefficientInfo;
        }

        /// <summary>
        /// Indicates whether two instances of ScopeCoefficientInfo are equal.
        /// </summary>
        public static bool operator ==(ScopeCoefficientInfo coefficientInfo1, ScopeCoefficientInfo coefficientInfo2)
        {
            // Compares only Gain and Offset; the reserved values are ignored, so two instances
            // that differ only there are equal. Exact double comparison means a NaN gain or offset
            // never equals anything, even itself.
            return ((coefficientInfo1.Gain == coefficientInfo2.Gain) &&
                (coefficientInfo1.Offset == coefficientInfo2.Offset));
        }

        /// <summary>
        /// Indicates whether two instances of ScopeCoefficientInfo are not equal.
        /// </summary>
        public static bool operator !=(ScopeCoefficientInfo coefficientInfo1, ScopeCoefficientInfo coefficientInfo2)
        {
            return !(coefficientInfo1 == coefficientInfo2);
        }

        /// <summary>
        /// Serves as a hash function for an instance of ScopeCoefficientInfo type.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Hashes the same two fields that == compares, so equal instances always hash the
            // same.
            return Tuple.Create(Gain, Offset).GetHashCode();
        }
    }
}
