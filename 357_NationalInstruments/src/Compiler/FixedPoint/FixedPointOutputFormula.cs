using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// What a check of a fixed-point type found: the message's descriptor, its severity and the attributes it shows.
    /// </summary>
    public interface ISimpleMessageInfo
    {
        /// <summary>Gets what the message says.</summary>
        MessageDescriptor Descriptor { get; }

        /// <summary>Gets how severe it is.</summary>
        MessageSeverity Severity { get; }

        /// <summary>Gets the attributes shown with it (title, value).</summary>
        IEnumerable<Tuple<string, object>> Attributes { get; }
    }

    /// <summary>
    /// A found fixed-point problem.
    /// </summary>
    public sealed class SimpleMessageInfo : ISimpleMessageInfo
    {
        private readonly List<Tuple<string, object>> _attributes = new List<Tuple<string, object>>();

        /// <summary>Initializes the problem.</summary>
        /// <param name="severity">How severe it is.</param>
        /// <param name="descriptor">What the message says.</param>
        public SimpleMessageInfo(MessageSeverity severity, MessageDescriptor descriptor)
        {
            Severity = severity;
            Descriptor = descriptor;
        }

        /// <summary>Initializes the problem with the attributes it shows (the multirate diagram's IP nodes give them so).</summary>
        /// <param name="severity">How severe it is.</param>
        /// <param name="descriptor">What the message says.</param>
        /// <param name="attributes">The attributes shown with it (title, value).</param>
        public SimpleMessageInfo(MessageSeverity severity, MessageDescriptor descriptor, params Tuple<string, object>[] attributes)
            : this(severity, descriptor)
        {
            _attributes.AddRange(attributes);
        }

        /// <inheritdoc />
        public MessageDescriptor Descriptor { get; }

        /// <inheritdoc />
        public MessageSeverity Severity { get; }

        /// <inheritdoc />
        public IEnumerable<Tuple<string, object>> Attributes => _attributes;

        /// <summary>Adds an attribute the message shows.</summary>
        /// <param name="title">Its title.</param>
        /// <param name="value">Its value.</param>
        /// <returns>This problem.</returns>
        public SimpleMessageInfo With(string title, object value)
        {
            _attributes.Add(Tuple.Create(title, value));
            return this;
        }
    }

    /// <summary>
    /// The messages of the fixed-point checks (resource dictionary "FixedPointCommon").
    /// </summary>
    public static class FixedPointCommonErrorMessage
    {
        /// <summary>The name of the resource dictionary of the messages.</summary>
        public const string ResourceDictionaryName = "FixedPointCommon";

        /// <summary>An input's word length is above what the operation takes.</summary>
        public static readonly MessageDescriptor MaximumWordLengthExceededOnInput = new MessageDescriptor(ResourceDictionaryName, "MaximumWordLengthExceededOnInput");

        /// <summary>An input's word length is below what the operation takes.</summary>
        public static readonly MessageDescriptor MinimumWordLengthNotReached = new MessageDescriptor(ResourceDictionaryName, "MinimumWordLengthNotReached");

        /// <summary>An input has more integer bits than the operation takes.</summary>
        public static readonly MessageDescriptor IntegerWordLengthExceededOnInput = new MessageDescriptor(ResourceDictionaryName, "IntegerWordLengthExceededOnInput");

        /// <summary>An input has fractional bits where only whole numbers are taken.</summary>
        public static readonly MessageDescriptor FixedPointFractionalNotAllowed = new MessageDescriptor(ResourceDictionaryName, "FixedPointFractionalNotAllowed");

        /// <summary>A signed input where only unsigned ones are taken.</summary>
        public static readonly MessageDescriptor InputShouldBeUnsigned = new MessageDescriptor(ResourceDictionaryName, "InputShouldBeUnsigned");

        /// <summary>A fixed-point number in a cluster where the operation doesn't take one.</summary>
        public static readonly MessageDescriptor FixedPointInClusterNotAllowed = new MessageDescriptor(ResourceDictionaryName, "FixedPointInClusterNotAllowed");

        /// <summary>A complex fixed-point number where the operation doesn't take one.</summary>
        public static readonly MessageDescriptor ComplexFixedPointNotAllowed = new MessageDescriptor(ResourceDictionaryName, "ComplexFixedPointNotAllowed");

        /// <summary>A result wider than the target's maximum word length.</summary>
        public static readonly MessageDescriptor MaximumInternalWordLengthExceeded = new MessageDescriptor(ResourceDictionaryName, "MaximumInternalWordLengthExceeded");
    }

    /// <summary>Checks an input type of an operation with a formula of its own (an IP core's).</summary>
    /// <param name="inputType">The input's type.</param>
    /// <param name="message">The problem found, or null.</param>
    /// <returns>True when the input is taken.</returns>
    public delegate bool FixedPointInputValidator(ValriTor inputType, out ISimpleMessageInfo message);

    /// <summary>Checks the result type of an operation with a formula of its own (an IP core's).</summary>
    /// <param name="inputTypes">The inputs' types.</param>
    /// <param name="outputType">The result's type.</param>
    /// <param name="parameters">The settings.</param>
    /// <param name="formula">The operation's formula.</param>
    /// <param name="message">The problem found, or null.</param>
    /// <returns>True when the result is taken.</returns>
    public delegate bool FixedPointOutputValidator(IEnumerable<ValriTor> inputTypes, ValriTor outputType, IFixedPointParameters parameters, FixedPointOutputFormula formula, out ISimpleMessageInfo message);

    /// <summary>
    /// How an operation's fixed-point result type follows from its inputs' types at full precision (before output
    /// limits), with the checks of its inputs and result. A complex input gives the complex result of the same word
    /// lengths.
    /// </summary>
    public sealed class FixedPointOutputFormula
    {
        private readonly Func<Bits, Bits, IFixedPointParameters, Bits> _binary;
        private readonly Func<bool, IFixedPointParameters, Bits> _constant;
        private readonly bool _inputMustBeUnsigned;
        private FixedPointInputValidator _inputValidator;
        private FixedPointOutputValidator _outputValidator;

        private FixedPointOutputFormula(string name, Func<Bits, Bits, IFixedPointParameters, Bits> binary, bool inputMustBeUnsigned = false)
        {
            Name = name;
            _binary = binary;
            _inputMustBeUnsigned = inputMustBeUnsigned;
        }

        private FixedPointOutputFormula(string name, Func<bool, IFixedPointParameters, Bits> constant)
        {
            Name = name;
            _constant = constant;
        }

        /// <summary>Gets the formula's name.</summary>
        public string Name { get; }

        /// <summary>Gets whether the result depends on the inputs' types (else on the settings alone).</summary>
        public bool DependsOnInputs => _constant == null;

        #region Formulas

        /// <summary>The result is the input.</summary>
        public static readonly FixedPointOutputFormula IdentityFormula = new FixedPointOutputFormula(nameof(IdentityFormula), (x, y, p) => x);

        /// <summary>The result is the second input.</summary>
        public static readonly FixedPointOutputFormula YIdentityFormula = new FixedPointOutputFormula(nameof(YIdentityFormula), (x, y, p) => y);

        /// <summary>The result holds every value of both inputs.</summary>
        public static readonly FixedPointOutputFormula WidenFormula = new FixedPointOutputFormula(nameof(WidenFormula), (x, y, p) => Bits.Union(x, y));

        /// <summary>The type both inputs of a comparison widen to.</summary>
        public static readonly FixedPointOutputFormula WidenForComparisonFormula = new FixedPointOutputFormula(nameof(WidenForComparisonFormula), (x, y, p) => Bits.Union(x, y));

        /// <summary>A sum: one integer bit more than both inputs hold.</summary>
        public static readonly FixedPointOutputFormula AddFormula = new FixedPointOutputFormula(nameof(AddFormula), (x, y, p) => Bits.Union(x, y).WithLeft(1));

        /// <summary>A difference: signed, one integer bit more than both inputs hold.</summary>
        public static readonly FixedPointOutputFormula SubtractFormula = new FixedPointOutputFormula(nameof(SubtractFormula), (x, y, p) => Bits.Union(x, y).AsSigned().WithLeft(1));

        /// <summary>The negation of a sum.</summary>
        public static readonly FixedPointOutputFormula SumNegationFormula = new FixedPointOutputFormula(nameof(SumNegationFormula), (x, y, p) => Bits.Union(x, y).AsSigned().WithLeft(2));

        /// <summary>A product of reals: the inputs' integer and fractional bits added.</summary>
        public static readonly FixedPointOutputFormula RealMultiplyFormula = new FixedPointOutputFormula(nameof(RealMultiplyFormula), (x, y, p) => Bits.Product(x, y));

        /// <summary>A product of complex numbers: a product of reals and one bit for the sum of two of them.</summary>
        public static readonly FixedPointOutputFormula ComplexMultiplyFormula = new FixedPointOutputFormula(nameof(ComplexMultiplyFormula), (x, y, p) => Bits.Product(x, y).WithLeft(1));

        /// <summary>The complex product kept whole (named by 263's dot product; no formula here caps an internal word length).</summary>
        public static readonly FixedPointOutputFormula ComplexMultiplyFormulaNoInternalWordLengthLimit = new FixedPointOutputFormula(nameof(ComplexMultiplyFormulaNoInternalWordLengthLimit), (x, y, p) => Bits.Product(x, y).WithLeft(1));

        /// <summary>A square of a real.</summary>
        public static readonly FixedPointOutputFormula RealSquareFormula = new FixedPointOutputFormula(nameof(RealSquareFormula), (x, y, p) => Bits.Product(x, x));

        /// <summary>A square of a complex number.</summary>
        public static readonly FixedPointOutputFormula ComplexSquareFormula = new FixedPointOutputFormula(nameof(ComplexSquareFormula), (x, y, p) => Bits.Product(x, x).WithLeft(1));

        /// <summary>A quotient: as many integer bits as the dividend's and the divisor's fractional bits allow.</summary>
        public static readonly FixedPointOutputFormula DivideFormula = new FixedPointOutputFormula(nameof(DivideFormula), (x, y, p) => new Bits(x.Signed || y.Signed, x.Left + y.Right + (y.Signed ? 1 : 0), x.Right + y.Left));

        /// <summary>A reciprocal.</summary>
        public static readonly FixedPointOutputFormula ReciprocalFormula = new FixedPointOutputFormula(nameof(ReciprocalFormula), (x, y, p) => new Bits(x.Signed, x.Right + 1 + (x.Signed ? 1 : 0), x.Left));

        /// <summary>A negation: signed, one integer bit more.</summary>
        public static readonly FixedPointOutputFormula NegateFormula = new FixedPointOutputFormula(nameof(NegateFormula), (x, y, p) => x.AsSigned().WithLeft(1));

        /// <summary>An absolute value: unsigned, as many bits.</summary>
        public static readonly FixedPointOutputFormula AbsoluteValueFormula = new FixedPointOutputFormula(nameof(AbsoluteValueFormula), (x, y, p) => new Bits(false, x.Left, x.Right));

        /// <summary>A sign: -1, 0 or 1.</summary>
        public static readonly FixedPointOutputFormula SignFormula = new FixedPointOutputFormula(nameof(SignFormula), (isComplex, p) => new Bits(true, 2, 0));

        /// <summary>An increment: one integer bit more.</summary>
        public static readonly FixedPointOutputFormula IncrementFormula = new FixedPointOutputFormula(nameof(IncrementFormula), (x, y, p) => x.WithLeft(1).WithAtLeastOneIntegerBit());

        /// <summary>A decrement: signed, one integer bit more.</summary>
        public static readonly FixedPointOutputFormula DecrementFormula = new FixedPointOutputFormula(nameof(DecrementFormula), (x, y, p) => x.AsSigned().WithLeft(1).WithAtLeastOneIntegerBit());

        /// <summary>A rounding to the nearest whole number: no fractional bits, one integer bit more.</summary>
        public static readonly FixedPointOutputFormula RoundFormula = new FixedPointOutputFormula(nameof(RoundFormula), (x, y, p) => new Bits(x.Signed, x.Left + 1, 0));

        /// <summary>A rounding toward negative infinity: no fractional bits.</summary>
        public static readonly FixedPointOutputFormula RoundToNegativeInfinityFormula = new FixedPointOutputFormula(nameof(RoundToNegativeInfinityFormula), (x, y, p) => new Bits(x.Signed, Math.Max(x.Left, 1), 0));

        /// <summary>A square root of an unsigned number: half the integer bits, the rest of the target's word for fractional bits.</summary>
        public static readonly FixedPointOutputFormula SquareRootFormula = new FixedPointOutputFormula(nameof(SquareRootFormula), (x, y, p) => new Bits(false, (x.Left + 1) / 2, p.TargetMaximumWordLength - (x.Left + 1) / 2), inputMustBeUnsigned: true);

        /// <summary>A sine or cosine: signed, in [-1, 1].</summary>
        public static readonly FixedPointOutputFormula SineCosineFormula = new FixedPointOutputFormula(nameof(SineCosineFormula), (isComplex, p) => new Bits(true, 2, p.TargetMaximumWordLength - 2));

        /// <summary>A sine or cosine scaled by the CORDIC gain: signed, in [-2, 2].</summary>
        public static readonly FixedPointOutputFormula ScaledSineCosineFormula = new FixedPointOutputFormula(nameof(ScaledSineCosineFormula), (isComplex, p) => new Bits(true, 3, p.TargetMaximumWordLength - 3));

        /// <summary>An angle of two coordinates: signed, in [-pi, pi].</summary>
        public static readonly FixedPointOutputFormula Arctangent2Formula = new FixedPointOutputFormula(nameof(Arctangent2Formula), (isComplex, p) => new Bits(true, 3, p.TargetMaximumWordLength - 3));

        /// <summary>The hypotenuse of two coordinates: unsigned, one integer bit more than both hold.</summary>
        public static readonly FixedPointOutputFormula HypotenuseFormula = new FixedPointOutputFormula(nameof(HypotenuseFormula), (x, y, p) => new Bits(false, Math.Max(x.Left, y.Left) + 1, Math.Max(x.Right, y.Right)));

        #endregion

        /// <summary>Creates the formula of an operation whose result is <paramref name="inputWordLengthMultiplier"/> times
        /// as wide as its input plus <paramref name="additionalOutputWordLength"/> bits (the input's integer bits kept),
        /// with the operation's own checks of its input and result (an IP core's).</summary>
        /// <param name="inputWordLengthMultiplier">How many times the input's word length the result takes.</param>
        /// <param name="additionalOutputWordLength">The bits the result takes beyond that.</param>
        /// <param name="inputValidator">The check of the input.</param>
        /// <param name="outputValidator">The check of the result.</param>
        /// <returns>The formula.</returns>
        public static FixedPointOutputFormula Create(string inputWordLengthMultiplier, string additionalOutputWordLength, FixedPointInputValidator inputValidator, FixedPointOutputValidator outputValidator)
        {
            int multiplier = int.Parse(inputWordLengthMultiplier, System.Globalization.CultureInfo.InvariantCulture);
            int additional = int.Parse(additionalOutputWordLength, System.Globalization.CultureInfo.InvariantCulture);
            return new FixedPointOutputFormula(nameof(Create), (x, y, p) => new Bits(x.Signed, x.Left, ((x.Left + x.Right) * multiplier) + additional - x.Left))
            {
                _inputValidator = inputValidator,
                _outputValidator = outputValidator,
            };
        }

        /// <summary>Calculates the result of a unary operation on <paramref name="input"/>.</summary>
        /// <param name="input">The input's type.</param>
        /// <param name="parameters">The settings.</param>
        /// <returns>The result's type.</returns>
        public ValriTor CalculateOutputType(ValriTor input, IFixedPointParameters parameters)
        {
            return CalculateOutputType(input, input, parameters);
        }

        /// <summary>Calculates the result of a binary operation on <paramref name="x"/> and <paramref name="y"/>.</summary>
        /// <param name="x">One input's type.</param>
        /// <param name="y">The other input's type.</param>
        /// <param name="parameters">The settings.</param>
        /// <returns>The result's type.</returns>
        public ValriTor CalculateOutputType(ValriTor x, ValriTor y, IFixedPointParameters parameters)
        {
            bool isComplex = x.IsAnyComplexFixedPoint() || y.IsAnyComplexFixedPoint() || x.IsComplex() || y.IsComplex();
            if (_constant != null)
            {
                return _constant(isComplex, parameters).ToType(isComplex);
            }
            return _binary(Bits.Of(x), Bits.Of(y), parameters).ToType(isComplex);
        }

        /// <summary>Calculates the result of an operation whose result depends on no input.</summary>
        /// <param name="isComplex">Whether the result is complex.</param>
        /// <param name="parameters">The settings.</param>
        /// <returns>The result's type.</returns>
        public ValriTor CalculateOutputType(bool isComplex, IFixedPointParameters parameters)
        {
            if (_constant == null)
            {
                throw new InvalidOperationException(Name + " depends on its inputs.");
            }
            return _constant(isComplex, parameters).ToType(isComplex);
        }

        /// <summary>Checks that the operation takes <paramref name="input"/>.</summary>
        /// <param name="input">The input's type.</param>
        /// <param name="message">The problem found, or null.</param>
        /// <returns>True when the input is taken.</returns>
        public bool ValidateInput(ValriTor input, out ISimpleMessageInfo message)
        {
            message = null;
            if (_inputValidator != null)
            {
                return _inputValidator(input, out message);
            }
            if (_inputMustBeUnsigned && input.IsAnyFixedPoint() && input.IsSigned())
            {
                message = new SimpleMessageInfo(MessageSeverity.Error, FixedPointCommonErrorMessage.InputShouldBeUnsigned);
                return false;
            }
            return true;
        }

        /// <summary>Checks that the operation takes <paramref name="x"/> and <paramref name="y"/>.</summary>
        /// <param name="x">One input's type.</param>
        /// <param name="y">The other input's type.</param>
        /// <param name="xMessage">The problem found with <paramref name="x"/>, or null.</param>
        /// <param name="yMessage">The problem found with <paramref name="y"/>, or null.</param>
        /// <returns>True when both inputs are taken.</returns>
        public bool ValidateInputs(ValriTor x, ValriTor y, out ISimpleMessageInfo xMessage, out ISimpleMessageInfo yMessage)
        {
            bool xValid = ValidateInput(x, out xMessage);
            bool yValid = ValidateInput(y, out yMessage);
            return xValid && yValid;
        }

        /// <summary>Checks the result <paramref name="output"/> of a unary operation on <paramref name="input"/>.</summary>
        /// <param name="input">The input's type.</param>
        /// <param name="output">The result's type.</param>
        /// <param name="parameters">The settings.</param>
        /// <param name="message">The problem found, or null.</param>
        /// <returns>True when the result fits the target.</returns>
        public bool ValidateOutput(ValriTor input, ValriTor output, IFixedPointParameters parameters, out ISimpleMessageInfo message)
        {
            return ValidateOutput(input, input, output, parameters, out message);
        }

        /// <summary>Checks the result <paramref name="output"/> of a binary operation: its word length must fit the target.</summary>
        /// <param name="x">One input's type.</param>
        /// <param name="y">The other input's type.</param>
        /// <param name="output">The result's type.</param>
        /// <param name="parameters">The settings.</param>
        /// <param name="message">The problem found, or null.</param>
        /// <returns>True when the result fits the target.</returns>
        public bool ValidateOutput(ValriTor x, ValriTor y, ValriTor output, IFixedPointParameters parameters, out ISimpleMessageInfo message)
        {
            message = null;
            if (_outputValidator != null && !_outputValidator(new[] { x, y }, output, parameters, this, out message))
            {
                return false;
            }
            if (output.IsAnyFixedPoint() && output.GetSizeOfTypeInBits() > parameters.TargetMaximumWordLength)
            {
                message = new SimpleMessageInfo(MessageSeverity.Error, FixedPointCommonErrorMessage.MaximumInternalWordLengthExceeded)
                    .With("WordLength", output.GetSizeOfTypeInBits())
                    .With("TargetMaximumWordLength", parameters.TargetMaximumWordLength);
                return false;
            }
            return true;
        }

        /// <inheritdoc />
        public override string ToString() => Name;

        internal static ValriTor MakeFixedPoint(bool isComplex, bool signed, int left, int right)
        {
            return isComplex
                ? PFTypes.Factory.MakeComplexFixedPoint(signed, (short)left, (short)right)
                : PFTypes.Factory.MakeFixedPoint(signed, (short)left, (short)right);
        }

        /// <summary>The signedness, integer bits and fractional bits of a number type.</summary>
        private struct Bits
        {
            public Bits(bool signed, int left, int right)
            {
                Signed = signed;
                Left = left;
                Right = right;
            }

            public bool Signed { get; }

            public int Left { get; }

            public int Right { get; }

            public static Bits Of(ValriTor type)
            {
                if (type.IsAnyFixedPoint())
                {
                    return new Bits(type.IsSigned(), type.GetLeft(), type.GetRight());
                }
                if (type.IsInteger())
                {
                    return new Bits(type.IsSigned(), type.GetNumberOfIntegerBits(), 0);
                }
                return new Bits(true, 1, 0);
            }

            public static Bits Union(Bits x, Bits y)
            {
                bool signed = x.Signed || y.Signed;
                int left = Math.Max(x.Left + (signed && !x.Signed ? 1 : 0), y.Left + (signed && !y.Signed ? 1 : 0));
                return new Bits(signed, left, Math.Max(x.Right, y.Right));
            }

            public static Bits Product(Bits x, Bits y)
            {
                return new Bits(x.Signed || y.Signed, x.Left + y.Left, x.Right + y.Right);
            }

            public Bits WithLeft(int more) => new Bits(Signed, Left + more, Right);

            public Bits AsSigned() => Signed ? this : new Bits(true, Left + 1, Right);

            public Bits WithAtLeastOneIntegerBit() => Left >= 1 ? this : new Bits(Signed, 1, Right);

            public ValriTor ToType(bool isComplex) => MakeFixedPoint(isComplex, Signed, Left, Right);
        }
    }
}
