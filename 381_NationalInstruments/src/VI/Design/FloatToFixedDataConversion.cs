using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Collects floating point data and converts it into histogram data
    /// </summary>
    public class FloatToFixedDataConversion
    {
        private readonly IList<double> _everyDataPoint;

        public DefaultFixedPoint DefaultFixedPoint
        {
            get;
            set;
        }

        /// <summary>
        /// Returns all the data points that were given to inserted into the class
        /// </summary>
        public IList<double> EveryDataPoint
        {
            get { return _everyDataPoint; }
        }

        public FloatToFixedDataConversion()
        {
            _everyDataPoint = new List<double>();
            this.DefaultFixedPoint = new DefaultFixedPoint();
        }

        /// <summary>
        /// Stores the data point in the IList.
        /// </summary>
        public void AddDataPoint(double data)
        {
            _everyDataPoint.Add(data);            
        }

        /// <summary>
        /// Stores the data points in the IList.
        /// </summary>
        public void AddDataPoints(double[] data)
        {
            foreach (var point in data)
            {
                AddDataPoint(point);
            }
        }

        public HistogramData CreateHistogramDataForIdeal()
        {
            return new HistogramData(_everyDataPoint);
        }

        public HistogramData CreateHistogramDataForIdeal(IList<double> rawData)
        {
            return new HistogramData(rawData.ToList());
        }

        /// <summary>
        /// Bits 52-62 of an IEEE 754 double hold the biased exponent; bit 52 is also the implicit
        /// leading 1 of normal numbers.
        /// </summary>
        private const long ExponentMask = 0x7ff0000000000000;
        private const int ExponentBias = 1023;
        private const long LeadingBit = 1L << 52;
        private const int ExponentShift = 52;

        #region utility functions

        /// <summary>
        /// Returns the components of a floating point number. First since long in Cs# is 64 bits, and double is also
        /// 64 bits, the bits of the double are forced to be the bits of a long (this does not alter the bit representation,
        /// instead of just the number that operations are performed on). A bitmask is then applied to ensure only the
        /// significant bits are returned, and a leading bit is appened to the mantissa since doubles do not use Scientific
        /// Notation of the form 1.##### * 2^#. After this, the exponent is isolated using another bitmask, and shifted to
        /// the beginnening of the mantissa to get a true value.
        /// </summary>
        private static void SplitDouble(double ToBeSplit, out long mantissa, out long exponent)
        {
            var bits = GetDoubleValueAsInt64(ToBeSplit);
            // Removing the exponent field leaves both mantissa and sign bit; setting bit 52
            // restores the implicit leading 1.
            mantissa = (bits & ~ExponentMask) | LeadingBit;
            // The sign bit stays in bits, but it lies above the mask and is cleared by it, so
            // exponent is in 0..2047.
            exponent = (bits & ExponentMask) >> ExponentShift;
        }

        /// <summary>
        /// Finds the least significant bit by setting a progressively shifted bitmask to AND with the current int.
        /// </summary>
        private static int FindRight(long mantissa)
        {
            // Returns the count of significant mantissa bits, from bit 52 down to the lowest set
            // bit. Example: mantissa exactly 1 << 52 gives 1.
            var right = 53;

            // Whole zero chunks are dropped first (32, 16, 8 bits), then single bits, so only a
            // few iterations run.
            while (right > 32 && (mantissa & 0xffffffff) == 0)
            {
                right -= 32;
                mantissa >>= 32;
            }

            while (right > 16 && (mantissa & 0xffff) == 0)
            {
                right -= 16;
                mantissa >>= 16;
            }

            while (right > 8 && (mantissa & 0xff) == 0)
            {
                right -= 8;
                mantissa >>= 8;
            }

            while (right > 0 && (mantissa & 0x1) == 0)
            {
                right--;
                mantissa >>= 1;
            }

            return right;
        }

        /// <summary>
        /// Assigns the most and least significant bits to their respective references. The mantissa
        /// is now split and has been passed into FindRight to determine the least significant bit.
        /// The left bit (most significant bit) has already been returned from SplitDouble as the 
        /// exponent.
        /// </summary>
        public static void BinOne(double value, out int left, out int right)
        {
            long mantissa, exponent;
            SplitDouble(value, out mantissa, out exponent);

            left = 0;
            right = FindRight(mantissa);
            // right becomes 1 - count, the LSB's offset from the MSB. Example: 3 significant bits
            // give -2.
            right = left - right + 1;

            // The unbiased exponent is the MSB position. Example: 5.0 = 1.01b x 2^2 gives left 2
            // and right 0.
            left = left + (int)exponent - ExponentBias;
            right = right + (int)exponent - ExponentBias;

        }

        /// <summary>
        /// Sets a boolean true if the number is signed
        /// </summary>
        public static void BinOne(double value, out int left, out int right, out bool negative)
        {
            BinOne(value, out left, out right);
            negative = value < 0;
        }

        /// <summary>
        /// In case there is a problem with the straight BitConverter.DoubleToInt64Bits.
        /// </summary>
        private static long GetDoubleValueAsInt64(double value)
        {
            return BitConverter.DoubleToInt64Bits(value);
        }
        #endregion
    }
}
