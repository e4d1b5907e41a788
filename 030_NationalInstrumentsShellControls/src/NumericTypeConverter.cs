/*
 * Lets XAML or other string-based settings name a numeric type, as NumericEditor.NumericType does
 * through its TypeConverter attribute. ConvertFrom upper-cases the string, looks it up in a fixed
 * table of framework type names and returns the matching Type. Any other input goes to the base
 * TypeConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace NationalInstruments.ShellControls
{
    /// <summary>NumericTypeConverter</summary>
    public class NumericTypeConverter : TypeConverter
    {
        /// <summary>
        /// Keys are upper-case so that lookups ignore case once the input has been upper-cased.
        /// </summary>
        private static readonly Dictionary<String, Type> _mappings;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static NumericTypeConverter()
        {
            // Built once in the static constructor and only read afterwards.
            _mappings = new Dictionary<String, Type>();

            // These are the same twelve types that NumericEditor.SupportsType accepts.
            _mappings.Add("CHAR", typeof(Char));
            _mappings.Add("SBYTE", typeof(SByte));
            _mappings.Add("BYTE", typeof(Byte));
            _mappings.Add("INT16", typeof(Int16));
            _mappings.Add("UINT16", typeof(UInt16));
            _mappings.Add("INT32", typeof(Int32));
            _mappings.Add("UINT32", typeof(UInt32));
            _mappings.Add("INT64", typeof(Int64));
            _mappings.Add("UINT64", typeof(UInt64));
            _mappings.Add("SINGLE", typeof(Single));
            _mappings.Add("DOUBLE", typeof(Double));
            _mappings.Add("DECIMAL", typeof(Decimal));
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings get special handling; any other source type defers to the base class.
            if (sourceType == typeof(String))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string s = value as String;
            if (s != null)
            {
                // Invariant upper-casing makes "Int32", "int32" and "INT32" all map to
                // typeof(Int32), whatever the current culture.
                s = s.ToUpperInvariant();
                if (_mappings.ContainsKey(s))
                    return _mappings[s];
            }

            // Unknown names such as "int" or "float" fall through to the base ConvertFrom, which
            // throws NotSupportedException.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
