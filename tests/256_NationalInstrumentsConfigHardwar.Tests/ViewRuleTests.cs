/*
 * Calls the date, severity-icon and item-status converters and the numeric-key filter directly,
 * without any view, and checks each result against the value or text the views should show.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using NationalInstruments.Internal.Uixml;
using NationalInstruments.Internal.Uixml.ObjectModel;
using Xunit;

namespace NationalInstruments.Config.Hardware.Tests
{
    /// <summary>
    /// The rules the views apply to values: dates, severities, item states and the keys a numeric box takes.
    /// </summary>
    public class ViewRuleTests
    {
        [Fact]
        public void Converters_ShowAnUnsetDateAsEmpty_AndPickIconsAndTextsByState()
        {
            var dates = new DateConverter();
            // DateTime.MinValue stands for an unset date: it converts to null, null converts back
            // to MinValue, and any other date passes through unchanged.
            Assert.Null(dates.Convert(DateTime.MinValue, typeof(DateTime?), null, CultureInfo.InvariantCulture));
            Assert.Equal(DateTime.MinValue, dates.ConvertBack(null, typeof(DateTime), null, CultureInfo.InvariantCulture));
            var day = new DateTime(2020, 5, 1);
            Assert.Equal(day, dates.Convert(day, typeof(DateTime?), null, CultureInfo.InvariantCulture));

            var icons = new SeverityIconConverter();
            Assert.Equal("Images/Warning.png", icons.Convert(MessageSeverity.Warning, typeof(string), null, CultureInfo.InvariantCulture));
            // A null severity falls back to the information icon.
            Assert.Equal("Images/Information.png", icons.Convert(null, typeof(string), null, CultureInfo.InvariantCulture));

            var states = new ItemStatusConverter();
            Assert.Equal(StringLibrary.TreeStatusNotPresent, states.Convert(ItemStatus.NotPresent, typeof(string), null, CultureInfo.InvariantCulture));
            // A present item shows no status text, while NotPresent gets its tree label.
            Assert.Equal(string.Empty, states.Convert(ItemStatus.Present, typeof(string), null, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void NumericBoxes_TakeSignsPointsAndExponentsOnlyWhereTheirTypeAllows()
        {
            // Digits and Backspace pass for unsigned integers. A minus needs Integer, a point is
            // refused for Integer, and E is accepted for Double as an exponent while other letters
            // are not.
            Assert.True(TextValidation.IsValidCharacter(null, Key.D7, TextValidationType.UnsignedInteger));
            Assert.True(TextValidation.IsValidCharacter(null, Key.Back, TextValidationType.UnsignedInteger));
            Assert.False(TextValidation.IsValidCharacter(null, Key.OemMinus, TextValidationType.UnsignedInteger));
            Assert.True(TextValidation.IsValidCharacter(null, Key.OemMinus, TextValidationType.Integer));
            Assert.False(TextValidation.IsValidCharacter(null, Key.OemPeriod, TextValidationType.Integer));
            Assert.True(TextValidation.IsValidCharacter(null, Key.E, TextValidationType.Double));
            Assert.False(TextValidation.IsValidCharacter(null, Key.A, TextValidationType.Double));
            // The models' validation type is read the same way.
            Assert.False(TextValidation.IsValidCharacter(null, Key.Decimal, Internal.Uixml.ObjectModel.TextValidationType.UnsignedInteger));
        }
    }
}
