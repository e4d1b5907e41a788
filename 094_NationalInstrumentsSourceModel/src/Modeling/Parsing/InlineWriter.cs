/*
 * Turns a non-null primitive, string or array value into inline literal text, and an IDataType
 * into its inline type name. The public ToEncodedText overloads and
 * ToEncodedTextWithoutTypeInEmptyArrays differ only in the two flags they pass to
 * ToEncodedTextCore, which dispatches on the runtime TypeCode. Arrays are walked element by
 * element in ArrayToEncodedText, and each element goes back through ToEncodedText.
 * ConditionallyAppendType adds an optional " : TypeName" suffix at the end.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
    /// <summary>
    /// Generates a textual representation of an object.
    /// </summary>
    public static class InlineWriter
    {
        /// <summary>
        /// Converts the object to encoded text.
        /// </summary>
        /// <param name="dataToEncode">The data to encode.</param>
        /// <returns>A string, formatted using the inline syntax.</returns>
        public static string ToEncodedText(object dataToEncode)
        {
            // Defaults to no type suffix, while an empty array is still written as its type name.
            return ToEncodedText(dataToEncode, false);
        }

        /// <summary>
        /// Converts the object to encoded text, allowing a user to request that empty arrays not
        /// include their type.
        /// </summary>
        /// <param name="dataToEncode">The data to encode.</param>
        /// <returns>A string, formatted using the inline syntax.</returns>
        public static string ToEncodedTextWithoutTypeInEmptyArrays(object dataToEncode)
        {
            // No type suffix, and an empty array is written as "[]" rather than its type name.
            return ToEncodedTextCore(dataToEncode, false, false);
        }

        /// <summary>
        /// Converts the object to encoded text, with the option to prepend an object type
        /// onto the encoded text.
        /// </summary>
        /// <param name="dataToEncode">The data to encode.</param>
        /// <param name="alwaysAppendType">if set to <c>true</c> always append its type in the literal syntax.</param>
        /// <returns>A string, formatted using the inline syntax.</returns>
        public static string ToEncodedText(object dataToEncode, bool alwaysAppendType)
        {
            // Empty arrays keep their type name here, so only the suffix depends on the caller.
            return ToEncodedTextCore(dataToEncode, alwaysAppendType, true);
        }

        /// <summary>
        /// Shared by all public entry points: alwaysAppendType controls the " : TypeName" suffix,
        /// and includeTypeInEmptyArrays only matters when the value is an empty array.
        /// </summary>
        private static string ToEncodedTextCore(object dataToEncode, bool alwaysAppendType, bool includeTypeInEmptyArrays)
        {
            if (dataToEncode == null)
            {
                throw new ArgumentNullException("dataToEncode", "Cannot encode null");
            }

            Type dataType = dataToEncode.GetType();
            // Arrays report TypeCode.Object, so they are picked out in that branch through
            // Type.IsArray.
            switch (Type.GetTypeCode(dataType))
            {
                case TypeCode.Boolean:
                case TypeCode.Byte:
                case TypeCode.Char:
                case TypeCode.DBNull:
                case TypeCode.DateTime:
                case TypeCode.Decimal:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.SByte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                    // These types are written with the invariant culture, so their text does not
                    // depend on the locale.
                    return ConditionallyAppendType(Convert.ToString(dataToEncode, CultureInfo.InvariantCulture), dataType.Name, alwaysAppendType);
                case TypeCode.Single:
                    // The "R" round-trip format keeps enough digits for the text to parse back to
                    // the same float.
                    return ConditionallyAppendType(((float)dataToEncode).ToString("R", CultureInfo.InvariantCulture), dataType.Name, alwaysAppendType);
                case TypeCode.Double:
                    return ConditionallyAppendType(((double)dataToEncode).ToString("R", CultureInfo.InvariantCulture), dataType.Name, alwaysAppendType);
                case TypeCode.String:
                    // The string is quoted and escaped, e.g. a"b becomes "a\"b" with surrounding
                    // quotes.
                    return ConditionallyAppendType(EscapeStringLiteral(dataToEncode as string), dataType.Name, alwaysAppendType);
                case TypeCode.Object:
                    if (dataType.IsArray)
                    {
                        // The suffix uses the array's own Type.Name, e.g. "[1,2] : Int32[]" for an
                        // int[] when alwaysAppendType is true.
                        return ConditionallyAppendType(ArrayToEncodedText(dataToEncode as Array, includeTypeInEmptyArrays), dataType.Name, alwaysAppendType);
                    }

                    // Any other object, such as a class or struct instance, has no inline form and
                    // is rejected.
                    throw new ArgumentException("Encountered an object that we don't know how to encode", "dataToEncode");
                case TypeCode.Empty:
                    throw new ArgumentException("Can't encode a void type", "dataToEncode");
                default:
                    throw new ArgumentException("Can't encode object: unknown type", "dataToEncode");
            }
        }

        /// <summary>
        /// Escapes the string literal.
        /// </summary>
        /// <param name="text">The text to escape.</param>
        /// <returns>The literal with backslashes added as needed.</returns>
        public static string EscapeStringLiteral(string text)
        {
            // The text must not be null, since the foreach below would throw a
            // NullReferenceException.
            System.Text.StringBuilder output = new StringBuilder();
            output.Append(Chars.DoubleQuote);
            // Each listed control character, quote or backslash becomes a backslash escape, e.g. a
            // tab becomes \t, and every other character is copied unchanged.
            foreach (char escapeCode in text)
            {
                if (escapeCode == Chars.DoubleQuote)    // double quote
                {
                    output.Append("\\\"");
                }
                else if (escapeCode == Chars.BackSlash) // backslash
                {
                    output.Append("\\\\");
                }
                else if (escapeCode == Chars.Nul) // null
                {
                    output.Append("\\0");
                }
                else if (escapeCode == Chars.Alarm) // alert (beep)
                {
                    output.Append("\\a");
                }
                else if (escapeCode == Chars.BackSpace) // backspace
                {
                    output.Append("\\b");
                }
                else if (escapeCode == Chars.FormFeed) // form feed
                {
                    output.Append("\\f");
                }
                else if (escapeCode == Chars.LineFeed) // line feed
                {
                    output.Append("\\n");
                }
                else if (escapeCode == Chars.CarriageReturn) // carriage return
                {
                    output.Append("\\r");
                }
                else if (escapeCode == Chars.HorizontalTab) // tab
                {
                    output.Append("\\t");
                }
                else if (escapeCode == Chars.VerticalTab) // vertical tab
                {
                    output.Append("\\v");
                }
                else
                {
                    output.Append(escapeCode);
                }
            }

            output.Append(Chars.DoubleQuote);
            return output.ToString();
        }

        /// <summary>
        /// Converts an IDataType to its textual form.  This should be able to be
        /// used by itself when emitting type names, or converted back into an
        /// encoded form using EncodeCSharpIdentifier.
        /// </summary>
        /// <param name="dataType">The data type to convert.</param>
        /// <returns>A string.</returns>
        public static string ToEncodedType(IDataType dataType)
        {
            // Void is matched before the TypeCode switch, so it is handled first.
            if (dataType == BuiltinDataType.Void)
            {
                return "Void";
            }

            switch (dataType.TypeCode)
            {
                case TypeCode.Boolean:
                    return "Boolean";
                case TypeCode.Byte:
                    return "Byte";
                case TypeCode.Char:
                    return "Char";
                case TypeCode.DBNull:
                    return "DBNull";
                case TypeCode.DateTime:
                    return "DateTime";
                case TypeCode.Decimal:
                    return "Decimal";
                case TypeCode.Double:
                    return "Double";
                case TypeCode.Empty:
                    return "Void";
                case TypeCode.Int16:
                    return "Int16";
                case TypeCode.Int32:
                    return "Int32";
                case TypeCode.Int64:
                    return "Int64";
                case TypeCode.Object:
                    if (dataType.IsArray)
                    {
                        // The rank is written as commas inside the brackets: a rank-2 array of
                        // Int32 gives "Int32[,]", and rank 1 gives "Int32[]".
                        return ToEncodedType(dataType.GetElementType()) + '[' + new string(',', dataType.GetArrayRank() - 1) + ']';
                    }
                    else if (dataType.IsGenericType)
                    {
                        throw new NotSupportedException("we don't inline generic type definitions");
                    }
                    else if (dataType.IsGenericTypeDefinition)
                    {
                        throw new NotSupportedException("we don't inline generic type definitions");
                    }
                    else if (dataType.IsEnum)
                    {
                        throw new NotSupportedException("we don't support enums yet");
                    }
                    else
                    {
                        // Any other object type is expected to be an IQualifiedObject; if it is
                        // not, the cast throws InvalidCastException.
                        return ((IQualifiedObject)dataType).Name.ToEncodedString();
                    }

                case TypeCode.SByte:
                    return "SByte";
                case TypeCode.Single:
                    return "Single";
                case TypeCode.String:
                    return "String";
                case TypeCode.UInt16:
                    return "UInt16";
                case TypeCode.UInt32:
                    return "UInt32";
                case TypeCode.UInt64:
                    return "UInt64";
                default:
                    return "void";
            }
        }

        private static string ArrayToEncodedText(Array array, bool includeTypeInEmptyArrays)
        {
            // Guards direct misuse; values reaching here from ToEncodedTextCore already passed
            // Type.IsArray.
            if (!array.GetType().IsArray || array.Rank < 1)
            {
                throw new ArgumentException("Array cannot have a Rank of less than 1.", "array");
            }

            // An empty array has no elements to bracket, so it becomes either its type name such
            // as "Int32[]" or the bare "[]".
            if (array.Length == 0)
            {
                if (includeTypeInEmptyArrays)
                {
                    return array.GetType().Name;
                }
                else
                {
                    return "[]";
                }
            }

            StringBuilder output = new StringBuilder();

            // Multidimensional arrays get a "#(len0,len1,...)" header, e.g. "#(2,3)" for a 2x3
            // array, so the shape is explicit.
            if (array.Rank > 1)
            {
                output.Append('#');
                output.Append('(');
                output.Append(array.GetLength(0));
                for (int i = 1; i < array.Rank; i++)
                {
                    output.Append(',');
                    output.Append(array.GetLength(i));
                }

                output.Append(')');
            }

            // Each entry counts the elements still to be written at that level; it counts down and
            // is reset to the full length when that level's bracket closes.
            int[] dimensions = new int[array.Rank];
            for (int i = 0; i < array.Rank; i++)
            {
                dimensions[i] = array.GetLength(i);
            }

            // The enumerator yields elements in row-major order, the last index changing fastest.
            // The array is non-empty here, so the first MoveNext lands on a real element.
            IEnumerator enmr = array.GetEnumerator();
            enmr.MoveNext();
            int dim = 0;

            try
            {
                // Each pass writes one innermost row. Trace for a 2x3 array of 1..6: pass one
                // writes "[[1,2,3]" and a comma, pass two writes "[4,5,6]]", and dim ends at -1.
                // The result is "#(2,3)[[1,2,3],[4,5,6]]".
                while (dim >= 0 && dimensions[dim] > 0)
                {
                    // An outer level opens its bracket only while its counter is still at full
                    // length. Stepping inward uses up one slot of the outer counter.
                    for (; dim < array.Rank - 1; dimensions[dim]--, dim++)
                    {
                        if (dimensions[dim] == array.GetLength(dim))
                        {
                            output.Append('[');
                        }
                    }

                    output.Append('[');

                    // Elements of the innermost row are written with commas between them but not
                    // after the last one.
                    while (dimensions[dim] > 0)
                    {
                        // Each element is written through the one-argument ToEncodedText, so it
                        // never carries a type suffix.
                        output.Append(ToEncodedText(enmr.Current));
                        enmr.MoveNext();
                        dimensions[dim]--;
                        if (dimensions[dim] > 0)
                        {
                            output.Append(',');
                        }
                    }

                    output.Append(']');
                    // The finished level is reset so it can be counted again for the next row of
                    // its parent.
                    dimensions[dim] = array.GetLength(dim);
                    dim--;

                    // Every enclosing level whose counter reached zero is closed too, and its
                    // counter is reset. For a rank-1 array this leaves dim at -1, which ends the
                    // outer loop.
                    for (; dim >= 0 && dimensions[dim] == 0; dim--)
                    {
                        output.Append(']');
                        dimensions[dim] = array.GetLength(dim);
                    }

                    // A comma is written only when a sibling follows at the level that is still
                    // open.
                    if (dim >= 0)
                    {
                        if (dimensions[dim] > 0)
                        {
                            output.Append(',');
                        }
                    }
                }
            }
            catch (System.InvalidOperationException e)
            {
                // An enumerator InvalidOperationException is rethrown with a message about the
                // count, and the original is kept as the inner exception.
                throw new InvalidOperationException("The array count didn't match the dimensions of the array.", e);
            }

            return output.ToString();
        }

        private static string ConditionallyAppendType(string data, string typeName, bool append)
        {
            if (append)
            {
                // For example "5" with typeName "Int32" becomes "5 : Int32".
                return data + " : " + typeName;
            }

            return data;
        }
    }
}
