using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataValues;
using NationalInstruments.DataTypes;
using System;
using System.Linq;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Represents a class that formats LVFixedPoint values for a sampling probe.
    /// </summary>
    public class SamplingProbeFixedPointFormatter : LVFixedPointFormatter
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SamplingProbeFixedPointFormatter"/>.
        /// </summary>
        /// <param name="type">
        /// <see cref="ValriTor"/> formatter works for.
        /// </param>
        public SamplingProbeFixedPointFormatter(ValriTor type)
            : base(type)
        {
            // ShortFormatter is created last, because the private constructor copies DataType,
            // RealFxpDataType and both flags from this instance.
            DataType = type;
            RealFxpDataType = ValriTor.Unset;

            if (DataType.IsUnsignedComplexFixedPoint())
            {
                // For a complex fixed-point type, the real fixed-point type with the same left and
                // right values is kept, because each half of a sample is decoded on its own as a
                // real number of that type.
                RealFxpDataType = DataType.Factory.MakeUnsignedFixedPoint(DataType.GetLeft(), DataType.GetRight());
            }
            else if (DataType.IsSignedComplexFixedPoint())
            {
                RealFxpDataType = DataType.Factory.MakeSignedFixedPoint(DataType.GetLeft(), DataType.GetRight());
            }
            else if (DataType.IsBigComplexFixedPoint())
            {
                RealFxpDataType = DataType.Factory.MakeBigFixedPoint(DataType.GetLeft(), DataType.GetRight());
            }

            IsAnyRealFixedPoint = DataType.IsAnyRealFixedPoint();
            IsAnyComplexFixedPoint = DataType.IsAnyComplexFixedPoint();
            ShortFormatter = new SamplingProbeFixedPointFormatter(this);
        }

        /// <summary>
        /// Gets the Short View sister for the current formatter.
        /// This is always the same instance, because used heavily in waveform graph legend.
        /// </summary>
        /// <remarks>
        /// The main <see cref="SamplingProbeFixedPointFormatter"/> is expected to be created via <see cref="SamplingProbeFormatterHelper.GetFormatter"/>.
        /// That method will set the current <see cref="SamplingProbeFormatterHelper.FormatterDisplayMode"/> on it.
        /// The sister <see cref="ShortFormatter"/> will have mode of <see cref="DataDisplayMode.ShortView"/> as that's the only time it's intended to be used.
        /// </remarks>
        public SamplingProbeFixedPointFormatter ShortFormatter
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SamplingProbeFixedPointFormatter"/>.
        /// </summary>
        /// <param name="other">
        /// Used to copy certain data for the short view sister.
        /// </param>
        private SamplingProbeFixedPointFormatter(SamplingProbeFixedPointFormatter other)
            : base(other.DataType)
        {
            DataType = other.DataType;
            RealFxpDataType = other.RealFxpDataType;
            IsAnyRealFixedPoint = other.IsAnyRealFixedPoint;
            IsAnyComplexFixedPoint = other.IsAnyComplexFixedPoint;
            // G7 limits the short view to seven significant digits. The assert requires this
            // format to differ from the main formatter's.
            Format = "G7";
            Log.Assert(0x64acec8b, Format != other.Format, "sister Format should be different");
        }

        /// <summary>
        /// Gets the data type this formatter works for.
        /// </summary>
        private ValriTor DataType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the real fixed point type that's the real part of a complex fixed point.
        /// </summary>
        private ValriTor RealFxpDataType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets whether the <see cref="DataType"/> any real fixed point.
        /// </summary>
        private bool IsAnyRealFixedPoint
        {
            get;
            set;
        }

        /// <summary>
        /// Gets whether the <see cref="DataType"/> any complex fixed point.
        /// </summary>
        private bool IsAnyComplexFixedPoint
        {
            get;
            set;
        }

        /// <inheritdoc />
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            string result = base.FormatCore(value, args);

            // Slight chance that somebody is calling Format directly with DigitalSample.
            if (typeof(TData) == typeof(DigitalSample))
            {
                DigitalSample digitalSample = (DigitalSample)(object)value;

                // Any bit that is neither ZERO nor ONE makes the whole value unknown, so the
                // sample is shown as a single X rather than as a partly decoded number.
                if (digitalSample.Any(x => x != DigitalState.ZERO && x != DigitalState.ONE))
                {
                    result = "X";
                }
                else if (IsAnyRealFixedPoint)
                {
                    ulong intValue = 0;
                    ulong bitValue = 0;

                    int i;
                    // Bit i of the sample becomes bit i of the integer, so index 0 is the least
                    // significant bit. For example, states ONE, ZERO, ONE give 0b101, which is 5.
                    for (i = 0; i < digitalSample.Count; i++)
                    {
                        // bitValue is reset on each pass, so after the loop it is nonzero only
                        // when the last, most significant bit was ONE. That bit is the sign bit
                        // the loop below extends.
                        bitValue = 0;

                        if (digitalSample[i] == DigitalState.ONE)
                        {
                            bitValue = (ulong)1 << i;
                            intValue = intValue | bitValue;
                        }
                    }

                    // Fill the extra bits with 1 ignoring them if the type is unsigned.
                    while (DataType.IsSigned() && bitValue != 0 && i < 64)
                    {
                        bitValue <<= 1;
                        intValue |= bitValue;
                        i++;
                    }

                    Number number = FixedPoint.GetNumberFromNativeFixedPoint(intValue, DataType);

                    result = base.FormatCore(number, args);
                }
                else if (IsAnyComplexFixedPoint)
                {
                    ulong realIntValue = 0;
                    ulong realBitValue = 0;

                    // The first half of the sample holds the real part and the second half holds
                    // the imaginary part. With an odd count, the last bit falls in neither half.
                    var partLength = digitalSample.Count / 2;

                    ulong imgIntValue = 0;
                    ulong imgBitValue = 0;

                    int i;
                    for (i = 0; i < partLength; i++)
                    {
                        imgBitValue = 0;
                        realBitValue = 0;

                        if (digitalSample[i] == DigitalState.ONE)
                        {
                            realBitValue = (ulong)1 << i;
                            realIntValue = realIntValue | realBitValue;
                        }

                        // The imaginary bit at partLength + i maps to bit i of its own integer, so
                        // both parts count from bit 0.
                        if (digitalSample[partLength + i] == DigitalState.ONE)
                        {
                            imgBitValue = (ulong)1 << i;
                            imgIntValue = imgIntValue | imgBitValue;
                        }
                    }

                    int k;

                    // Fill the extra bits with 1 ignoring them if the type is unsigned.
                    for (k = i; DataType.IsSigned() && realBitValue != 0 && k <= 64; k++)
                    {
                        realBitValue <<= 1;
                        realIntValue |= realBitValue;
                    }

                    for (k = i; DataType.IsSigned() && imgBitValue != 0 && k <= 64; k++)
                    {
                        imgBitValue <<= 1;
                        imgIntValue |= imgBitValue;
                    }

                    // Both parts are decoded with the real fixed-point type, not the complex
                    // DataType.
                    Number realPart = FixedPoint.GetNumberFromNativeFixedPoint(realIntValue, RealFxpDataType);
                    Number imgPart = FixedPoint.GetNumberFromNativeFixedPoint(imgIntValue, RealFxpDataType);
                    ComplexNumber complexNumber = ComplexNumber.Create(realPart, imgPart);

                    result = base.FormatCore(complexNumber, args);
                }
            }

            // This runs for every input type, so the base formatter's high-impedance (Z) and
            // unknown (?) digits always come out as X.
            result = result.Replace('Z', 'X');
            result = result.Replace('?', 'X');
            return result;
        }
    }
}
