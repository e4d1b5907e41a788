/*
 * Checks how the shared value converters map bound values to what the templates show, and back.
 * Each test builds one converter, sometimes sets its properties, and compares the results of
 * Convert or ConvertBack with literal expectations in invariant or German culture. One converter
 * picks between two values by a boolean condition. Others format strings, test types, join URI
 * prefixes and turn numbers into thicknesses, with clamping of negatives when that is switched
 * off. The tests share no state, since each creates its own converter or uses the type test's
 * single instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using QuaneniaSoftware.Windows.Controls;
using Xunit;

namespace QuaneniaSoftware.Windows.Data.Tests
{
    /// <summary>
    /// The editor's templates bind through the shared value converters: a condition that picks one of two values, format
    /// strings, type tests, URI prefixes and thicknesses built from numbers.
    /// </summary>
    public class ConverterTests
    {
        /// <summary>
        /// Most calls use this culture, so only the German case in the format test depends on the
        /// culture.
        /// </summary>
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        [Fact]
        public void TheConditionPicksTheTrueOrFalseValueAndBoundValuesOverrideThem()
        {
            var converter = new ConditionalConverter { TrueValue = "yes", FalseValue = "no" };

            // With a single condition and no bound values, the converter's own TrueValue or
            // FalseValue is returned.
            Assert.Equal("yes", converter.Convert(new object[] { true }, typeof(string), null, Invariant));
            Assert.Equal("no", converter.Convert(new object[] { false }, typeof(string), null, Invariant));
            // When three values are bound, the second and third replace TrueValue and FalseValue,
            // so true picks "A".
            Assert.Equal("A", converter.Convert(new object[] { true, "A", "B" }, typeof(string), null, Invariant));
            Assert.Equal("B", converter.Convert(new object[] { false, "A", "B" }, typeof(string), null, Invariant));
            // Two values are not enough to override, so false falls back to the converter's own
            // FalseValue "no" rather than to a missing third value.
            Assert.Equal("no", converter.Convert(new object[] { false, "A" }, typeof(string), null, Invariant));
            // An unset condition counts as false, and with three values that picks the bound false
            // value "B".
            Assert.Equal("B", converter.Convert(new object[] { DependencyProperty.UnsetValue, "A", "B" }, typeof(string), null, Invariant));
            Assert.Equal("no", converter.Convert(DependencyProperty.UnsetValue, typeof(string), null, Invariant));
            // In single-value form a non-boolean, even the string "True", gives the false value
            // instead of an exception.
            Assert.Equal("no", converter.Convert("True", typeof(string), null, Invariant));
            Assert.Equal("yes", converter.Convert(true, typeof(string), null, Invariant));
        }

        [Fact]
        public void TheMultiValueConditionMustBeABooleanAmongOneToThreeValues()
        {
            var converter = new ConditionalConverter();

            // An empty array, four values, a null array and a non-boolean first value are all
            // rejected with ArgumentException, unlike the lenient single-value form above.
            Assert.Throws<ArgumentException>(() => converter.Convert(new object[0], typeof(string), null, Invariant));
            Assert.Throws<ArgumentException>(() => converter.Convert(new object[] { true, 1, 2, 3 }, typeof(string), null, Invariant));
            Assert.Throws<ArgumentException>(() => converter.Convert((object[])null, typeof(string), null, Invariant));
            Assert.Throws<ArgumentException>(() => converter.Convert(new object[] { "true", 1, 2 }, typeof(string), null, Invariant));
        }

        [Fact]
        public void FormatStringsFormatInTheGivenCultureAndNullsStayNullWhenAllowed()
        {
            var converter = new StringFormatConverter();
            var german = CultureInfo.GetCultureInfo("de-DE");

            // The value is formatted with the culture passed in, so 1.5 becomes "1,5" under German
            // rules.
            Assert.Equal("1,5 px", converter.Convert(1.5, typeof(string), "{0} px", german));
            Assert.Equal("3 of 7", converter.Convert(new object[] { 3, 7 }, typeof(string), "{0} of {1}", Invariant));
            // By default a null value formats as empty text, leaving only the rest of the format.
            Assert.Equal(" px", converter.Convert((object)null, typeof(string), "{0} px", Invariant));
            // The format comes from the converter parameter, and without one the call fails.
            Assert.Throws<ArgumentException>(() => converter.Convert(5, typeof(string), null, Invariant));

            converter.IsNullAllowed = true;
            // Once nulls are allowed, a null value gives null instead of text.
            Assert.Null(converter.Convert((object)null, typeof(string), "{0} px", Invariant));
            Assert.Null(converter.Convert(new object[] { null, null }, typeof(string), "{0}{1}", Invariant));
            // Only an all-null array gives null: here the null formats as empty text and 3
            // remains, giving "-3".
            Assert.Equal("-3", converter.Convert(new object[] { null, 3 }, typeof(string), "{0}-{1}", Invariant));
        }

        [Fact]
        public void TypeTestsMatchDerivedTypesAndInterfacesButNotNull()
        {
            var converter = IsTypeConverter.Instance;

            // The Type passed as parameter matches through assignability, so List<string> passes a
            // test for the IList interface.
            Assert.Equal(true, converter.Convert(new List<string>(), typeof(bool), typeof(IList), Invariant));
            Assert.Equal(false, converter.Convert("text", typeof(bool), typeof(IList), Invariant));
            // Null never matches, even against object.
            Assert.Equal(false, converter.Convert(null, typeof(bool), typeof(object), Invariant));
            // The parameter must be a Type object, so a type name given as a string is rejected.
            Assert.Throws<ArgumentException>(() => converter.Convert(null, typeof(bool), "IList", Invariant));
        }

        [Fact]
        public void TheUriPrefixIsJoinedToStringsOnly()
        {
            var converter = new UriConverter { UriPrefix = "Images/" };

            // The prefix is joined to the string and the result is a relative URI.
            Assert.Equal(new Uri("Images/Icon.png", UriKind.Relative), converter.Convert("Icon.png", typeof(Uri), null, Invariant));
            // Without a prefix an absolute address string becomes an absolute URI.
            Assert.Equal(new Uri("http://host/a.png"), new UriConverter().Convert("http://host/a.png", typeof(Uri), null, Invariant));
            // Values that are not strings give null.
            Assert.Null(converter.Convert(5, typeof(Uri), null, Invariant));
        }

        [Fact]
        public void ANumberIsScaledThenClampedOntoTheNamedSides()
        {
            var converter = new ThicknessConverter { Multiplier = 2 };

            // Sides are named case-insensitively and separated by commas: 3.0 times 2 gives 6 on
            // the left and right and 0 on the others.
            Assert.Equal(new Thickness(6, 0, 6, 0), converter.Convert(3.0, typeof(Thickness), "left, RIGHT", Invariant));
            // A Sides value works as the parameter too, and an int is accepted: 2 times 2 gives 4
            // on the top.
            Assert.Equal(new Thickness(0, 4, 0, 0), converter.Convert(2, typeof(Thickness), Sides.Top, Invariant));
            Assert.Equal(new Thickness(2), converter.Convert(1.0, typeof(Thickness), "Middle", Invariant));
            // With no parameter all four sides are set, and negatives pass through while
            // AllowNegative keeps its default.
            Assert.Equal(new Thickness(-6), converter.Convert(-3.0, typeof(Thickness), null, Invariant));
            // A string is not a number, so it yields an empty thickness.
            Assert.Equal(new Thickness(), converter.Convert("3", typeof(Thickness), null, Invariant));

            converter.AllowNegative = false;
            // With negatives not allowed, -3.0 times 2 gives -6, which is clamped to 0.
            Assert.Equal(new Thickness(0), converter.Convert(-3.0, typeof(Thickness), null, Invariant));
            // A Thickness input is scaled per side and then reduced to the named side: bottom 4
            // times 2 gives 8 and every other side is 0.
            Assert.Equal(new Thickness(0, 0, 0, 8), converter.Convert(new Thickness(-1, 2, 3, 4), typeof(Thickness), "Bottom", Invariant));
            // Scaling comes before clamping: left -1 times 2 gives -2, clamped to 0, while 2, 3
            // and 4 become 4, 6 and 8.
            Assert.Equal(new Thickness(0, 4, 6, 8), converter.Convert(new Thickness(-1, 2, 3, 4), typeof(Thickness), null, Invariant));
        }

        [Fact]
        public void ConvertingBackReadsTheFirstNamedSideAndUndoesTheScale()
        {
            var converter = new ThicknessConverter { Multiplier = 2 };

            // With no parameter the left side is read and the scale undone: 10 divided by 2 gives
            // 5.
            Assert.Equal(5.0, converter.ConvertBack(new Thickness(10, 20, 30, 40), typeof(double), null, Invariant));
            // Only the first named side counts: right 30 divided by 2 gives 15, and bottom is
            // ignored.
            Assert.Equal(15.0, converter.ConvertBack(new Thickness(10, 20, 30, 40), typeof(double), "Right, Bottom", Invariant));
            // A value that is not a Thickness converts back to zero.
            Assert.Equal(0, converter.ConvertBack(7.0, typeof(double), null, Invariant));
            // Converting back to any target type other than double is not supported.
            Assert.Throws<NotImplementedException>(() => converter.ConvertBack(new Thickness(1), typeof(Thickness), null, Invariant));

            converter.AllowNegative = false;
            // The read value -10 divided by 2 gives -5, which is clamped to 0.0 once negatives are
            // not allowed.
            Assert.Equal(0.0, converter.ConvertBack(new Thickness(-10), typeof(double), null, Invariant));
        }
    }
}
