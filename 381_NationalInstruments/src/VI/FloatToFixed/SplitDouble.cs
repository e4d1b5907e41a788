using System;

namespace NationalInstruments.VI.FloatToFixed
{
  /// <summary>
  /// The sign, exponent and significand of an IEEE 754 double, according to this diagram:
  /// <seealso href="http://en.wikipedia.org/wiki/File:IEEE_754_Double_Floating_Point_Format.svg">IEEE 754 Double Floating Point</seealso>
  /// </summary>
  public class SplitDouble
  {
    private short _sign;
    private short _exponent;
    private ulong _significand;

    /// <summary>
    /// The sign of the double. 1 when the double is positive, -1 when the double is negative.
    /// </summary>
    public short Sign
    {
      get { return _sign; }
    }

    /// <summary>
    /// The exponent of the double, with the bias removed.
    /// </summary>
    public short Exponent
    {
      get { return _exponent; }
    }

    /// <summary>
    /// The significand of the double. This is 1.01011..., always begins with 1 except for subnormal exponents.
    /// </summary>
    public ulong Significand
    {
      get { return _significand; }
    }

    /// <summary>
    /// Instantiate a SplitDouble from a double precision floating point number
    /// </summary>
    /// <param name="number">Double precision floating point number used to fil the sign, exponent and significand.</param>
    public SplitDouble(double number)
    {
      Split(number, out _sign, out _exponent, out _significand);
    }

    /// <summary>
    /// Instantiate a SplitDouble from a double precision floating point number
    /// </summary>
    /// <param name="number">Double precision floating point number used to determine the sign, exponent and significand.</param>
    /// <returns>The SplitDouble of this double.</returns>
    public static SplitDouble From(double number)
    {
      return new SplitDouble(number);
    }

    /// <summary>
    /// Recreate a double from the sign, exponent and significand. This is the inverse action of From(double).
    /// </summary>
    public double ToDouble()
    {
      if (IsInfinity)
      {
        return Sign > 0 ? double.PositiveInfinity : double.NegativeInfinity;
      }
      if (IsNaN)
      {
        return double.NaN;
      }

      // Value = significand × 2^(exponent-52). Example: 2^52 × 2^(0-52) = 1.0. Negative zero comes
      // back as positive zero, because Sign times 0.0 is +0.0.
      var GetSignificandPossiblySubnormalDouble = Significand * Math.Pow(2, Exponent - 52);
      return Sign * GetSignificandPossiblySubnormalDouble;
    }

    /// <summary>
    /// Split a double-precision floating point number into its sign, exponent and significand.
    /// </summary>
    /// <param name="number">Input double precision floating point number to split</param>
    /// <param name="sign">Output 1 if the number is positive; -1 if the number is negative.</param>
    /// <param name="exponent">Output exponent with the bias removed</param>
    /// <param name="significand">The significand is the remaining bits as defined on wikipedia</param>
    public static void Split(double number, out short sign, out short exponent, out ulong significand)
    {
      var number64 = BitConverter.DoubleToInt64Bits(number);

      // The sign bit is the top bit, which long.MinValue masks.
      sign = (short)((number64 & long.MinValue) == 0 ? 1 : -1);
      // Example: for 1.0 the raw exponent is 1023, which becomes 0 after the bias is removed.
      exponent = (short)((number64 & 0x7FF0000000000000L) >> 52);
      significand = (ulong)(number64 & 0x000FFFFFFFFFFFFFL);

      // A raw exponent of 0 (zero or subnormal) is treated as 1, so after the bias it is -1022,
      // the same scale as the smallest normal number.
      bool isSubnormal = exponent == 0;
      // Raw 2047 becomes 1024 after the bias, which IsInfinity and IsNaN test.
      bool isInfinityOrNan = exponent == 2047;
      if (isSubnormal)
      {
        exponent = 1;
      }

      exponent = (short)(exponent - 1023);

      // Adds the implicit leading 1 at bit 52. Example: 1.0 gives significand 2^52 with exponent
      // 0.
      if (!isSubnormal && !isInfinityOrNan)
      {
        significand = significand | (ulong)Math.Pow(2, 52);
      }
    }

    /// <summary>
    /// Special case floating-point numbers per <seealso href="http://en.wikipedia.org/wiki/Double-precision_floating-point_format">the IEEE-754 table</seealso>.
    /// </summary>
    public bool IsZero
    {
      get { return Exponent == -1022 && Significand == 0UL; }
    }

    /// <summary>
    /// Special case floating-point numbers per <seealso href="http://en.wikipedia.org/wiki/Double-precision_floating-point_format">the IEEE-754 table</seealso>.
    /// </summary>
    public bool IsSubnormal
    {                                                       
      get { return Exponent == -1022 && 0UL < Significand && Significand < ((ulong)Math.Pow(2, 52)); }
    }

    /// <summary>
    /// Special case floating-point numbers per <seealso href="http://en.wikipedia.org/wiki/Double-precision_floating-point_format">the IEEE-754 table</seealso>.
    /// </summary>
    public bool IsNormal
    {
      // A normal number has exponent -1021..1023, or exponent -1022 with the implicit bit set.
      get { return (-1021 <= Exponent && Exponent <= 1023) || (Exponent == -1022 && ((ulong)Math.Pow(2, 52)) <= Significand); }
    }

    /// <summary>
    /// Special case floating-point numbers per <seealso href="http://en.wikipedia.org/wiki/Double-precision_floating-point_format">the IEEE-754 table</seealso>.
    /// </summary>
    public bool IsInfinity
    {
      get { return Exponent == 1024 && Significand == 0; }
    }

    /// <summary>
    /// Special case floating-point numbers per <seealso href="http://en.wikipedia.org/wiki/Double-precision_floating-point_format">the IEEE-754 table</seealso>.
    /// </summary>
    public bool IsNaN
    {
      get { return Exponent == 1024 && Significand != 0; }
    }
    
    /// <summary>
    /// Special case floating-point numbers per <seealso href="http://en.wikipedia.org/wiki/Double-precision_floating-point_format">the IEEE-754 table</seealso>.
    /// </summary>
    public bool IsInfinityOrNan
    {
      get { return Exponent == 1024; }
    }

    /// <summary>
    /// The most significant set bit. The left most side of the significand that has a nonzero value.
    /// This is the first 1 in 1.00101011.
    /// </summary>
    /// <returns>The power of two of the most significant set bit</returns>
    public int GetLeftSignificantBitPosition()
    {
      // Bit 52 of the significand stands for 2^Exponent. Example: 3.0 has significand 1.1b × 2^1,
      // so the left bit is 52-52+1 = 1. Zero and NaN return -1, and infinity returns 1024.
      return IsZero || IsNaN
        ? -1
        : (IsInfinity
            ? 1024
            : FindLeftSignificantBitPosition(Significand) - 52  + Exponent);
    }

    /// <summary>
    /// The least significant set bit. The right most side of the significand that has a nonzero value. This is the last 1 in 0.00101011.
    /// </summary>
    /// <returns>The power of two of the least significant set bit</returns>
    public int GetRightSignificantBitPosition()
    {
      // Example: for 3.0 the right bit is 51-52+1 = 0. Zero, infinity and NaN return 0.
      return IsInfinityOrNan || IsZero
        ? 0
        : FindRightSignificantBitPosition(Significand) - 52 + Exponent;
    }

    public void GetSignificantBitPositions(out int leftSignificantBitPosition, out int rightSignificantBitPosition)
    {
      leftSignificantBitPosition = GetLeftSignificantBitPosition();
      rightSignificantBitPosition = GetRightSignificantBitPosition();
    }

    /// <summary>
    /// Finds the left-most set bit in a number.
    /// </summary>
    /// <param name="number">Number to find the left-most bit of</param>
    /// <returns>The position of the left-most bit of the number.</returns>
    public static int FindLeftSignificantBitPosition(ulong number)
    {
      int significance = 63;
      ulong mask = 0xFFFFFFFF00000000UL;
      for (int shift = 32; shift > 0;)
      {
        if ((number & mask) == 0) //do we need a shift?
        {
          number <<= shift;
          significance -= shift;
        }
        shift /= 2; //set up next shift
        mask <<= shift; //set up next mask
      }
      if (number == 0)
      {
        significance--; //adjust to final result
      }
      return significance;
    }

    /// <summary>
    /// Find the right-most set bit in a number.
    /// </summary>
    /// <param name="number">Number to find the right-most bit of</param>
    /// <returns>The position of the right-most bit of the number</returns>
    public static int FindRightSignificantBitPosition(ulong number)
    {
      int significance = 0;
      ulong mask = 0x00000000FFFFFFFFUL;
      for (int shift = 32; shift > 0;)
      {
        if ((number & mask) == 0) //do we need a shift?
        {
          number >>= shift;
          significance += shift;
        }
        shift /= 2; //set up next shift
        mask >>= shift; //set up next mask
      }
      if (number == 0)
      {
        significance++; //adjust to final result
      }
      return significance;
    }
  }
}
