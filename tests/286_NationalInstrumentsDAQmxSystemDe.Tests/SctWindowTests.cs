using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.DAQmx.SystemDesigner.Controls;
using NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon;
using NationalInstruments.DAQmx.SystemDesigner.SctWindow.Resources;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow.Tests
{
    /// <summary>
    /// The choice cells of the SCT window (SelectorList), as 285's power-up state windows build them from a device's
    /// value and the user changes them.
    /// </summary>
    public class SelectorListTests
    {
        private static readonly string[] Levels = { "Low", "High", "Tristate" };

        [Fact]
        public void AChoiceIsPickedByIndexOrByItemAndOneOutsideTheListFallsBackToTheFirst()
        {
            Assert.Equal("High", new SelectorList(Levels, 1).SelectedItem);
            Assert.Equal("Tristate", new SelectorList(Levels, "Tristate").SelectedItem);
            Assert.Equal("Low", new SelectorList(Levels, 3).SelectedItem);
            Assert.Equal("Low", new SelectorList(Levels, "Pulled").SelectedItem);
        }

        [Fact]
        public void AnIndexSetIsClampedIntoTheListAndAnItemNotInItLeavesTheSelection()
        {
            var lineState = new SelectorList(Levels, 1);

            lineState.SelectedIndex = 5;
            Assert.Equal("Tristate", lineState.SelectedItem);
            lineState.SelectedIndex = -1;
            Assert.Equal("Low", lineState.SelectedItem);
            lineState.SelectedItem = "High";
            lineState.SelectedItem = "Pulled";
            Assert.Equal(1, lineState.SelectedIndex);
        }
    }

    /// <summary>
    /// The analog values of the SCT window (PhysicalValue): a range per unit, so that switching a channel's output type
    /// (285's data-update handler sets the units) checks its value against that unit's range.
    /// </summary>
    public class PhysicalValueTests
    {
        [Fact]
        public void EachUnitKeepsItsOwnRangeAndAUnitWithoutOneIsUnbounded()
        {
            var value = new PhysicalValue(2, new Range<double>(-10, 10), Units.Volts);

            value.Units = Units.Amps;
            Assert.Equal(new Range<double>(double.NegativeInfinity, double.PositiveInfinity), value.GetRange());
            value.SetRange(new Range<double>(0, 0.02));
            Assert.Equal(new Range<double>(0, 0.02), value.GetRange());
            Assert.Equal(new Range<double>(-10, 10), value.GetRange(Units.Volts));
        }
    }

    /// <summary>
    /// A bulk edit of several selected rows: the grid copies the edited row's value into each other row through the
    /// column's strategy (CopyValue(target, source)).
    /// </summary>
    public class BulkEditTests
    {
        [Fact]
        public void AnAnalogValueIsCopiedWithItsUnitAndRangesButEachRowKeepsWhetherItHasAValue()
        {
            var edited = new PhysicalValue(0.01, new Range<double>(0, 0.02), Units.Amps);
            var row = new PhysicalValue(1, new Range<double>(-10, 10), Units.Volts) { HasValue = false };

            new AnalogValueTextColumnStrategy().CopyValue(row, edited);

            Assert.Equal(0.01, row.Value);
            Assert.Equal(Units.Amps, row.Units);
            Assert.False(row.HasValue);
            Assert.Equal(new Range<double>(0, 0.02), row.GetRange());
            Assert.Equal(double.PositiveInfinity, row.GetRange(Units.Volts).Maximum);
        }

        [Fact]
        public void AChoiceCopiesOnlyItsIndexIntoTheRowsOwnItems()
        {
            var edited = new SelectorList(new[] { "Pull Up", "Pull Down" }, 1);
            var row = new SelectorList(new[] { "2.5V", "3.3V", "5V" }, 0);

            new CustomComboBoxColumnStrategy().CopyValue(row, edited);

            Assert.Equal("3.3V", row.SelectedItem);
        }

        [Fact]
        public void AValueOfAnotherColumnsKindIsRefused()
        {
            var choice = new SelectorList(new[] { "Voltage", "Current" }, 0);

            Assert.Throws<InvalidCastException>(() => new AnalogValueTextColumnStrategy().CopyValue(choice, new PhysicalValue(1, Units.Volts)));
        }
    }

    /// <summary>
    /// The analog value cell: its binding converter shows the value in its unit (284's formatter) and reads what the
    /// user types back into the value, held in the value's range.
    /// </summary>
    public class AnalogValueCellTests
    {
        private static IValueConverter CellConverter(PhysicalValue value)
        {
            // Built as the column's GenerateElement builds it; the converter is the column's own private class.
            var converterType = typeof(DataGridAnalogValueTextColumn).GetNestedType("PhysicalValueParser", BindingFlags.NonPublic);
            var formatter = new DoubleValueFormatter(DoubleFormattingMode.CompactNumerals, 5, true, new MetricUnits(value.Units));
            return (IValueConverter)Activator.CreateInstance(converterType, formatter, value.GetRange());
        }

        [Fact]
        public void AValueIsShownInItsUnitAndWhatIsTypedIsHeldInTheRange()
        {
            var converter = CellConverter(new PhysicalValue(0.0042, new Range<double>(-10, 10), Units.Volts));
            var culture = CultureInfo.InvariantCulture;

            Assert.Equal("4.2000 mV", converter.Convert(0.0042, typeof(string), null, culture));
            Assert.Equal(0.005, converter.ConvertBack("5 mV", typeof(double), null, culture));
            Assert.Equal(10.0, converter.ConvertBack("12 V", typeof(double), null, culture));
            Assert.Equal(-10.0, converter.ConvertBack("-12", typeof(double), null, culture));
        }

        [Fact]
        public void TextTheCellCannotReadIsHandedBackUnchanged()
        {
            var converter = CellConverter(new PhysicalValue(1, Units.Volts));

            Assert.Equal("2 amps", converter.ConvertBack("2 amps", typeof(double), null, CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// A group's expander header: the window appends the visible-rows label (its string table's VisibleRowCountLabel)
    /// to the group's name, and the header converter splits the two apart again.
    /// </summary>
    public class ExpanderHeaderTests
    {
        [Fact]
        public void TheVisibleRowsLabelSplitsOffTheGroupNameAndAHeaderWithoutItIsLeftAsItIs()
        {
            var converter = new ExpanderHeaderVisibleRowsConverter();
            var header = "port0" + " " + string.Format(LocalizedStrings.VisibleRowCountLabel, 3, 8);

            Assert.Equal("port0", converter.Convert(header, typeof(string), null, CultureInfo.InvariantCulture));
            Assert.Equal("(3 of 8 shown)", converter.Convert(header, typeof(string), "VisibleRowsLabel", CultureInfo.InvariantCulture));
            Assert.Equal("port1", converter.Convert("port1", typeof(string), "VisibleRowsLabel", CultureInfo.InvariantCulture));
        }
    }
}
