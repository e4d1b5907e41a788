/*
 * Declares numeric operations on boxed values, so a caller need not know their concrete type:
 * incrementing, comparing, converting from int or string, formatting, a zero value and a range.
 */
using NationalInstruments.DataInfrastructure.Descriptors;
using System;
namespace NationalInstruments.PanelCommon.SourceModel
{
    public interface ISelectorNumericOperations
    {
        object Increment(object value);
        int Compare(object left, object right);
        ConversionResult TryConvert(int value, out object result);
        ConversionResult TryConvert(string value, out object result);
        string ToString(object value, string format, IFormatProvider formatProvider);
        object Zero { get; }
        long Range { get; }
    }
}
