using System;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// A converter that does nothing.
    /// </summary>
    [Serializable]
    public sealed class NoOpUnitConverter<TData> : IUnitConverter<TData>
    {
        private readonly Unit _from;
        private readonly Unit _to;

        /// <summary>
        /// Constructs a new instance of the NoOpUnitConverter class.
        /// </summary>
        /// <param name="from">The Unit from which the converter converts.</param>
        /// <param name="to">The Unit to which the converter converts.</param>
        public NoOpUnitConverter(Unit from, Unit to)
        {
            // Both units are required even though no conversion is ever done; ToString prints
            // them.
            DalneLix.NotNull(DalneLix.GuardParam(from, "from"));
            DalneLix.NotNull(DalneLix.GuardParam(to, "to"));

            _from = from;
            _to = to;
        }

        /// <summary>
        /// The unit from which converts.
        /// </summary>
        public Unit From
        {
            get { return _from; }
        }

        /// <summary>
        /// The unit to which converts.
        /// </summary>
        public Unit To
        {
            get { return _to; }
        }

        /// <summary>
        /// Determines if the type supports conversion by this converter.
        /// </summary>
        public bool CanConvert
        {
            // Reports false so callers know not to rely on TryConvert, which always fails.
            get { return false; }
        }

        /// <summary>
        /// Determines if the type supports reverse conversion by this converter.
        /// </summary>
        public bool CanConvertBack
        {
            get { return false; }
        }

        /// <summary>
        /// Converts a value according to the parameters of the converter.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="result">The converted value.</param>
        /// <returns>Indication of success</returns>
        public bool TryConvert(TData value, out TData result)
        {
            // Always fails and hands back the default value rather than the input.
            result = default(TData);
            return false;
        }

        /// <summary>
        /// Converts a converted value back according to the parameters of the converter.
        /// </summary>
        /// <param name="value">The value to convert back.</param>
        /// <param name="result">The converted back value.</param>
        /// <returns>Indication of success</returns>
        public bool TryConvertBack(TData value, out TData result)
        {
            result = default(TData);
            return false;
        }

        /// <summary>
        /// Converts a converter to a string.
        /// </summary>
        /// <returns>String representation.</returns>
        public override String ToString()
        {
            // Formatted with the current culture.
            return "NoOpUnitConverter<{0}>: From={1}, To={2}".FormatWithCurrentCulture(typeof (TData).Name, From, To);
        }
    }

    /// <summary>
    /// A converter that converts with a power and offset
    /// </summary>
    [Serializable]
    public abstract class PowerOffsetUnitConverter
    {
        private readonly Type _type;
        private readonly Unit _from;
        private readonly Unit _to;
        private readonly RationalInt32 _power;
        private readonly RationalInt32 _offset;

        /// <summary>
        /// Retrieves an instance of a converter based on the runtime type of the data.
        /// If the type is not supported, a NoOpUnitConveter is returned.
        /// </summary>
        /// <typeparam name="TData">The data type for which to create a converter.</typeparam>
        /// <param name="from">The unit of the input.</param>
        /// <param name="to">The unit of the output.</param>
        /// <param name="power">The required conversion power.</param>
        /// <param name="offset">The required conversion offset.</param>
        /// <returns>
        /// A converter of the appropriate type if possible, else a <see cref="NoOpUnitConverter{TData}"/>.
        /// </returns>
        public static IUnitConverter<TData> Create<TData>(Unit from, Unit to, RationalInt32 power, RationalInt32 offset)
        {
            DalneLix.NotNull(DalneLix.GuardParam(from, "from"));
            DalneLix.NotNull(DalneLix.GuardParam(to, "to"));

            // Picks a factory for the runtime type of TData; it yields nothing when no
            // implementation's constraints can be met.
            Func<Unit, Unit, RationalInt32, RationalInt32, object> converterMaker = ConverterMaker.Make(typeof(TData));
            var converter = converterMaker
                .GetValueOrDefault(m => m(from, to, power, offset)); 

            // Falls back to the do-nothing converter both when no factory exists and when the
            // object made does not implement the requested interface.
            var typedConverter = converter.AssertTypeOrNull<IUnitConverter<TData>>()
                                 ?? new NoOpUnitConverter<TData>(from, to);

            return typedConverter;
        }

        /// <summary>
        /// Retrieves an instance of a converter based on the runtime type of the data.
        /// If the type is not supported, a NoOpUnitConveter is returned.
        /// </summary>
        /// <typeparam name="TData">The data type for which to create a converter.</typeparam>
        /// <param name="from">The unit of the input.</param>
        /// <param name="to">The unit of the output.</param>
        /// <param name="power">The required conversion power.</param>
        /// <returns>
        /// A converter of the appropriate type if possible, else a <see cref="NoOpUnitConverter{TData}"/>.
        /// </returns>
        public static IUnitConverter<TData> Create<TData>(Unit from, Unit to, RationalInt32 power)
        {
            // A zero offset makes a pure power-of-ten scaling; the offset step is skipped when the
            // offset is zero.
            return Create<TData>(from, to, power, RationalInt32.Zero);
        }

        /// <summary>
        /// The unit from which converts.
        /// </summary>
        public Unit From
        {
            get { return _from; }
        }

        /// <summary>
        /// The unit to which converts.
        /// </summary>
        public Unit To
        {
            get { return _to; }
        }

        /// <summary>
        /// The data type on which the converter operates.
        /// </summary>
        public Type Type
        {
            get { return _type; }
        }

        /// <summary>
        /// The power of ten applied by the conversion.
        /// </summary>
        public RationalInt32 Power
        {
            get { return _power; }
        }

        /// <summary>
        /// The offset added by the conversion.
        /// </summary>
        public RationalInt32 Offset
        {
            get { return _offset; }
        }

        /// <summary>
        /// Determines if the type supports conversion by this converter.
        /// </summary>
        public bool CanConvert
        {
            get { return true; }
        }

        /// <summary>
        /// Determines if the type supports reverse conversion by this converter.
        /// </summary>
        public bool CanConvertBack
        {
            get { return true; }
        }

        /// <summary>
        /// Converts a converter to a string.
        /// </summary>
        /// <returns>String representation.</returns>
        public override String ToString()
        {
            return "PowerOffsetUnitConverter<{0}>: From={1}, To={2}, Power={3}, Offset={4}".FormatWithCurrentCulture(Type.Name, From, To, Power, Offset);
        }

        /// <summary>
        /// Private, so only the nested implementations can derive from this class.
        /// </summary>
        private PowerOffsetUnitConverter(Type type, Unit from, Unit to, RationalInt32 power, RationalInt32 offset)
        {
            _type = type;
            _from = from;
            _to = to;
            _power = power;
            _offset = offset;
        }

        /* These do the heavy lifting of finding a valid type and instantiating an instance. */
        private static readonly IGenericMaker<Func<Unit, Unit, RationalInt32, RationalInt32, object>> ConverterMaker =
            GenericMemberUtility.CreateTypeMaker<Unit, Unit, RationalInt32, RationalInt32, object>(
                typeof(PowerImpl<,,,>),
                typeof(MultiplicationImpl<,,>)
                );

        /// <summary>
        /// TData is the value type; THelper is the type the offset is converted to before it is
        /// added or subtracted.
        /// </summary>
        private abstract class PowerOffsetUnitConverterBase<TData, THelper, TOperations> : PowerOffsetUnitConverter, IUnitConverter<TData>
            where TOperations :
                struct,
                // Needed to test for validity
                IOpComparison<TData>,
                IOpNumeric<TData>,
                // Needed as an optimization
                IOpComparison<THelper>,
                IOpNumeric<THelper>,
                // Needed to convert offset
                IOpConversion<Double, THelper>,
                // Needed to convert offset
                IOpAddition<TData, THelper>,
                // Needed to impement ConvertBack
                IOpSubtraction<TData, THelper>
        {
            protected static readonly TOperations Ops = new TOperations();
            /// <summary>
            /// Cached once per closed generic type so sign tests do not fetch Zero on every call.
            /// </summary>
            private static readonly TData _zero = ((IOpNumeric<TData>)Ops).Zero;
            private static readonly THelper _zeroH = ((IOpNumeric<THelper>)Ops).Zero;

            protected PowerOffsetUnitConverterBase(Unit from, Unit to, RationalInt32 power, RationalInt32 offset)
                : base(typeof(TData), from, to, power, offset)
            {
            }

            /// <summary>
            /// Converts a value according to the parameters of the converter.
            /// </summary>
            /// <param name="value">The value to convert.</param>
            /// <param name="result">The converted value.</param>
            /// <returns>Indication of success</returns>
            public bool TryConvert(TData value, out TData result)
            {
                TData powerResult;
                // The order is scale first, then add the offset; converting back undoes these in
                // reverse.
                var power = Power;
                var isValidPower = TryApplyPower(value, power, out powerResult);

                THelper offsetHelper;
                var convertResult = Ops.TryConvert((double)Offset, out offsetHelper);
                isValidPower &= IsValidConversionResult(convertResult);

                // The add is skipped if scaling already failed, and the result then stays the
                // scaled value.
                isValidPower &= PerformAddOrSubtract(isValidPower, true, powerResult, offsetHelper, out result);
                return isValidPower;
            }

            /// <summary>
            /// Converts a converted value back according to the parameters of the converter.
            /// </summary>
            /// <param name="value">The value to convert back.</param>
            /// <param name="result">The converted back value.</param>
            /// <returns>Indication of success</returns>
            public bool TryConvertBack(TData value, out TData result)
            {
                THelper offsetHelper;
                var convertHelperResult = Ops.TryConvert((double)Offset, out offsetHelper);
                bool isValid = IsValidConversionResult(convertHelperResult);

                TData offsetResult;
                // Negating the power turns scaling by 10^p into scaling by 10^-p.
                var powerBack = -Power;
                // The offset is removed before the power is undone; switching these steps would
                // not invert TryConvert.
                isValid &= PerformAddOrSubtract(isValid, false, value, offsetHelper, out offsetResult);
                isValid &= TryApplyPower(offsetResult, powerBack, out result);

                return isValid;
            }

            protected abstract bool TryApplyPower(TData value, RationalInt32 power, out TData result);

            protected static bool IsValidConversionResult(ConversionResult conversionResult)
            {
                switch (conversionResult)
                {
                    case ConversionResult.Lossless:
                    // Rounding is accepted; only range loss or loss of identity makes the
                    // conversion fail.
                    case ConversionResult.LossOfPrecision:
                        return true;
                    case ConversionResult.LossOfRange:
                    case ConversionResult.LossOfIdentity:
                    default:
                        return false;
                }
            }

            protected static bool IsValidResult(TData value, TData result)
            {
                var isValid = Ops.IsDefined(result) && !Ops.IsInfinite(result);
                if (isValid)
                {
                    var inputSign = Math.Sign(Ops.Compare(value, _zero));
                    var outputSign = Math.Sign(Ops.Compare(result, _zero));
                    // Scaling by a positive power of ten can never change the sign, so a sign flip
                    // means overflow. A value driven to zero also fails, for example 5 × 10^-3
                    // truncated to 0.
                    isValid = inputSign == outputSign;
                }
                return isValid;
            }

            /// <summary>
            /// Checks parameters and optionally adds or subtracts.
            /// </summary>
            /// <param name="isValid">Is the data valid to this point; if false, it short circuits.</param>
            /// <param name="doAdd">Determines whether to add (<c>true</c>) or subtract (<c>false</c>).</param>
            /// <param name="value">The value on which to operate.</param>
            /// <param name="offset">The offset to add or subtract.</param>
            /// <param name="result">If the operation was valid, the result of the operation; otherwise, the original value.</param>
            /// <returns>Whether to continue (<c>true</c>) or short circuit (<c>false</c>).</returns>
            private static bool PerformAddOrSubtract(bool isValid, bool doAdd, TData value, THelper offset, out TData result)
            {
                // A zero offset leaves the value unchanged and cannot overflow, so it skips the
                // arithmetic.
                var offsetSign = Ops.Compare(offset, _zeroH);
                if (isValid && offsetSign != 0)
                {
                    // avoid expensive IsInfinite (to use as non-finite check) test by determining if sign changed
                    // i.e. if we attempted to add a positive and result is lower or attempted a negative and result is higher
                    // it overflowed
                    if (doAdd)
                    {
                        result = Ops.Add(value, offset);
                    }
                    else
                    {
                        result = Ops.Subtract(value, offset);
                        // Subtracting a positive offset should lower the value, so the expected
                        // direction is reversed.
                        offsetSign = -offsetSign;
                    }
                    var resultSign = Ops.Compare(result, value);
                    // A result that moved the wrong way, or did not move, counts as overflow;
                    // adding 1 to MaxValue wraps to MinValue and fails here.
                    isValid = Math.Sign(offsetSign) == Math.Sign(resultSign);
                }
                else
                {
                    // The original value is passed through on failure or a zero offset.
                    result = value;
                }
                return isValid;
            }
        }

        /* The following two converters specifically are optimized subclasses of the 
         * converter class. They are brought into existence if GenericMemberUtility
         * finds a matching type.
         */
        private sealed class PowerImpl<TData, THelper, TPower, TOperations> : PowerOffsetUnitConverterBase<TData, THelper, TOperations>
            where TOperations :
                struct,
                // Needed to test for validity
                IOpComparison<TData>,
                IOpNumeric<TData>,
                // Needed as an optimization
                IOpComparison<THelper>,
                IOpNumeric<THelper>,
                // Needed to convert power
                IOpConversion<Double, TData>,
                // Needed to convert offset
                IOpConversion<Double, THelper>,
                // Needed to convert offset
                IOpAddition<TData, THelper>,
                // Needed to impement ConvertBack
                IOpSubtraction<TData, THelper>,
                // Needed to apply power
                IOpMultiplication<TData, TPower>,
                // Needed to set up converter in constructor
                IOpPower<TPower, TData>
        {
            public PowerImpl(Unit from, Unit to, RationalInt32 power, RationalInt32 offset) : base(from, to, power, offset)
            {
            }

            protected override bool TryApplyPower(TData value, RationalInt32 power, out TData result)
            {
                TData powerData;
                // The power is converted to TData first, so with an integral TData a fractional
                // power is rounded or truncated before it is applied.
                var convertPowerResult = Ops.TryConvert((double)power, out powerData);
                
                var powerComponent = Ops.Power(Ops.Base10, powerData);
                result = Ops.Multiply(value, powerComponent);

                var isValid = IsValidConversionResult(convertPowerResult) && IsValidResult(value, result);
                return isValid;
            }
        }

        private sealed class MultiplicationImpl<TData, THelper, TOperations> : PowerOffsetUnitConverterBase<TData, THelper, TOperations>
            where TOperations :
                struct,
                // Needed to test for validity
                IOpComparison<TData>,
                IOpNumeric<TData>,
                // Needed as an optimization
                IOpComparison<THelper>,
                IOpNumeric<THelper>,
                // Needed to convert power
                IOpScalarMultiplication<TData>,
                // Needed to convert offset
                IOpConversion<Double, THelper>,
                // Needed to convert offset
                IOpAddition<TData, THelper>,
                // Needed to impement ConvertBack
                IOpSubtraction<TData, THelper>
        {
            public MultiplicationImpl(Unit from, Unit to, RationalInt32 power, RationalInt32 offset) : base(from, to, power, offset)
            {
            }

            protected override bool TryApplyPower(TData value, RationalInt32 power, out TData result)
            {
                // For a power of -3 this gives 0.001; very large powers give infinity and very
                // negative ones give 0.
                var powerDouble = Math.Pow(10, (double)power);
                var convertResult = Ops.TryMultiply(value, powerDouble, out result);

                // An infinite factor is rejected outright, even if the saturating multiply gave
                // back a finite value.
                var isValid =
                    !powerDouble.IsSpecialValue() &&
                    IsValidConversionResult(convertResult) &&
                    IsValidResult(value, result);
                return isValid;
            }

        }
        
    }
}
