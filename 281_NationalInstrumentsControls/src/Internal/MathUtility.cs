using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Arithmetic shared by the controls: tolerant comparisons, sizes and matrices of the layout, and generic arithmetic
    /// through data type descriptors.
    /// </summary>
    internal static class MathUtility
    {
        /// <summary>The relative tolerance of <see cref="AreClose"/>.</summary>
        private const double Epsilon = 2.2204460492503131e-016;

        /// <summary>Gets the relative range that is visible: 0 to 1.</summary>
        public static Range<double> VisibleRelativeRange { get; } = Range.Create(0.0, 1.0);

        /// <summary>Gets a size with infinite width and height, to measure an element without constraint.</summary>
        public static Size InfiniteSize { get; } = new Size(double.PositiveInfinity, double.PositiveInfinity);

        /// <summary>Gets the smallest size a shape is given.</summary>
        public static Size MinimumShapeSize { get; } = new Size(1, 1);

        /// <summary>Gets the occlusion margin that marks an element as automatically sized: its left is NaN (not set).</summary>
        public static Thickness AutoThickness { get; } = new Thickness(double.NaN);

        /// <summary>Gets the occlusion margin that marks an element as hidden: its left is infinite.</summary>
        public static Thickness InfiniteThickness { get; } = new Thickness(double.PositiveInfinity);

        /// <summary>Gets the occlusion margin of a tick: ticks occlude nothing and are never hidden by occlusion.</summary>
        public static Thickness TickOcclusionMargin { get; } = new Thickness(double.NaN);

        /// <summary>Gets the matrix that collapses everything to a point; an element given it is not shown.</summary>
        public static Matrix ZeroMatrix { get; } = new Matrix(0, 0, 0, 0, 0, 0);

        /// <summary>Gets the point that stands for no position (both coordinates NaN).</summary>
        public static Point InvalidPoint { get; } = new Point(double.NaN, double.NaN);

        /// <summary>Gets the occlusion margin of division labels (the automatic margin of a divisions presenter).</summary>
        public static Thickness LabelOcclusionMargin => AutoThickness;

        /// <summary>
        /// Relative values are clamped to this many plot-area lengths either side of the plot area before they are turned
        /// into screen positions, so that values far outside (or infinite) still give positions that layout can handle.
        /// </summary>
        private const double ScreenSafeRelativeLimit = 1e4;

        #region Points

        /// <summary>Returns whether either coordinate of a point is NaN.</summary>
        public static bool HasNaN(this Point point) => double.IsNaN(point.X) || double.IsNaN(point.Y);

        /// <summary>Returns the point with its coordinates exchanged.</summary>
        public static Point SwapXY(this Point point) => new Point(point.Y, point.X);

        /// <summary>Returns the X coordinate of a point.</summary>
        public static double SelectX(Point point) => point.X;

        /// <summary>Returns the Y coordinate of a point.</summary>
        public static double SelectY(Point point) => point.Y;

        /// <summary>Creates a point from a horizontal (X) value and a vertical (Y) value.</summary>
        public static Point CreatePointHorizontal(double horizontalValue, double verticalValue) => new Point(horizontalValue, verticalValue);

        /// <summary>Creates a point from a vertical (Y) value and a horizontal (X) value.</summary>
        public static Point CreatePointVertical(double verticalValue, double horizontalValue) => new Point(horizontalValue, verticalValue);

        /// <summary>Returns the relative value clamped to the range that screen positions can be computed for (NaN stays NaN).</summary>
        public static double GetScreenSafeRelativeValue(this double relativeValue)
        {
            return double.IsNaN(relativeValue) ? relativeValue : Clamp(relativeValue, -ScreenSafeRelativeLimit, ScreenSafeRelativeLimit);
        }

        /// <summary>Returns the relative position with both coordinates made screen safe.</summary>
        public static Point GetScreenSafeRelativeValue(this Point relativePosition)
        {
            return new Point(relativePosition.X.GetScreenSafeRelativeValue(), relativePosition.Y.GetScreenSafeRelativeValue());
        }

        #endregion

        #region Doubles

        /// <summary>Returns whether two values differ by no more than the tolerance.</summary>
        public static bool WithinTolerance(double value1, double value2, double tolerance) => Math.Abs(value1 - value2) <= tolerance;

        /// <summary>
        /// Returns whether a relative position lies within the visible area, from (0,0) to (1,1) (LayeredGraph's hit test).
        /// </summary>
        public static bool IsVisible(this Point relativePosition)
        {
            return relativePosition.X >= 0.0 && relativePosition.X <= 1.0 && relativePosition.Y >= 0.0 && relativePosition.Y <= 1.0;
        }

        /// <summary>Returns whether two values are equal within a relative tolerance of a few units in the last place.</summary>
        public static bool AreClose(this double value1, double value2)
        {
            if (value1 == value2)
            {
                return true;
            }

            double tolerance = (Math.Abs(value1) + Math.Abs(value2) + 10.0) * Epsilon;
            double delta = value1 - value2;
            return -tolerance < delta && tolerance > delta;
        }

        /// <summary>Returns whether two values are exactly equal (NaN equals NaN).</summary>
        public static bool IsExactly(this double value1, double value2)
        {
            return value1.Equals(value2);
        }

        /// <summary>Returns whether two values are exactly equal (NaN equals NaN).</summary>
        public static bool IsExactly(this float value1, float value2)
        {
            return value1.Equals(value2);
        }

        /// <summary>Returns whether a value is set and exactly equal to another.</summary>
        public static bool IsExactly(this double? value1, double value2)
        {
            return value1.HasValue && IsExactly(value1.Value, value2);
        }

        /// <summary>Returns whether a value is finite and greater than or equal to zero.</summary>
        public static bool IsFinitePositive(this double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value) && value >= 0;
        }

        /// <summary>Replaces <paramref name="target"/> by <paramref name="value"/> when the value is larger.</summary>
        public static void UseIfLarger(this double value, ref double target)
        {
            if (value > target)
            {
                target = value;
            }
        }

        /// <summary>Replaces <paramref name="target"/> by <paramref name="value"/> when the value is larger.</summary>
        public static void UseIfLarger(this int value, ref int target)
        {
            if (value > target)
            {
                target = value;
            }
        }

        /// <summary>Replaces <paramref name="target"/> by <paramref name="value"/> when the value is smaller.</summary>
        public static void UseIfSmaller(this double value, ref double target)
        {
            if (value < target)
            {
                target = value;
            }
        }

        /// <summary>Replaces the target with the value when the value is smaller.</summary>
        public static void UseIfSmaller(this int value, ref int target)
        {
            if (value < target)
            {
                target = value;
            }
        }

        /// <summary>Returns the remainder of <paramref name="value"/> by <paramref name="modulus"/> in [0, modulus): -30 mod 360 is 330.</summary>
        public static double PositiveModulus(this double value, double modulus)
        {
            double result = value % modulus;
            return result < 0 ? result + modulus : result;
        }

        /// <summary>Returns the remainder of <paramref name="value"/> by <paramref name="modulus"/> nearest to zero: 350 mod 360 is -10.</summary>
        public static double NearestModulus(double value, double modulus)
        {
            double result = PositiveModulus(value, modulus);
            return result > modulus / 2 ? result - modulus : result;
        }

        /// <summary>Returns whether the value is odd.</summary>
        public static bool IsOdd(int value)
        {
            return (value & 1) != 0;
        }

        /// <summary>Returns the smallest power of two that is greater than or equal to the value (at least 1).</summary>
        public static int NextHighestPowerOfTwo(int value)
        {
            int result = 1;
            while (result < value)
            {
                result <<= 1;
            }

            return result;
        }

        /// <summary>Returns the smallest power of two that is greater than or equal to the value (at least 1).</summary>
        public static double NextHighestPowerOfTwo(double value)
        {
            return value <= 1 ? 1 : Math.Pow(2, Math.Ceiling(Math.Log(value, 2)));
        }

        /// <summary>Returns whether the value is a power of two.</summary>
        public static bool IsPowerOfTwo(int value)
        {
            return value > 0 && (value & (value - 1)) == 0;
        }

        /// <summary>Combines two hash codes.</summary>
        public static int CombineHashCodes(int hash1, int hash2)
        {
            unchecked
            {
                return ((hash1 << 5) + hash1) ^ hash2;
            }
        }

        /// <summary>Returns whether a conversion kept the value (lost nothing, or only precision).</summary>
        public static bool IsSuccess(this ConversionResult result)
        {
            return result == ConversionResult.Lossless || result == ConversionResult.LossOfPrecision;
        }

        /// <summary>Returns the value limited to the range from <paramref name="minimum"/> to <paramref name="maximum"/>.</summary>
        public static double Clamp(this double value, double minimum, double maximum)
        {
            return value < minimum ? minimum : value > maximum ? maximum : value;
        }

        /// <summary>Returns the value limited to the range, or NaN (an automatic length) unchanged.</summary>
        public static double ClampOrNaN(double value, double minimum, double maximum)
        {
            return double.IsNaN(value) ? value : value.Clamp(minimum, maximum);
        }

        /// <summary>Returns the value limited to the range from <paramref name="minimum"/> to <paramref name="maximum"/>.</summary>
        public static int Clamp(this int value, int minimum, int maximum)
        {
            return value < minimum ? minimum : value > maximum ? maximum : value;
        }

        /// <summary>Returns the value, or <paramref name="defaultValue"/> when it is NaN or infinite.</summary>
        public static double NotSpecialValueOrDefault(this double value, double defaultValue = 0)
        {
            return double.IsNaN(value) || double.IsInfinity(value) ? defaultValue : value;
        }

        /// <summary>Returns the size with a width or height that is NaN or infinite replaced by 0.</summary>
        public static Size NotSpecialValueOrDefault(this Size size)
        {
            return size.IsEmpty ? new Size() : new Size(size.Width.NotSpecialValueOrDefault(), size.Height.NotSpecialValueOrDefault());
        }

        /// <summary>Returns whether the traits hold a trait of the name (a flag whose presence is its value).</summary>
        public static bool HasBooleanTrait(this TraitSet traits, string name)
        {
            return traits != null && traits.Any(trait =>
                (trait as NamedValueTrait)?.Name == name || (trait as NamedIndicesTrait)?.Name == name);
        }

        /// <summary>Returns the integer value of the named trait, or null when the traits hold no such trait with an integer value.</summary>
        public static int? GetIntegerTrait(this TraitSet traits, string name)
        {
            if (traits == null)
            {
                return null;
            }

            foreach (var trait in traits)
            {
                var namedValue = trait as NamedValueTrait;
                if (namedValue != null && namedValue.Name == name && namedValue.Value is int)
                {
                    return (int)namedValue.Value;
                }
            }

            return null;
        }

        /// <summary>Returns whether all defined values of the buffer are equal (an empty buffer is constant).</summary>
        public static bool IsConstant<TData>(this Buffer<TData> buffer)
        {
            var comparer = Default<TData>.Comparer;
            bool hasFirst = false;
            TData first = default(TData);
            for (int i = 0; i < buffer.Size; i++)
            {
                var value = buffer[i];
                if (!comparer.IsDefined(value))
                {
                    continue;
                }

                if (!hasFirst)
                {
                    first = value;
                    hasFirst = true;
                }
                else if (comparer.Compare(first, value) != 0)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Sizes, visibilities and matrices

        /// <summary>Returns whether a size has no area: empty, or a width or height that is zero, negative or NaN.</summary>
        public static bool IsEffectivelyEmpty(this Size size)
        {
            return size.IsEmpty || !(size.Width > 0) || !(size.Height > 0);
        }

        /// <summary>Returns a thickness with the larger value of two thicknesses on each side.</summary>
        public static Thickness Max(this Thickness thickness1, Thickness thickness2)
        {
            return new Thickness(Math.Max(thickness1.Left, thickness2.Left), Math.Max(thickness1.Top, thickness2.Top),
                Math.Max(thickness1.Right, thickness2.Right), Math.Max(thickness1.Bottom, thickness2.Bottom));
        }

        /// <summary>Returns whether a range is unbounded on both sides (its minimum and maximum are infinite).</summary>
        public static bool IsFullyInfinite(this NationalInstruments.Controls.Primitives.IRange range)
        {
            return IsInfinite(range.GetMinimum()) && IsInfinite(range.GetMaximum());
        }

        private static bool IsInfinite(object value)
        {
            return (value is double d && double.IsInfinity(d)) || (value is float f && float.IsInfinity(f));
        }

        /// <summary>Returns a size with the larger width and the larger height of two sizes.</summary>
        public static Size Max(this Size size1, Size size2)
        {
            return new Size(Math.Max(size1.Width, size2.Width), Math.Max(size1.Height, size2.Height));
        }

        /// <summary>Returns a size with the smaller width and the smaller height of two sizes.</summary>
        public static Size Min(this Size size1, Size size2)
        {
            return new Size(Math.Min(size1.Width, size2.Width), Math.Min(size1.Height, size2.Height));
        }

        /// <summary>Returns the more visible of two visibilities (Visible, then Hidden, then Collapsed).</summary>
        public static Visibility Max(Visibility visibility1, Visibility visibility2)
        {
            return visibility1 < visibility2 ? visibility1 : visibility2;
        }

        /// <summary>Returns the less visible of two visibilities (Collapsed, then Hidden, then Visible).</summary>
        public static Visibility Min(Visibility visibility1, Visibility visibility2)
        {
            return visibility1 > visibility2 ? visibility1 : visibility2;
        }

        /// <summary>Returns the size rounded up to whole units.</summary>
        public static Size Ceiling(this Size size)
        {
            return new Size(Math.Ceiling(size.Width), Math.Ceiling(size.Height));
        }

        /// <summary>Returns the size rounded down to whole units.</summary>
        public static Size Floor(this Size size)
        {
            return new Size(Math.Floor(size.Width), Math.Floor(size.Height));
        }

        /// <summary>Returns the matrix that rotates by an angle in degrees.</summary>
        public static Matrix CreateRotationMatrix(double angle)
        {
            var matrix = Matrix.Identity;
            matrix.Rotate(angle);
            return matrix;
        }

        /// <summary>Returns the product of two matrices: the first transform, then the second.</summary>
        public static Matrix Multiply(this Matrix matrix1, Matrix matrix2)
        {
            return Matrix.Multiply(matrix1, matrix2);
        }

        /// <summary>Returns whether two arcs have close start and sweep angles (two null arcs are close).</summary>
        public static bool AreClose(ArcSweep arc1, ArcSweep arc2)
        {
            if (arc1 == null || arc2 == null)
            {
                return ReferenceEquals(arc1, arc2);
            }

            return AreClose(arc1.StartAngle, arc2.StartAngle) && AreClose(arc1.SweepAngle, arc2.SweepAngle);
        }

        /// <summary>Returns the bounds of a rectangle transformed by a matrix.</summary>
        public static Rect Transform(Matrix matrix, Rect rect)
        {
            return Rect.Transform(rect, matrix);
        }

        /// <summary>Returns the size of the bounds of a rectangle of the given size transformed by a matrix.</summary>
        public static Size Transform(this Matrix matrix, Size size)
        {
            return Transform(matrix, new Rect(size)).Size;
        }

        #endregion

        #region Descriptor arithmetic

        /// <summary>Returns whether values of the type are continuous (the descriptor of the type can round them).</summary>
        public static bool IsContinuous(this Type type)
        {
            if (type == null)
            {
                return false;
            }

            var descriptor = typeof(Default<>).MakeGenericType(type).GetProperty("Descriptor", BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
            return descriptor != null && typeof(IOpContinuous<>).MakeGenericType(type).IsInstanceOfType(descriptor);
        }

        /// <summary>Returns whether a value is defined and not infinite.</summary>
        public static bool IsFinite<TData>(IOpComparison<TData> comparer, TData value)
        {
            return comparer.IsDefined(value) && !comparer.IsInfinite(value);
        }

        /// <summary>Returns the larger of two values.</summary>
        public static TData Max<TData>(IOpComparison<TData> comparer, TData value1, TData value2)
        {
            return comparer.Compare(value1, value2) >= 0 ? value1 : value2;
        }

        /// <summary>Returns the smaller of two values.</summary>
        public static TData Min<TData>(IOpComparison<TData> comparer, TData value1, TData value2)
        {
            return comparer.Compare(value1, value2) <= 0 ? value1 : value2;
        }

        /// <summary>Returns <paramref name="value"/> divided by <paramref name="divisor"/>, truncated toward zero.</summary>
        public static TData TruncatedDivide<TData, TOffset, TOperations>(TOperations ops, TData value, TOffset divisor)
            where TOperations : IOpDivision<TData, TOffset>
        {
            var quotient = ops.Divide(value, divisor);
            return ops is IOpContinuous<TData> continuous ? continuous.Truncate(quotient) : quotient;
        }

        /// <summary>Returns the remainder of <paramref name="value"/> by <paramref name="modulus"/>, moved into [0, modulus).</summary>
        /// <summary>
        /// Returns whether the span of the range overflows its offset type (a minimum below zero and a maximum above, far
        /// apart); when it does, <paramref name="halfRange"/> is the range with both ends halved, whose span is half the span.
        /// </summary>
        public static bool HalveRangeForOverflow<TData, TOffset, TOperations>(TOperations ops, Range<TData> range, out Range<TData> halfRange)
            where TOperations : struct, IOpComparison<TData>, IOpNumeric<TData>, IOpSubtraction<TData, TOffset>, IOpRatio<TOffset>, IOpScalarMultiplication<TData>
        {
            halfRange = range;
            if (ops.Compare(range.Minimum, ops.Zero) >= 0 || ops.Compare(range.Maximum, ops.Zero) <= 0)
            {
                return false;
            }

            // Across zero the span is at least the distance from zero to the maximum; a wrapped or infinite span is not.
            double ratio = ops.Ratio(ops.Difference(range.Maximum, range.Minimum), ops.Difference(range.Maximum, ops.Zero));
            if (ratio >= 1 && !double.IsInfinity(ratio))
            {
                return false;
            }

            halfRange = Range.Create(ops.Multiply(range.Minimum, 0.5), ops.Multiply(range.Maximum, 0.5));
            return true;
        }

        public static TOffset PositiveModulus<TData, TOffset, TOperations>(TOperations ops, TData value, TOffset modulus)
            where TOperations : IOpDivision<TData, TOffset>, IOpComparison<TOffset>, IOpNumeric<TOffset>, IOpAddition<TOffset, TOffset>
        {
            var remainder = ops.Remainder(value, modulus);
            return ops.Compare(remainder, ops.Zero) < 0 ? ops.Add(remainder, modulus) : remainder;
        }

        /// <summary>Returns the value rounded to a number of significant digits in the given base.</summary>
        public static TData RoundToSignificantDigits<TData, TPower, TOperations>(TOperations ops, TData value, int digits, TPower logBase)
            where TOperations : IOpComparison<TData>, IOpNumeric<TData>, IOpContinuous<TData>, IOpSubtraction<TData, TData>, IOpPower<TData, TPower>,
                IOpMultiplication<TData, TData>, IOpDivision<TData, TData>
        {
            if (!IsFinite(ops, value) || ops.Compare(value, ops.Zero) == 0)
            {
                return value;
            }

            var magnitude = ops.Compare(value, ops.Zero) < 0 ? ops.Subtract(ops.Zero, value) : value;
            var exponent = Convert.ToInt32(Math.Floor(Convert.ToDouble(ops.Logarithm(logBase, magnitude), CultureInfo.InvariantCulture)));
            int decimals = digits - 1 - exponent;
            if (decimals >= 0 && decimals <= ops.MaximumRoundDigits)
            {
                return ops.Round(value, decimals);
            }

            // Outside the digits that rounding takes, the value is scaled to the place of its last significant digit.
            var scale = ops.Power(logBase, (TPower)Convert.ChangeType(-decimals, typeof(TPower), CultureInfo.InvariantCulture));
            return ops.Multiply(ops.Round(ops.Divide(value, scale)), scale);
        }

        /// <summary>Returns a converter from <typeparamref name="TData"/> to the bits of a digital sample, or null when the
        /// type is not an integer.</summary>
        public static IOpConversion<TData, DigitalSample> GetDigitalSampleConverter<TData>()
        {
            return IntegerBits<TData>.Converter;
        }

        /// <summary>Returns the converter of <see cref="GetDigitalSampleConverter{TData}"/> for a data type known at run time.</summary>
        public static object GetDigitalSampleConverter(Type dataType)
        {
            return typeof(MathUtility).GetMethod(nameof(GetDigitalSampleConverter), Type.EmptyTypes).MakeGenericMethod(dataType).Invoke(null, null);
        }

        private static class IntegerBits<TData>
        {
            public static readonly IOpConversion<TData, DigitalSample> Converter = Create();

            private static IOpConversion<TData, DigitalSample> Create()
            {
                var sizes = new Dictionary<Type, int>
                {
                    { typeof(sbyte), 8 }, { typeof(byte), 8 }, { typeof(short), 16 }, { typeof(ushort), 16 },
                    { typeof(int), 32 }, { typeof(uint), 32 }, { typeof(long), 64 }, { typeof(ulong), 64 },
                };
                return sizes.TryGetValue(typeof(TData), out var bits) ? new BitsConverter(bits) : null;
            }

            private sealed class BitsConverter : IOpConversion<TData, DigitalSample>
            {
                private readonly int _bitCount;

                public BitsConverter(int bitCount)
                {
                    _bitCount = bitCount;
                }

                public ConversionResult TryConvert(TData value, out DigitalSample result)
                {
                    // The bits of the two's complement value, least significant first.
                    ulong bits = unchecked((ulong)Convert.ToInt64(value is ulong u ? (long)u : (object)value, CultureInfo.InvariantCulture));
                    var states = new DigitalState[_bitCount];
                    for (int i = 0; i < _bitCount; i++)
                    {
                        states[i] = ((bits >> i) & 1) == 1 ? DigitalState.ForceUp : DigitalState.ForceDown;
                    }

                    result = new DigitalSample(states);
                    return ConversionResult.Lossless;
                }
            }
        }

        #endregion
    }
}
