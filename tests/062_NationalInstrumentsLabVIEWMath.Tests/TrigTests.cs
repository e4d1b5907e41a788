/*
 * Pins each Trig function to an exact closed-form value, most of the hyperbolic ones at ln 2,
 * where e^x is 2, and pins the inputs each function guards with a fixed result. Every case reaches
 * its method through Bind, so a renamed, overloaded or re-typed method fails the test.
 */
namespace NationalInstruments.LabVIEW.Math.Tests
{
    using System;
    using Xunit;

    /// <summary>
    /// The VI compiler turns each trigonometry primitive into a call of the Trig method it finds
    /// by name (typeof(Trig).GetMethod(name)); the tests bind the same way, one case per branch.
    /// </summary>
    public class TrigTests
    {
        private const double Ln2 = 0.69314718055994531;

        /// <summary>
        /// Each case inverts a known value. Asec(-2) is acos(-1/2) = 2π/3. Acot(-1) giving -π/4
        /// requires a negative result for negative input, not one in (0, π).
        /// </summary>
        [Theory]
        [InlineData("Sec", Math.PI / 3, 2.0)]
        [InlineData("Csc", -Math.PI / 6, -2.0)]
        [InlineData("Cot", Math.PI / 4, 1.0)]
        [InlineData("Asec", -2.0, 2 * Math.PI / 3)]
        [InlineData("Acsc", -2.0, -Math.PI / 6)]
        [InlineData("Acot", -1.0, -Math.PI / 4)]
        [InlineData("Sinc", Math.PI / 2, 2 / Math.PI)]
        public void CircularFunctionsFollowTheirFormulas(string name, double x, double expected)
        {
            // The last argument rounds both values to 12 decimal places before comparing.
            Assert.Equal(expected, Bind(name)(x), 12);
        }

        /// <summary>
        /// At ln 2, cosh is (2 + 1/2) / 2 = 1.25 and sinh is 0.75. So Sech gives 0.8, Csch 4/3 and
        /// Coth 5/3, and the inverse cases map these values back to ln 2.
        /// </summary>
        [Theory]
        [InlineData("Sech", Ln2, 0.8)]
        [InlineData("Csch", Ln2, 4.0 / 3)]
        [InlineData("Coth", Ln2, 5.0 / 3)]
        [InlineData("Asinh", 0.75, Ln2)]
        [InlineData("Asinh", -1e8, -(Ln2 + 8 * 2.3025850929940457))]   // -ln(2e8): the sum does not cancel
        [InlineData("Acosh", 1.25, Ln2)]
        [InlineData("Atanh", 0.6, Ln2)]
        [InlineData("Asech", 0.8, Ln2)]
        [InlineData("Acsch", -4.0 / 3, -Ln2)]
        [InlineData("Acoth", 5.0 / 3, Ln2)]
        public void HyperbolicFunctionsFollowTheirFormulas(string name, double x, double expected)
        {
            Assert.Equal(expected, Bind(name)(x), 12);
        }

        [Theory]
        [InlineData("Asec", double.NaN, double.NaN)]                   // Math.Sign would throw
        [InlineData("Acsc", double.NaN, double.NaN)]
        [InlineData("Acsch", double.NaN, double.NaN)]
        [InlineData("Acsch", 0.0, double.NaN)]
        [InlineData("Csch", 0.0, double.NaN)]
        [InlineData("Coth", 0.0, double.NaN)]
        [InlineData("Sinc", 0.0, 1.0)]                                 // the limit, not 0 / 0
        [InlineData("Asinh", double.NegativeInfinity, double.NegativeInfinity)]
        [InlineData("Acsch", double.PositiveInfinity, 0.0)]
        [InlineData("Acoth", double.NegativeInfinity, 0.0)]
        public void GuardedInputsGiveTheirFixedResults(string name, double x, double expected)
        {
            // There is no tolerance here: double equality counts NaN as equal to NaN, and every
            // other expected value is exact.
            Assert.Equal(expected, Bind(name)(x));
        }

        private static Func<double, double> Bind(string name)
        {
            // A missing name makes GetMethod return null and an overloaded one makes it throw.
            // CreateDelegate rejects any method that is not static double to double.
            return (Func<double, double>)Delegate.CreateDelegate(typeof(Func<double, double>), typeof(Trig).GetMethod(name));
        }
    }
}
