/*
 * Maps between a method's parameter positions and its call indexes. The two can differ when the
 * method carries an attribute keyed by this class's full type name whose value is a list of call
 * indexes in parameter order. Without that attribute, a parameter's call index is simply its
 * position. AddParameterCallIndexAttribute attaches the list, while GetCallIndex and
 * GetParameterFromCallIndex read it in opposite directions. ParameterCallIndexFieldsConverter
 * turns the list into a pipe-separated string and back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler
{
    public static class ParameterCallIndex
    {
        /// <summary>
        /// Check the existence of <see cref="ParameterCallIndex"/> attribute
        /// </summary>
        /// <returns>True if there is <see cref="ParameterCallIndex"/> in the <see cref="ValriTor"/></returns>
        public static bool ContainsCallIndexAttribute(ValriTor type)
        {
            // Only the attribute's presence is tested, and its list is never read.
            return type.TryGetAttributeValue(AttributeName).HasValue;
        }

        public static int GetCallIndex(ValriTor method, ValriTor parameter)
        {
            // Both branches walk the method's parameters in order and stop at the first one equal
            // to parameter ignoring modifiers; they differ only in what they return for that
            // position.
            var callIndexAttributeValue = method.TryGetAttributeValue(AttributeName);
            if (callIndexAttributeValue != null)
            {
                // The attribute list is indexed by parameter position: with parameters (a, b, c)
                // and list [2, 0, 1], asking for b finds position 1 and returns 0.
                var cachedCallIndexs = (callIndexAttributeValue.Value.Value as ParameterCallIndexFields).CallIndexList;

                int position = 0;

                foreach (var p in method.GetParameters())
                {
                    if (parameter.EqualsWithoutModifiers(p))
                    {
                        return cachedCallIndexs.ElementAt(position);
                    }
                    position++;
                }
                // A parameter not found among the method's parameters yields -1 in both branches.
                return -1;
            }
            else
            {
                int position = 0;
                foreach (var p in method.GetParameters())
                {
                    if (parameter.EqualsWithoutModifiers(p))
                    {
                        // Without the attribute the call index is the position itself, so b in the
                        // example above yields 1.
                        return position;
                    }
                    position++;
                }
                return -1;
            }
        }

        /// <summary>
        /// Retreives the parameter of <paramref name="method"/> that corresponds with the given <paramref name="callIndex"/>.
        /// <paramref name="callIndex"/> will be used as an index into the parameters if no attribute exists on the method.
        /// This search is notably inefficient.
        /// </summary>
        public static ValriTor GetParameterFromCallIndex(ValriTor method, int callIndex)
        {
            // Works as the inverse of GetCallIndex: the call index is searched for in the list,
            // and its position in the list picks the parameter.
            var attributeValue = method.TryGetAttributeValue(AttributeName);
            var parameterIndex = callIndex;
            if (attributeValue != null)
            {
                var cachedParameterCallIndexs = (attributeValue.Value.Value as ParameterCallIndexFields).CallIndexList;

                parameterIndex = 0;
                foreach (var parameterCallIndex in cachedParameterCallIndexs)
                {
                    // With list [2, 0, 1] and callIndex 1, the loop stops at position 2 and the
                    // third parameter is returned.
                    if (parameterCallIndex == callIndex)
                    {
                        break;
                    }
                    // If no entry matches, parameterIndex ends equal to the list's length.
                    parameterIndex++;
                }
            }

            // ElementAtOrDefault returns the default value instead of throwing for an index that
            // is negative or past the last parameter, which includes the unmatched case above.
            return method.GetParameters().ElementAtOrDefault(parameterIndex);
        }

        /// <summary>
        /// Add ParameterCallIndex attribute with specific cached parameters
        /// </summary>
        /// <param name="method">The method which the attribute adding in</param>
        /// <param name="cachedParameters">The cached parameters we store in ParameterCallIndex</param>
        /// <returns> The method with the updated ParameterCallIndex attribute</returns>
        public static ValriTor AddParameterCallIndexAttribute(ValriTor method, IEnumerable<int> cachedParameters)
        {
            var cachedParameterCallIndexes = new ParameterCallIndexFields(cachedParameters);

            // The attributed method is the value CreateType returns, so callers keep that returned
            // type.
            var builder = method.DefineAttributed();
            builder.AddAttribute(AttributeName, cachedParameterCallIndexes, true);
            return builder.CreateType();
        }

        /// <summary>
        /// Add ParameterCallIndex attribute with specific cached parameters to a function builder
        /// </summary>
        /// <param name="methodBuilder">The method which the attribute adding in</param>
        /// <param name="cachedParameters">The cached parameters we store in ParameterCallIndex</param>
        public static void AddParameterCallIndexAttribute(NIFunctionBuilder methodBuilder, IEnumerable<int> cachedParameters)
        {
            var cachedParameterCallIndexes = new ParameterCallIndexFields(cachedParameters);

            // Uses the same attribute name and value shape as the other overload, so GetCallIndex
            // and GetParameterFromCallIndex read either one the same way.
            methodBuilder.AddAttribute(AttributeName, cachedParameterCallIndexes, true);
        }

        /// <summary>
        /// The fields associated with the ParameterCallIndex attribute.
        /// </summary>
        internal sealed class ParameterCallIndexFields : IEquatable<ParameterCallIndexFields>
        {
            public ParameterCallIndexFields(IEnumerable<int> parametersCallIndexes)
            {
                // The sequence reference is stored as given, and every equality check, hash and
                // string conversion enumerates it again.
                CallIndexList = parametersCallIndexes;
            }

            public IEnumerable<int> CallIndexList { get; private set; }

            public bool Equals(ParameterCallIndexFields other)
            {
                if (other == null)
                {
                    return false;
                }

                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                // Equality is element by element and order matters, so [0, 1] and [1, 0] are not
                // equal.
                if (!CallIndexList.SequenceEqual(other.CallIndexList))
                {
                    return false;
                }

                return true;
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(this, obj))
                {
                    return true;
                }

                if (obj == null)
                {
                    return false;
                }

                if (obj.GetType() != GetType())
                {
                    return false;
                }

                return Equals((ParameterCallIndexFields)obj);
            }

            public override int GetHashCode()
            {
                int hashCode = 19;
                foreach (var index in CallIndexList)
                {
                    // The hash combines elements in order, agreeing with the ordered
                    // SequenceEqual: [2, 0] gives 19*31+2 = 591, then 591*31+0 = 18321.
                    hashCode = (hashCode * 31) + index.GetHashCode();
                }

                return hashCode;
            }
        }

        /// <summary>
        /// The full type name of ParameterCallIndex is shared by every read and write of the
        /// attribute, so both Add overloads and both lookups use the same key.
        /// </summary>
        private static readonly string AttributeName = typeof(ParameterCallIndex).FullName;
    }

    /// <summary>
    /// Specialized type converter for <see cref="ParameterCallIndexFieldsConverter"/>
    /// </summary>
    [ExportTypeConverter(typeof(ParameterCallIndex.ParameterCallIndexFields), "ParameterCallIndexFields")]
    public class ParameterCallIndexFieldsConverter : TypeConverter
    {
        internal ParameterCallIndex.ParameterCallIndexFields StringToType(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
        {
            // Null or empty text becomes an empty list; TypeToString writes an empty list as an
            // empty string, so empty lists round-trip.
            if (string.IsNullOrEmpty(input))
            {
                return new ParameterCallIndex.ParameterCallIndexFields(Enumerable.Empty<int>());
            }

            // Text is split on '|' and each piece is parsed as an int, so "2|0|1" becomes [2, 0,
            // 1]; a piece that is not an integer makes int.Parse throw FormatException.
            return new ParameterCallIndex.ParameterCallIndexFields(input.Split('|').Select(int.Parse).ToList());
        }

        internal string TypeToString(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, ParameterCallIndex.ParameterCallIndexFields input)
        {
            // Writes the list in order joined with '|', the inverse of StringToType.
            return string.Join("|", input.CallIndexList);
        }

        // Overrides TypeConverter
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Reuses the source-type check, so conversion is offered only to string.
            return CanConvertFrom(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Compares exact runtime types; an already-built fields object is returned unchanged,
            // and anything else is rejected.
            if (value.GetType() == typeof(string))
            {
                return StringToType(context, culture, (string)value);
            }
            else if (value.GetType() == typeof(ParameterCallIndex.ParameterCallIndexFields))
            {
                return value;
            }
            else
            {
                throw new NotSupportedException();
            }
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Accepts a string when fields are requested and fields when a string is requested;
            // any other pairing throws NotSupportedException.
            if (value.GetType() == typeof(string) && destinationType == typeof(ParameterCallIndex.ParameterCallIndexFields))
            {
                return StringToType(context, culture, (string)value);
            }
            else if (value.GetType() == typeof(ParameterCallIndex.ParameterCallIndexFields) && destinationType == typeof(string))
            {
                return TypeToString(context, culture, (ParameterCallIndex.ParameterCallIndexFields)value);
            }
            else
            {
                throw new NotSupportedException();
            }
        }
    }
}
