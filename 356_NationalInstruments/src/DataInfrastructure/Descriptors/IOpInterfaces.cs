using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.DataInfrastructure.Descriptors
{
    /// <summary>
    /// Marks a descriptor of <typeparamref name="TData"/>. Every operation interface derives from
    /// it, so a descriptor instance can be handed to generic code that only knows the data type.
    /// </summary>
    public interface IDataTypeDescriptor<TData>
    {
    }

    /// <summary>Orders values and tells defined and infinite values apart.</summary>
    public interface IOpComparison<TData> : IDataTypeDescriptor<TData>
    {
        int Compare(TData left, TData right);

        bool IsDefined(TData value);

        bool IsInfinite(TData value);
    }

    /// <summary>Gives the positive infinity of a type that has one.</summary>
    public interface IOpInfinity<TData> : IDataTypeDescriptor<TData>
    {
        TData Infinity { get; }
    }

    /// <summary>Formats and parses values with a format string.</summary>
    public interface IOpFormat<TData> : IDataTypeDescriptor<TData>
    {
        string RoundTripFormat { get; }

        string ToString(TData value, string format, IFormatProvider formatProvider);

        TData Parse(string input, string format, IFormatProvider formatProvider);

        bool TryParse(string input, string format, IFormatProvider formatProvider, out TData result);
    }

    /// <summary>Formats and parses integral values in a number base (2, 8, 10, 16).</summary>
    public interface IOpFormatInBase<TData> : IOpFormat<TData>
    {
        string ToString(TData value, int toBase, IFormatProvider formatProvider);

        TData Parse(string input, int fromBase, IFormatProvider formatProvider);

        bool TryParse(string input, int fromBase, IFormatProvider formatProvider, out TData result);
    }

    /// <summary>The neutral values of a numeric type.</summary>
    public interface IOpNumeric<TData> : IDataTypeDescriptor<TData>
    {
        TData Zero { get; }

        TData One { get; }

        TData SmallestPositiveValue { get; }
    }

    /// <summary>The bounds of a type with a finite range.</summary>
    public interface IOpBounded<TData> : IDataTypeDescriptor<TData>
    {
        TData MaxValue { get; }

        TData MinValue { get; }
    }

    /// <summary>The decimal digit positions that a value occupies.</summary>
    public interface IOpDigitPosition<TData> : IDataTypeDescriptor<TData>
    {
        int GetLargestIntegralDigitPosition(TData value);

        int GetLargestFractionalDigitPosition(TData value);
    }

    /// <summary>Sign operations of a signed type.</summary>
    public interface IOpSigned<TData> : IDataTypeDescriptor<TData>
    {
        TData NegativeOne { get; }

        TData Negate(TData value);

        int Sign(TData value);

        TData AbsoluteValue(TData value);
    }

    /// <summary>Bit operations of an integral type.</summary>
    public interface IOpBitwise<TData> : IDataTypeDescriptor<TData>
    {
        int BitCount { get; }

        TData AllBits { get; }

        TData ShiftLeft(TData value, int amount);

        TData ShiftRight(TData value, int amount);

        TData And(TData left, TData right);

        TData Or(TData left, TData right);

        TData Xor(TData left, TData right);

        TData Not(TData value);
    }

    /// <summary>Rounding operations of a continuous type.</summary>
    public interface IOpContinuous<TData> : IDataTypeDescriptor<TData>
    {
        int MaximumRoundDigits { get; }

        TData Ceiling(TData value);

        TData Floor(TData value);

        TData Round(TData value);

        TData Round(TData value, int digits);

        TData Truncate(TData value);
    }

    /// <summary>Adds an offset to a value.</summary>
    public interface IOpAddition<TData, TOffset> : IDataTypeDescriptor<TData>
    {
        TData Add(TData value, TOffset offset);
    }

    /// <summary>Subtracts an offset from a value, and gives the offset between two values.</summary>
    public interface IOpSubtraction<TData, TOffset> : IDataTypeDescriptor<TData>
    {
        TOffset Difference(TData left, TData right);

        TData Subtract(TData value, TOffset offset);
    }

    /// <summary>Multiplies a value by a factor.</summary>
    public interface IOpMultiplication<TData, TFactor> : IDataTypeDescriptor<TData>
    {
        TData Multiply(TData value, TFactor factor);
    }

    /// <summary>Multiplies a value by a real factor.</summary>
    public interface IOpScalarMultiplication<TData> : IDataTypeDescriptor<TData>
    {
        TData Multiply(TData value, double factor);

        ConversionResult TryMultiply(TData value, double factor, out TData product);
    }

    /// <summary>Divides a value by a factor.</summary>
    public interface IOpDivision<TData, TFactor> : IDataTypeDescriptor<TData>
    {
        TData Divide(TData value, TFactor factor);

        TFactor Remainder(TData value, TFactor factor);
    }

    /// <summary>The ratio of two values.</summary>
    public interface IOpRatio<TData> : IDataTypeDescriptor<TData>
    {
        double Ratio(TData left, TData right);
    }

    /// <summary>Powers and logarithms, with the logarithm bases in <typeparamref name="TPower"/>.</summary>
    public interface IOpPower<TData, TPower> : IDataTypeDescriptor<TData>
    {
        TPower Base2 { get; }

        TPower BaseE { get; }

        TPower Base10 { get; }

        TPower Logarithm(TPower logBase, TData value);

        TData Power(TPower logBase, TPower power);
    }

    /// <summary>
    /// Converts a value to another type, reporting what was lost. A conversion does not make its
    /// implementer a descriptor of either type: the descriptor of the result type often holds the
    /// conversions into it.
    /// </summary>
    public interface IOpConversion<TData, TResult>
    {
        ConversionResult TryConvert(TData value, out TResult result);
    }

    /// <summary>A conversion that never loses anything, so it can be done without a result code.</summary>
    public interface IOpLosslessConversion<TData, TResult> : IOpConversion<TData, TResult>
    {
        TResult Convert(TData value);
    }

    /// <summary>A type whose values are composed of several dimensions (for example complex numbers).</summary>
    public interface IOpMultiDimensional<TData> : IDataTypeDescriptor<TData>
    {
        TData GetDefaultValue();

        ReadOnlyCollection<Type> GetDimensionDataTypes(TData value, Trait decomposeOption);

        IList<IBuffer> DecomposeValues(Buffer<TData> values, Trait decomposeOption);

        Buffer<TData> ComposeValues(IList<IBuffer> dimensionValues, Trait composeOption);
    }

    /// <summary>A type whose values each hold many samples (arrays, waveforms).</summary>
    public interface IOpMultiSample<TData> : IDataTypeDescriptor<TData>
    {
        TData GetDefaultValue();

        ReadOnlyCollection<Type> GetDimensionDataTypes(TData value, Trait decomposeOption);

        IList<IBuffer> Decompose(TData value, Trait decomposeOption);

        TData Compose(IList<IBuffer> dimensionValues, Trait composeOption);
    }

    /// <summary>A type whose values raise change notifications that can be observed.</summary>
    public interface IOpObservable<TData> : IDataTypeDescriptor<TData>
    {
        IValueObserver<TData> GetValueObserver(TData value, Trait decomposeOption);
    }
}
