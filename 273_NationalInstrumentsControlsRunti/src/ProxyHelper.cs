/*
 * Static helpers that convert values between the control library's types (text wrapping, value
 * formatters, radix bases, selector lists) and the LV side's booleans, format strings, digital bus
 * formats and string/value clusters. Each method is stateless and stands alone. The object-typed
 * methods cast their argument directly, so a value of the wrong type throws InvalidCastException.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataValues;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Controls.Runtime
{
    public static class ProxyHelper
    {
        public static bool ConvertTextWrappingToBoolean(object value)
        {
            // Every mode except NoWrap maps to true, so WrapWithOverflow becomes true and comes
            // back from ConvertBooleanToTextWrapping as Wrap.
            return TextWrapping.NoWrap != (TextWrapping)value;
        }

        public static TextWrapping ConvertBooleanToTextWrapping(object value)
        {
            return ((bool)value) ? TextWrapping.Wrap : TextWrapping.NoWrap;
        }

        public static string ConvertFormatterToLV(object value)
        {
            ValueFormatter format = (ValueFormatter)value;
            ValuePresenterConverter converter = new ValuePresenterConverter();
            // The string form is whatever ValuePresenterConverter produces, which lets
            // ConvertFormatterFromLV read it back with the same converter.
            return (string)converter.ConvertTo(format, typeof(string));
        }

        public static ValueFormatter ConvertFormatterFromLV(object value)
        {
            string name = (string)value;
            ValuePresenterConverter converter = new ValuePresenterConverter();
            return (ValueFormatter)converter.ConvertFrom(name);
        }

        public static string[] ConvertSelectorInfoToStrings(IEnumerable<SelectorInfo> selectorInfo)
        {
            if (selectorInfo == null)
            {
                return null;
            }

            // A null input gives null rather than an empty array, and a DisplayValue that is not a
            // string makes Cast throw while the array is built.
            return selectorInfo.Select(x => x.DisplayValue).Cast<string>().ToArray();
        }

        public static RadixBase ConvertLVDigitalBusFormatToRadixBase(LVDigitalBusFormat format)
        {
            // Any format without a case, including None, returns default(RadixBase).
            RadixBase base_ = default(RadixBase);
            switch (format)
            {
                case LVDigitalBusFormat.Binary:
                    base_ = RadixBase.Binary;
                    break;

                case LVDigitalBusFormat.Decimal:
                    base_ = RadixBase.Decimal;
                    break;

                case LVDigitalBusFormat.Hexadecimal:
                    base_ = RadixBase.Hexadecimal;
                    break;

                case LVDigitalBusFormat.Octal:
                    base_ = RadixBase.Octal;
                    break;
            }

            return base_;
        }

        public static LVDigitalBusFormat ConvertRadixBaseToLVDigitalBusFormat(RadixBase radix)
        {
            // Any radix without a case returns None.
            LVDigitalBusFormat format = LVDigitalBusFormat.None;
            switch (radix)
            {
                case RadixBase.Binary:
                    format = LVDigitalBusFormat.Binary;
                    break;

                case RadixBase.Decimal:
                    format = LVDigitalBusFormat.Decimal;
                    break;

                case RadixBase.Hexadecimal:
                    format = LVDigitalBusFormat.Hexadecimal;
                    break;

                case RadixBase.Octal:
                    format = LVDigitalBusFormat.Octal;
                    break;
            }

            return format;
        }

        /// <summary>
        /// These are the cluster field names, paired by position with DisplayValue and Value below.
        /// </summary>
        private const string NameField = "String";
        private const string ValueField = "Value";

        /// <summary>
        /// Converts SelectorInfo.DisplayValue and Value to LV String and Value.
        /// </summary>
        public static ICluster[] ConvertSelectorsToStringValueClusterArray(IEnumerable<SelectorInfo> selectorInfo)
        {
            // A selector shown as "Low" with value 0 becomes a cluster with String = "Low" and
            // Value = 0. A null sequence makes Select throw ArgumentNullException.
            return selectorInfo.Select(x => new DynamicCluster(new string[] { NameField, ValueField }, new object[] { x.DisplayValue, x.Value })).Cast<ICluster>().ToArray();
        }
    }
}
