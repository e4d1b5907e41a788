/*
 * Formats and parses fixed-point numbers whose layout is given by integer bits, fractional bits,
 * signedness and a complex flag, all held as WPF dependency properties. Formatting accepts a
 * Number or ComplexNumber, either directly or unwrapped from a proxy. In decimal it delegates to a
 * bound general formatter. In binary, octal or hex it expands the coerced value into a
 * two's-complement bit list, renders it with the base radix formatter and appends an "x2^"
 * exponent. Parsing reverses this, then applies any SI scale and coerces the result to the layout.
 * A nested compositor exposes Numbers to the base machinery as binary significand and exponent,
 * and static helpers build the descriptor string that ToString returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Numerics;
using System.Windows;

using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted;
using NationalInstruments.Core;

using NumberConverters = NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls
{
  /// <summary>
  /// This formatter is used to format fixed point data.
  /// </summary>
  [CLSCompliant(false)]
  public class LVFixedPointFormatter : RadixValueFormatter
  {
    /// <summary>
    /// Every property here shares one change callback, so changing the layout, signedness,
    /// complexity or format notifies ValuePresenter through OnDescriptionPropertyChanged.
    /// </summary>
    public static readonly DependencyProperty LeftBitsProperty = DependencyProperty.Register("LeftBits", typeof(int), typeof(LVFixedPointFormatter),
      new PropertyMetadata(0, ValuePresenter.OnDescriptionPropertyChanged));

    /// <summary>
    /// The power-of-two text uses the negated RightBits as its exponent, so RightBits also sets the
    /// place of the binary point when parsing.
    /// </summary>
    public static readonly DependencyProperty RightBitsProperty = DependencyProperty.Register("RightBits", typeof(int), typeof(LVFixedPointFormatter),
      new PropertyMetadata(0, ValuePresenter.OnDescriptionPropertyChanged));

    /// <summary>
    /// When set, the top bit of the LeftBits+RightBits layout is read and written as a
    /// two's-complement sign bit.
    /// </summary>
    public static readonly DependencyProperty IsSignedProperty = DependencyProperty.Register("IsSigned", typeof(bool), typeof(LVFixedPointFormatter),
      new PropertyMetadata(false, ValuePresenter.OnDescriptionPropertyChanged));

    /// <summary>
    /// Selects the complex parse path and the complex identifier in the type string.
    /// </summary>
    public static readonly DependencyProperty IsComplexProperty = DependencyProperty.Register("IsComplex", typeof(bool), typeof(LVFixedPointFormatter),
      new PropertyMetadata(false, ValuePresenter.OnDescriptionPropertyChanged));

    /// <summary>
    /// Shared with GeneralValueFormatter through AddOwner, with a null default, and forwarded to
    /// the inner formatter by the binding set in the constructor.
    /// </summary>
    public static readonly DependencyProperty FormatProperty = GeneralValueFormatter.FormatProperty.AddOwner(typeof(LVFixedPointFormatter),
      new PropertyMetadata((string)null, ValuePresenter.OnDescriptionPropertyChanged));

    /// <summary>
    /// Separates the digits from the power-of-two exponent, as in "1010x2^-2".
    /// </summary>
    private static readonly string _powerOfTwoExponentSeparator = "x2^";
    /// <summary>
    /// Used for decimal output and as the fallback for values that are not numeric.
    /// </summary>
    private readonly GeneralValueFormatter _generalFormatter;

    /// <inheritdoc/>
    public int LeftBits
    {
      get { return (int)GetValue(LeftBitsProperty); }
      set { SetValue(LeftBitsProperty, value); }
    }

    /// <inheritdoc/>
    public int RightBits
    {
      get { return (int)GetValue(RightBitsProperty); }
      set { SetValue(RightBitsProperty, value); }
    }

    /// <inheritdoc/>
    public bool IsSigned
    {
      get { return (bool)GetValue(IsSignedProperty); }
      set { SetValue(IsSignedProperty, value); }
    }

    /// <inheritdoc/>
    public bool IsComplex
    {
      get { return (bool)GetValue(IsComplexProperty); }
      set { SetValue(IsComplexProperty, value); }
    }

    /// <inheritdoc/>
    public string Format
    {
      get { return (string)GetValue(FormatProperty); }
      set { SetValue(FormatProperty, value); }
    }

    /// <summary>
    /// Initializes a new instance of the formatter that is initialized with the specified type.
    /// </summary>
    public LVFixedPointFormatter(ValriTor type)
      : this()
    {
      // The type descriptor's GetLeft and GetRight give shorts, which are widened to match the int
      // properties.
      this.SafeSetCurrentValue(LeftBitsProperty, (int)type.GetLeft());
      this.SafeSetCurrentValue(RightBitsProperty, (int)type.GetRight());
      this.SafeSetCurrentValue(IsSignedProperty, type.IsSigned());
      this.SafeSetCurrentValue(IsComplexProperty, type.IsAnyComplexFixedPoint());
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LVFixedPointFormatter"/> class.
    /// </summary>
    public LVFixedPointFormatter()
    {
      // The compositor and the bound general formatter must exist before anything is formatted,
      // which is why the typed constructor chains to this one first.
      Compositor = new FixedPointCompositor(this);
      _generalFormatter = new GeneralValueFormatter();
      // The binding keeps the inner formatter's Format equal to this Format, so decimal output
      // follows later changes without any copying.
      _generalFormatter.SetBinding(GeneralValueFormatter.FormatProperty, Create.Binding(this, FormatProperty));
    }

    /// <inheritdoc/>
    protected override string FormatCore<TData>(TData value, Primitives.ValuePresenterArgs args)
    {
      string result;

      ComplexNumber complexNumber = value as ComplexNumber;
      Number number = value as Number;

      Object unwrappedValue;
      // Proxy unwrapping is tried only when the value is not already a Number or a ComplexNumber.
      if (number is null && complexNumber is null
        && Primitives.Proxy.TryUnwrapTo(value, out unwrappedValue))
      {
        complexNumber = unwrappedValue as ComplexNumber;
        number = unwrappedValue as Number;
      }

      if (number is not null)
      {
        result = FormatNumber(number, args);
      }
      else if (complexNumber is not null)
      {
        Number real = complexNumber.Real;
        Number imag = complexNumber.Imaginary;
        string sign;
        // Example: for 3 - 2i the imaginary part is negative, so the culture's negative sign is
        // chosen and the part becomes 2, which gives "3 - 2i" with each part rendered by
        // FormatNumber.
        if (imag < 0)
        {
          sign = args.Culture.NumberFormat.NegativeSign;
          imag = -imag;
        }
        else
        {
          sign = args.Culture.NumberFormat.PositiveSign;
        }
        string realString = FormatNumber(real, args);
        string imagString = FormatNumber(imag, args);
        result = realString + " " + sign + " " + imagString + "i";
      }
      else
      {
        // Values that are not numeric go to the base radix formatter first, and to the general
        // formatter only when that returns null.
        result = base.FormatCore(value, args) ?? _generalFormatter.Format(value, args);
      }

      return result;
    }

    /// <inheritdoc/>
    public override bool TryParse<TData>(string value, Primitives.ValuePresenterArgs args, out TData parsedValue)
    {
      DalneLix.NotNull(DalneLix.GuardParam(args, "args"));

      double scale = 1.0;
      // SI suffixes are considered only in decimal, and the helper may change the text through ref
      // before ParseCore sees it; otherwise scale stays 1.0.
      bool hasSiSuffix = RadixBase == RadixBase.Decimal && FormatterUtility.TryParseSISuffix(ref value, out scale);
      Object parsedObject = ParseCore<TData>(value, args);

      // A null result means the text did not parse in the current radix, so the method returns
      // false with a default value.
      if (parsedObject is null)
      {
        parsedValue = default;
        return false;
      }

      // Scale the parsed value by Scale.
      if (hasSiSuffix)
      {
        // Scaling goes through the multiplication operation that the descriptor provides for
        // TData.
        var mulOps = DataTypeDescriptors.GetDescriptorInstance<TData>()
          .AssertType<IOpScalarMultiplication<TData>>();
        parsedObject = mulOps.Multiply((TData)parsedObject, scale);
      }

      if (!IsComplex)
      {
        // Coercion fits the value to the layout with ties rounded to even and overflow saturated.
        // Example: with RightBits 2 the step is 0.25, so 2.625 is 10.5 steps; the tie goes to the
        // even count, 10, which gives 2.5.
        Number parsedNumber = Numbers.Coerce(
          (Number)Convert.ChangeType(parsedObject, typeof(Number), CultureInfo.InvariantCulture),
          LeftBits,
          RightBits,
          IsSigned,
          RoundMode.HalfEven,
          NumericOverflow.Saturate);
        parsedValue = (TData)Convert.ChangeType(parsedNumber, typeof(TData), CultureInfo.InvariantCulture);
      }
      else
      {
        // When the first parse did not give a ComplexNumber, the text is parsed again as one and
        // the SI scale is applied again, because the first scaling acted on the other object.
        ComplexNumber parsedComplexNumber = ComplexNumbers.Coerce(
          parsedObject as ComplexNumber ?? (hasSiSuffix
            ? DataTypeDescriptors.GetDescriptorInstance<ComplexNumber>()
              .AssertType<IOpScalarMultiplication<ComplexNumber>>()
              .Multiply((ComplexNumber)ParseCore<ComplexNumber>(value, args), scale)
            : (ComplexNumber)ParseCore<ComplexNumber>(value, args)),
          LeftBits,
          RightBits,
          IsSigned,
          RoundMode.HalfEven,
          NumericOverflow.Saturate);
        parsedValue = (TData)Convert.ChangeType(parsedComplexNumber, typeof(TData), CultureInfo.InvariantCulture);
      }
      return true;
    }

    /// <inheritdoc/>
    public override TData Parse<TData>(string value, Primitives.ValuePresenterArgs args)
    {
      // Parse is TryParse plus a format exception from ExceptionBuilderBase when parsing fails.
      if (!TryParse(value, args, out TData result))
      {
        throw ExceptionBuilderBase.Format();
      }
      return result;
    }

    /// <inheritdoc/>
    public override String ToString()
    {
      // The radix part is added only for bases other than decimal, taken from the base formatter's
      // own ToString.
      string radixFormat = RadixBase == RadixBase.Decimal ? null : base.ToString();
      return GetFixedPointFormatString(LeftBits, RightBits, IsSigned, IsComplex, Format, radixFormat);
    }

    /// <summary>
    /// Gives the same string that ToString gives for an instance with the same layout, with the
    /// layout read from the type descriptor.
    /// </summary>
    public static string GetFixedPointFormatString(ValriTor fixedPointType, string format, string radixFormat)
    {
      short leftLength = fixedPointType.GetLeft();
      short rightLength = fixedPointType.GetRight();
      bool signed = fixedPointType.IsSigned();
      bool isComplex = fixedPointType.IsAnyComplexFixedPoint();
      return GetFixedPointFormatString(leftLength, rightLength, signed, isComplex, format, radixFormat);
    }

    private static string GetFixedPointFormatString(int leftBits, int rightBits, bool isSigned, bool isComplex, string format, string radixFormat)
    {
      string typeString = GetFixedPointTypeString(leftBits, rightBits, isSigned, isComplex);
      // Example: radixFormat "X" adds ">>X", while a null or empty value adds nothing; a null
      // format leaves nothing after the colon, because string.Format renders null arguments as
      // empty.
      string radixString = String.IsNullOrEmpty(radixFormat) ? null : ">>" + radixFormat;
      return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}:{3}", NumberConverters.ValueFormatterConverter.LVFixedPointFormatterPrefix, typeString, radixString, format);
    }

    public static string GetFixedPointTypeString(ValriTor fixedPointType)
    {
      short leftLength = fixedPointType.GetLeft();
      short rightLength = fixedPointType.GetRight();
      bool signed = fixedPointType.IsSigned();
      bool isComplex = fixedPointType.IsAnyComplexFixedPoint();
      return GetFixedPointTypeString(leftLength, rightLength, signed, isComplex);
    }

    private static string GetFixedPointTypeString(int leftBits, int rightBits, bool isSigned, bool isComplex)
    {
      // Example: an unsigned real layout with 8 and 4 bits gives "U", the fixed-point identifier,
      // then "_8_4"; signed layouts drop the "U".
      string unsignedString = isSigned ? null : "U";
      string fixedPoint = isComplex ? NumberConverters.ValueFormatterConverter.ComplexFixedPointIdentifier : NumberConverters.ValueFormatterConverter.FixedPointIdentifier;
      return String.Format(CultureInfo.InvariantCulture, "{0}{1}_{2}_{3}", unsignedString, fixedPoint, leftBits, rightBits);
    }

    /// <inheritdoc/>
    protected override Freezable CreateInstanceCore()
    {
      // Freezable cloning needs a fresh instance, and the parameterless constructor gives it its
      // own compositor and bound general formatter.
      return new LVFixedPointFormatter();
    }

    private static Core.ScalarConverter Converter
    {
      get
      {
        // Created on first use and then shared by every instance, since the field is static.
        _converter ??= new Core.ScalarConverter();
        return _converter;
      }
    }

    private static Core.ScalarConverter _converter;

    private string FormatNumber(Number number, Primitives.ValuePresenterArgs args)
    {
      string text;

      // The argument is the number of bits per digit: 1 for binary, 3 for octal and 4 for hex.
      switch (RadixBase)
      {
        case RadixBase.Binary:
          text = FormatPowerOfTwo(number, args, 1);
          break;
        case RadixBase.Octal:
          text = FormatPowerOfTwo(number, args, 3);
          break;
        case RadixBase.Hexadecimal:
          text = FormatPowerOfTwo(number, args, 4);
          break;
        case RadixBase.Decimal:
        default:
          // Decimal, and any other base that reaches default, take this branch; decimal goes to
          // the general formatter so Format applies.
          text = RadixBase == RadixBase.Decimal
            ? _generalFormatter.Format(number, args)
            : base.FormatCore(number, args);
          break;
      }
      return text;
    }

    /// <summary>
    /// Example: 6 bits in hex take ceil(6/4.0) = 2 digits, and in octal ceil(6/3.0) = 2.
    /// </summary>
    private static int CalculatePadding(int bits, double radixSize) => (int)Math.Ceiling(bits / radixSize);

    private string FormatPowerOfTwo(Number number, Primitives.ValuePresenterArgs args, int radixSize)
    {
      // exponent is the weight of the next bit to emit; it starts at the lowest fractional bit,
      // 2^-RightBits.
      int totalLength = LeftBits + RightBits;
      int exponent = -RightBits;
      Number coercedNumber = Numbers.Coerce(number, LeftBits, RightBits, IsSigned, RoundMode.HalfEven, NumericOverflow.Saturate);
      // The sign test uses the original number. Adding 2^LeftBits turns a negative into its
      // two's-complement pattern across the full width. Example: with 4 and 2 bits, -1.5 becomes
      // 14.5, which is 1110.10.
      if (number.CompareTo(0) < 0)
      {
        coercedNumber =
          Number.Create(1L, LeftBits) + coercedNumber;
      }

      BigInteger significand = coercedNumber.Significand;

      var output = new List<DigitalState>(totalLength);

      // Bits are added least significant first, and the base formatter reads index 0 as the lowest
      // digit.
      while (totalLength - output.Count > 0)
      {
        // Reconstitute the unstored bits by shifting the significand and padding the LSBs with 0
        DigitalState next = (coercedNumber.Exponent > exponent) ?
                            DigitalState.ForceDown :
                            BigInteger.Zero == (significand & BigInteger.One) ? DigitalState.ForceDown : DigitalState.ForceUp;

        if (coercedNumber.Exponent <= exponent)
        {
          significand >>= 1;
        }
        else
        {
          exponent++;
        }
        output.Add(next);
      }

      int padding = CalculatePadding(totalLength, radixSize);
      // The digits are left-padded with zeros so that every bit position has a digit, even when
      // the leading bits are zero.
      string resultText = base.FormatCore(new DigitalSample(output), args).PadLeft(padding, '0');
      // The exponent is written in the culture taken from args.
      string exponentText = (-RightBits).ToString(args.Culture);

      // Integer layouts carry no exponent suffix.
      return
        RightBits == 0
        ? resultText
        : resultText + _powerOfTwoExponentSeparator + exponentText;
    }

    private Object ParseCore<TData>(string value, Primitives.ValuePresenterArgs args)
    {
      // All three power-of-two radices share one parse path, which reads digits through the base
      // formatter's DigitalSample parsing.
      switch (RadixBase)
      {
        case RadixBase.Binary:
        case RadixBase.Octal:
        case RadixBase.Hexadecimal:
          return ParsePowerOfTwo(value, args);
        case RadixBase.Decimal:
        default:
          // Decimal text goes through the shared scalar converter, straight to TData.
          return Converter.ConvertData(value, args.Culture, typeof(TData), Core.InlineConverterModes.Custom);
      }
    }

    private Object ParsePowerOfTwo(string value, Primitives.ValuePresenterArgs args)
    {
      if (!IsComplex)
      {
        return TryParsePowerOfTwo(value, args, out Number realResult) ? realResult : null;
      }

      // Adapts TryParsePowerOfTwo to the ComplexParser delegate; the passed styles and provider
      // are ignored, and the culture comes from args.
      ComplexParser.TryParse<Number> tryParse = (string input, NumberStyles numberStyle, IFormatProvider provider, out Number result) =>
      {
        return TryParsePowerOfTwo(input, args, out result);
      };

      // ComplexParser splits the text into real and imaginary parts, each parsed as power-of-two
      // text; if this fails, null is returned.
      if (ComplexParser.AttemptParse(value, NumberStyles.Any, args.Culture, tryParse, out Number realNumber, out Number imagNumber))
      {
        return ComplexNumber.Create(realNumber, imagNumber);
      }

      return null;
    }

    private bool TryParsePowerOfTwo(
      string input,
      Primitives.ValuePresenterArgs args,
      out Number result)
    {
      string valueString;
      string exponentString;
      // Text without the separator gives an empty exponent, which is then treated as 0.
      Internal.ConversionUtility.Separate(input, _powerOfTwoExponentSeparator, out valueString, out exponentString);
      if (exponentString.Length == 0)
      {
        exponentString = "0";
      }

      // Both the digits and the exponent must parse, or the method fails with a null result; the
      // exponent is read with Int32.TryParse, not with the args culture.
      if (!base.TryParse<DigitalSample>(valueString, args, out DigitalSample sample)
        || !Int32.TryParse(exponentString, out int exponent))
      {
        result = null;
        return false;
      }

      bool signBit = false;
      // The sign index is the top bit of the layout, and -1 for unsigned layouts so that no bit
      // ever matches it.
      int signIndex = IsSigned ? LeftBits + RightBits - 1 : -1;
      BigInteger significand = BigInteger.Zero;
      // shift is the weight of bit i and doubles on each pass, so sample[0] is the least
      // significant bit.
      BigInteger shift = BigInteger.One;

      // Process bits at end as the least significant bit of the string
      for (int i = 0; i < sample.Count; i++)
      {
        DigitalState nextBit = sample[i];
        if (i == signIndex)
        {
          // The sign bit is recorded apart and kept out of the significand.
          signBit = (nextBit == DigitalState.ForceUp);
        }
        else
        {
          if (nextBit == DigitalState.ForceUp)
          {
            significand += shift;
          }
        }

        shift <<= 1;
      }

      // Example: with bits 111010, exponent -2 and LeftBits 4, the low five bits give 26, and 26 ×
      // 2^-2 = 6.5. The sign bit then subtracts 8, which gives -1.5, the value that
      // FormatPowerOfTwo writes as this text.
      result = Number.Create(significand, exponent);
      if (signBit)
      {
        // 2^(LeftBits-1) is the weight of the sign bit when the exponent is -RightBits.
        Number negativeOffset = Number.Create(1L, LeftBits - 1);
        result -= negativeOffset;
      }
      return true;
    }

    /// <summary>
    /// Lets the base continuous-number machinery take Numbers apart and rebuild them as binary
    /// significand and exponent.
    /// </summary>
    private sealed class FixedPointCompositor : Primitives.ContinuousNumberCompositor
    {
      /// <summary>
      /// The parent's bit counts are read at each call, so changes to the layout take effect at
      /// once.
      /// </summary>
      private readonly LVFixedPointFormatter _parent;
      public FixedPointCompositor(LVFixedPointFormatter parent) => _parent = parent;

      public override bool TryDecomposeContinuousValue<TData>(
        TData value, out bool isNegative, out BigInteger significand,
        out RadixBase radixBase, out int exponent, out bool isBoundaryValue)
      {
        // Only finite Numbers are decomposed here; NaN, infinities and other types go to the base
        // compositor.
        if (value is Number number && !number.IsNaN && !number.IsInfinite)
        {
          radixBase = RadixBase.Binary;
          isBoundaryValue = false;
          isNegative = number.CompareTo(0) < 0;
          significand = number.Significand;
          exponent = number.Exponent;
          return true;
        }
        else
        {
          return base.TryDecomposeContinuousValue(value, out isNegative, out significand, out radixBase, out exponent, out isBoundaryValue);
        }
      }

      public override void GetComposeParameterRequirements<TData>(out RadixBase radixBase, out int minimumSignificandAccuracy)
      {
        // Number types ask for binary composition with LeftBits+RightBits significant bits of
        // accuracy.
        if (typeof(TData).IsAssignableTo(typeof(Number)))
        {
          radixBase = RadixBase.Binary;
          minimumSignificandAccuracy = _parent.LeftBits + _parent.RightBits;
        }
        else
        {
          base.GetComposeParameterRequirements<TData>(out radixBase, out minimumSignificandAccuracy);
        }
      }

      public override ConversionResult TryComposeContinuousValue<TData>(bool isNegative, BigInteger significand, RadixBase radixBase, int exponent, out TData value)
      {
        if (typeof(TData).IsAssignableTo(typeof(Number)))
        {
          // The Number is built straight from the significand and the exponent, and the result is
          // reported as lossless.
          value = Number.Create(significand, exponent).AssertType<TData>();
          return ConversionResult.Lossless;
        }
        else
        {
          return base.TryComposeContinuousValue(isNegative, significand, radixBase, exponent, out value);
        }
      }
    }
  }
}
