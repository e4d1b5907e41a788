/*
 * Converts between .NET values and Chromium's CfxValue and CfxListValue containers in both
 * directions, and disposes nested containers. Supported .NET inputs are string, double, float
 * (stored as double), int, bool, null and any IEnumerable. An IEnumerable becomes a list filled
 * element by element through SetListValueAtIndex, so nested sequences turn into nested lists.
 * Reading back with ToObject maps each value type to its .NET counterpart and each list to an
 * object array, recursing through ToObjectArray; any other type throws on either path.
 */
using System;
using System.Collections;
using System.Globalization;
using Chromium;

namespace NationalInstruments.Restricted.Controls
{
    internal static class CfxValueExtensions
    {
        public static CfxValue ToCfxValue(this object input)
        {
            CfxValue outVal = CfxValue.Create();
            // String is tested before IEnumerable because a string is also an IEnumerable of char;
            // tested later, it would take the list path, where each char is rejected as
            // unsupported.
            if (input is string)
            {
                outVal.SetString((string)input);
            }
            else if (input is double)
            {
                outVal.SetDouble((double)input);
            }
            else if (input is float)
            {
                // Cast the float to a double
                outVal.SetDouble((float)input);
            }
            else if (input is int)
            {
                outVal.SetInt((int)input);
            }
            else if (input is bool)
            {
                outVal.SetBool((bool)input);
            }
            else if (input is IEnumerable)
            {
                // The local list wrapper is disposed once it has been set into outVal.
                using (CfxListValue list = ToCfxListValue((IEnumerable)input))
                {
                    outVal.SetList(list);
                }
            }
            else if (input == null)
            {
                outVal.SetNull();
            }
            else
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unsupported type: {0}", input.GetType()), "input");
            }

            return outVal;
        }

        public static CfxListValue ToCfxListValue(this IEnumerable input)
        {
            // Items go in at consecutive indices from 0, so the list size equals the number of
            // items enumerated; an empty sequence gives an empty list.
            CfxListValue list = CfxListValue.Create();

            uint i = 0;
            foreach (object item in input)
            {
                list.SetListValueAtIndex(i, item);
                i++;
            }

            return list;
        }

        public static void SetListValueAtIndex(this CfxListValue list, uint index, object val)
        {
            // Uses the same type checks in the same order as ToCfxValue, for the same reasons, but
            // writes at the given index instead of into a single value.
            if (val is string)
            {
                list.SetString(index, (string)val);
            }
            else if (val is double)
            {
                list.SetDouble(index, (double)val);
            }
            else if (val is float)
            {
                // We expect all floats to be converted to doubles when putting into the ListValue
                list.SetDouble(index, (float)val);
            }
            else if (val is int)
            {
                list.SetInt(index, (int)val);
            }
            else if (val is bool)
            {
                list.SetBool(index, (bool)val);
            }
            else if (val is IEnumerable)
            {
                using (CfxListValue valueList = ToCfxListValue((IEnumerable)val))
                {
                    list.SetList(index, valueList);
                }
            }
            else if (val == null)
            {
                list.SetNull(index);
            }
            else
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unsupported type: {0}", val.GetType()), "val");
            }
        }

        public static object[] ToObjectArray(this CfxListValue input)
        {
            return input.ToObjectArray(0);
        }

        public static object[] ToObjectArray(this CfxListValue input, uint offset)
        {
            // Skips the first offset elements: a list of size 3 with offset 1 yields a two-element
            // array holding elements 1 and 2, each converted with ToObject so nested lists become
            // nested object arrays.
            object[] outVal = new object[input.Size - offset];
            for (uint i = 0; i < input.Size - offset; i++)
            {
                CfxValue valueAtIndex = input.GetValue(i + offset);
                outVal[i] = valueAtIndex.ToObject();
            }
            return outVal;
        }

        public static object ToObject(this CfxValue input)
        {
            // A float written by ToCfxValue comes back as double, and an IEnumerable comes back as
            // object[], so a round trip does not keep the original types; value types not listed
            // here throw InvalidOperationException.
            switch (input.Type)
            {
                case CfxValueType.Int:
                    return input.Int;

                case CfxValueType.Double:
                    return input.Double;

                case CfxValueType.Bool:
                    return input.Bool;

                case CfxValueType.String:
                    return input.String;

                case CfxValueType.List:
                    return input.List.ToObjectArray();

                case CfxValueType.Null:
                    return null;

                default:
                    throw new InvalidOperationException();
            }
        }

        public static void RecursiveDispose(this CfxListValue input)
        {
            // Each element is disposed depth first before the list itself, so nested lists are
            // released through RecursiveDispose too.
            for (uint i = 0; i < input.Size; i++)
            {
                CfxValue value = input.GetValue(i);
                value.RecursiveDispose();
            }

            input.Dispose();
        }

        public static void RecursiveDispose(this CfxValue input)
        {
            // A list value goes to the list overload, which releases the elements and then the
            // list; any other value is disposed directly.
            if (input.Type == CfxValueType.List)
            {
                input.List.RecursiveDispose();
            }
            else
            {
                input.Dispose();
            }
        }
    }
}
