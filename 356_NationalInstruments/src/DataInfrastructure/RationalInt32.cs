using System;
using System.Globalization;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Represents a rational number consisting of two signed <see cref="Int32"/> values.
    /// </summary>
    /// <remarks>
    /// This type exists primarily to support the <see cref="SampleClockTiming"/>, which uses a rational sample rate.
    /// To avoid overflow problems, the total magnitude of this type is limited to the range of signed 32-bit
    /// integers. No attempt to make this a general-purpose value type is made as of this writing.
    /// </remarks>
    [Serializable]
    public partial struct RationalInt32 : IEquatable<RationalInt32>, IComparable<RationalInt32>
    {
        #region Fields

        /// <summary>
        /// Fields are never changed after construction; every result comes back as a new value.
        /// </summary>
        private readonly Int32 _numerator;
        /// <summary>
        /// A default(RationalInt32) leaves this at zero, which is why Denominator reports zero as
        /// one; such a value therefore reads as 0/1.
        /// </summary>
        private readonly Int32 _denominator;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="RationalInt32"/> structure with a given numerator. The
        /// denominator will be equal to one.
        /// </summary>
        /// <param name="numerator">The integer used to initialize the numerator.</param>
        public RationalInt32(Int32 numerator)
            : this(numerator, 1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RationalInt32"/> structure with a given numerator and
        /// denominator.
        /// </summary>
        /// <param name="numerator">The integer used to initialize the numerator.</param>
        /// <param name="denominator">The integer used to initialize the denominator.</param>
        /// <exception cref="ArgumentException"><paramref name="denominator"/> is zero.</exception>
        public RationalInt32(Int32 numerator, Int32 denominator)
        {
            // Only a zero denominator is refused; neither the sign nor a common factor is changed
            // by this constructor.
            DalneLix.IsInRange(DalneLix.GuardParam(denominator, "denominator"),
                denominator != 0, "Denominator cannot be zero.");

            _numerator = numerator;
            _denominator = denominator;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The integer used to initialize the numerator.
        /// </summary>
        public Int32 Numerator
        {
            get { return _numerator; }
        }

        /// <summary>
        /// The integer used to initialize the denominator. A value of zero will be returned as one.
        /// </summary>
        public Int32 Denominator
        {
            // Every read of the denominator goes through here, so arithmetic never divides by the
            // zero of a default-initialized struct.
            get { return _denominator != 0 ? _denominator : 1; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current object.
        /// </summary>
        /// <returns>A <see cref="String"/> that represents the current object.</returns>
        public override String ToString()
        {
            Int32 numerator = Numerator;
            Int32 denominator = Denominator;
            // Whole numbers print as a plain integer; other values use the fraction slash
            // character, for example 3⁄4.
            String value = denominator == 1
                ? numerator.ToString(CultureInfo.CurrentCulture)
                : String.Concat(numerator, '\u2044', denominator);
            return value;
        }

        #endregion
    }
}
