/*
 * Checks that EnumValueConverter maps typed text back to a choice's value, preferring an exact
 * label over an earlier choice whose label also begins with that text.
 */
using System.Globalization;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.CBSCommon.Tests
{
    /// <summary>
    /// The choice a typed label converts back to.
    /// </summary>
    public class TypedLabelChoiceTests
    {
        [Fact]
        public void ALabelConvertsBackToTheChoiceWithThatLabelBeforeOneThatContainsIt()
        {
            var parameter = new ChoiceCommandParameter
            {
                Choices = new[]
                {
                    new ChoiceCommandParameterChoice(1, "Online"),
                    new ChoiceCommandParameterChoice(2, "On"),
                },
            };

            var converter = new EnumValueConverter(parameter);

            // On matches choice 2 exactly, even though Online is listed first and also starts with
            // On.
            Assert.Equal(2, converter.ConvertBack("On", typeof(int), null, CultureInfo.InvariantCulture));
            // Onl is no choice's full label, so it resolves to Online, which contains it.
            Assert.Equal(1, converter.ConvertBack("Onl", typeof(int), null, CultureInfo.InvariantCulture));
        }
    }
}
