/*
 * Two exported converters that save unit-tagged values to config text and read them back. Each
 * number goes through an invariant-culture double converter, the Unit enum is written by name, and
 * the pieces are joined with ", ". A range is stored as minimum, maximum and unit, and a single
 * double as value and unit.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.RuntimeSerialization;

using DoubleConverter = NationalInstruments.RuntimeSerialization.DoubleConverter;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [type:Foundation.Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(ValueAndUnit<Range<double>>), "ValueAndUnit:Range:double")]
    public class ValueAndUnitRangeSerializer : TwoWaySerializer<ValueAndUnit<Range<double>>>
    {
        private TypeConverter _doubleConverter = new DoubleConverter();

        protected override ValueAndUnit<Range<double>> StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            // Splits on the comma alone, so every piece after the first keeps the space that
            // TypeToString writes after each comma; any count other than three pieces is rejected.
            var pieces = input.Split(new[] {','});
            if (pieces.Length != 3)
                throw new NotSupportedException("The input string does not match ValueAndUnit");

            var min = (double) _doubleConverter.ConvertFromInvariantString(pieces[0]);
            var max = (double) _doubleConverter.ConvertFromInvariantString(pieces[1]);
            var value = new Range<double>(min, max);
            // Enum.Parse matches names case-sensitively and throws ArgumentException when the name
            // is not a Unit member.
            var unit = (Unit) Enum.Parse(typeof (Unit), pieces[2]);

            return new ValueAndUnit<Range<double>>(value, unit);
        }

        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, ValueAndUnit<Range<double>> input)
        {
            var min = _doubleConverter.ConvertToInvariantString(input.Value.Minimum);
            var max = _doubleConverter.ConvertToInvariantString(input.Value.Maximum);

            // A range from 0 to 10 in volts is written as "0, 10, Volts", which StringToType
            // splits back into the same three pieces.
            return string.Format("{0}, {1}, {2}", min, max, input.Unit);
        }
    }

    [type:Foundation.Preserve(AllMembers = true)]
    [ExportTypeConverter(typeof(ValueAndUnit<Double>), "ValueAndUnit:double")]
    public class ValueAndUnitDoubleSerializer : TwoWaySerializer<ValueAndUnit<Double>>
    {
        private TypeConverter _doubleConverter = new DoubleConverter();

        protected override ValueAndUnit<double> StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            var pieces = input.Split(new[] {','});
            // Exactly two pieces are required; a value written by TypeToString, such as "2.5,
            // Volts", always has two because invariant numbers contain no comma.
            if (pieces.Length != 2)
                throw new NotSupportedException("The input string does not match ValueAndUnit");

            var value = (double) _doubleConverter.ConvertFromInvariantString(pieces[0]);
            // Unknown or differently cased unit names make Enum.Parse throw ArgumentException
            // rather than NotSupportedException.
            var unit = (Unit) Enum.Parse(typeof (Unit), pieces[1]);

            return new ValueAndUnit<Double>(value, unit);
        }

        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, ValueAndUnit<Double> input)
        {
            var value = _doubleConverter.ConvertToInvariantString(input.Value);

            return string.Format("{0}, {1}", value, input.Unit);
        }
    }
}
