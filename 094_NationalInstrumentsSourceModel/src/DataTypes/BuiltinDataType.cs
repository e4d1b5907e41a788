/*
 * Wraps System.Type objects as IDataType values, forwarding most reflection queries to the wrapped
 * Type and wrapping each Type or member it returns in the matching Builtin wrapper. A static cache
 * keyed by Type hands out one wrapper per Type. The static constructor seeds that cache with the
 * public fields for the primitive, string, object, complex and one- and two-dimensional array
 * types, so reference checks against those fields hold for wrappers obtained through FromType.
 * TryParse reads type names and bracketed arrays from text back into these wrappers, and ToString
 * writes type names. Each wrapper also acts as a read-only qualified scope. Its name is computed
 * once at construction from a library or cluster attribute, from the type's nesting, or from its
 * dotted full name, and its children come from the type's nested types and members.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Design;
using System.Linq;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Implementation of IRuntimeDataType that is backed by a System.Type.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Builtin", Justification = "TODO")]
    public class BuiltinDataType :
        IDataType,
        IMemberInfo,
        IQualifiedScope,
        IQualifiedObject
    {
        #region Instance fields
        /// <summary>
        /// The wrapped runtime type. Every forwarding property and method reads it, and
        /// CompiledType hands it back unchanged.
        /// </summary>
        private Type _type;
        /// <summary>
        /// Cached result of looking up LibraryAttribute on _type, possibly null. It is meaningful
        /// only once _isLibraryKnown is true.
        /// </summary>
        private LibraryAttribute _libraryAttribute;
        /// <summary>
        /// Separates "not looked up yet" from "looked up and absent", since a null
        /// _libraryAttribute is a valid cached answer.
        /// </summary>
        private bool _isLibraryKnown = false;
        /// <summary>
        /// Cached ClusterAttribute lookup result, null when the type has none. It is valid only
        /// after _isClusterKnown is set.
        /// </summary>
        private ClusterAttribute _clusterAttribute;
        /// <summary>
        /// Plays the same role as _isLibraryKnown, for the cluster attribute cache.
        /// </summary>
        private bool _isClusterKnown = false;
        /// <summary>
        /// Computed once by the constructor through GetQualifiedName. Name returns it and its
        /// setter refuses changes, so it stays fixed for the life of the instance.
        /// </summary>
        private QualifiedName _name;
        #endregion


        #region Static Fields

        /// <summary>
        /// Cache from Type to its single wrapper, shared by every caller of FromType. The static
        /// constructor seeds it with the public fields, and FromType adds any other type on its
        /// first request. Entries are never removed here, so a Type keeps the same wrapper for as
        /// long as the process runs.
        /// </summary>
        private static Dictionary<Type, IDataType> _typeMapping;

        #region Types

        /// <summary>
        /// IRuntimeDataType for void type.
        /// </summary>
        public static readonly IDataType Void;

        /// <summary>
        /// IRuntimeDataType for boolean type.
        /// </summary>
        public static readonly IDataType Boolean;

        /// <summary>
        /// IRuntimeDataType for byte type.
        /// </summary>
        public static readonly IDataType Byte;

        /// <summary>
        /// IRuntimeDataType for sbyte type.
        /// </summary>
        public static readonly IDataType SByte;

        /// <summary>
        /// IRuntimeDataType for short type.
        /// </summary>
        public static readonly IDataType Int16;

        /// <summary>
        /// IRuntimeDataType for ushort type.
        /// </summary>
        public static readonly IDataType UInt16;

        /// <summary>
        /// IRuntimeDataType for int type.
        /// </summary>
        public static readonly IDataType Int32;

        /// <summary>
        /// IRuntimeDataType for uint type.
        /// </summary>
        public static readonly IDataType UInt32;

        /// <summary>
        /// IRuntimeDataType for long type.
        /// </summary>
        public static readonly IDataType Int64;

        /// <summary>
        /// IRuntimeDataType for ulong type.
        /// </summary>
        public static readonly IDataType UInt64;

        /// <summary>
        /// IRuntimeDataType for float type.
        /// </summary>
        public static readonly IDataType Single;

        /// <summary>
        /// IRuntimeDataType for double type.
        /// </summary>
        public static readonly IDataType Double;

        /// <summary>
        /// IRuntimeDataType for string type.
        /// </summary>
        public static readonly IDataType String;

        /// <summary>
        /// IRuntimeDataType for object type.
        /// </summary>
        public static readonly IDataType Object;

        /// <summary>
        /// IRuntimeDataType for ComplexSingle type.
        /// </summary>
        public static readonly IDataType ComplexSingle;

        /// <summary>
        /// IRuntimeDataType for ComplexDouble type.
        /// </summary>
        public static readonly IDataType ComplexDouble;

        #endregion
        #region Arrays

        /// <summary>
        /// IRuntimeDataType for one-dimensional boolean array type.
        /// </summary>
        public static readonly IDataType BooleanArray1D;

        /// <summary>
        /// IRuntimeDataType for one-dimensional byte array type.
        /// </summary>
        public static readonly IDataType ByteArray1D;

        /// <summary>
        /// IRuntimeDataType for one-dimensional sbyte array type.
        /// </summary>
        public static readonly IDataType SByteArray1D;

        /// <summary>
        /// IRuntimeDataType for one-dimensional short array type.
        /// </summary>
        public static readonly IDataType Int16Array1D;

        /// <summary>
        /// IRuntimeDataType for one-dimensional ushort array type.
        /// </summary>
        public static readonly IDataType UInt16Array1D;

        /// <summary>
        /// IRuntimeDataType for one-dimensional int array type.
        /// </summary>
        public static readonly IDataType Int32Array1D;

        /// <summary>
        /// IRuntimeDataType for one-dimensional uint array type.
        /// </summary>
        public static readonly IDataType UInt32Array1D;

        /// <summary>
        /// IRuntimeDataType for one-dimensional long array type.
        /// </summary>
        public static readonly IDataType Int64Array1D;

        /// <summary>
        /// IRuntimeDataType for one-dimensional ulong array type.
        /// </summary>
        public static readonly IDataType UInt64Array1D;

        /// <summary>
        /// IRuntimeDataType for one-dimensional float array type.
        /// </summary>
        public static readonly IDataType SingleArray1D;

        /// <summary>
        /// IRuntimeDataType for one-dimensional double array type.
        /// </summary>
        public static readonly IDataType DoubleArray1D;

        /// <summary>
        /// IRuntimeDataType for one-dimensional string array type.
        /// </summary>
        public static readonly IDataType StringArray1D;

        #endregion
        #region Matrix arrays

        /// <summary>
        /// IRuntimeDataType for two-dimensional boolean array type.
        /// </summary>
        public static readonly IDataType BooleanArray2D;

        /// <summary>
        /// IRuntimeDataType for two-dimensional byte array type.
        /// </summary>
        public static readonly IDataType ByteArray2D;

        /// <summary>
        /// IRuntimeDataType for two-dimensional sbyte array type.
        /// </summary>
        public static readonly IDataType SByteArray2D;

        /// <summary>
        /// IRuntimeDataType for two-dimensional short array type.
        /// </summary>
        public static readonly IDataType Int16Array2D;

        /// <summary>
        /// IRuntimeDataType for two-dimensional ushort array type.
        /// </summary>
        public static readonly IDataType UInt16Array2D;

        /// <summary>
        /// IRuntimeDataType for two-dimensional int array type.
        /// </summary>
        public static readonly IDataType Int32Array2D;

        /// <summary>
        /// IRuntimeDataType for two-dimensional uint array type.
        /// </summary>
        public static readonly IDataType UInt32Array2D;

        /// <summary>
        /// IRuntimeDataType for two-dimensional long array type.
        /// </summary>
        public static readonly IDataType Int64Array2D;

        /// <summary>
        /// IRuntimeDataType for two-dimensional ulong array type.
        /// </summary>
        public static readonly IDataType UInt64Array2D;

        /// <summary>
        /// IRuntimeDataType for two-dimensional float array type.
        /// </summary>
        public static readonly IDataType SingleArray2D;

        /// <summary>
        /// IRuntimeDataType for two-dimensional double array type.
        /// </summary>
        public static readonly IDataType DoubleArray2D;

        /// <summary>
        /// IRuntimeDataType for two-dimensional string array type.
        /// </summary>
        public static readonly IDataType StringArray2D;


        #endregion
        #endregion
        #region Constructors
        /// <summary>
        /// Public builtin data type static constructor used to prepopulate
        /// BuiltinDataType objects representing .NET framework System.Type
        /// constants.  <seealso cref="System.Type"/>
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
        Justification = "TODO")]
        static BuiltinDataType()
        {
            // These wrappers are built before _typeMapping exists. Their constructors reach
            // FromType only through ReflectedType and DeclaringType, and FromType returns at once
            // for a null Type. This order therefore works only while none of these types is nested
            // inside another type.
            Void = new BuiltinDataType(typeof(void));

            Boolean = new BuiltinDataType(typeof(Boolean));
            Byte = new BuiltinDataType(typeof(Byte));
            SByte = new BuiltinDataType(typeof(SByte));
            Int16 = new BuiltinDataType(typeof(Int16));
            UInt16 = new BuiltinDataType(typeof(UInt16));
            Int32 = new BuiltinDataType(typeof(Int32));
            UInt32 = new BuiltinDataType(typeof(UInt32));
            Int64 = new BuiltinDataType(typeof(Int64));
            UInt64 = new BuiltinDataType(typeof(UInt64));
            Single = new BuiltinDataType(typeof(Single));
            Double = new BuiltinDataType(typeof(Double));
            String = new BuiltinDataType(typeof(String));
            Object = new BuiltinDataType(typeof(object));
            ComplexSingle = new BuiltinDataType(typeof(ComplexSingle));
            ComplexDouble = new BuiltinDataType(typeof(ComplexDouble));

            // One-dimensional vector types (T[]), which .NET treats as distinct from a rank-1
            // array made with MakeArrayType(1).
            BooleanArray1D = new BuiltinDataType(typeof(Boolean[]));
            ByteArray1D = new BuiltinDataType(typeof(Byte[]));
            SByteArray1D = new BuiltinDataType(typeof(SByte[]));
            Int16Array1D = new BuiltinDataType(typeof(Int16[]));
            UInt16Array1D = new BuiltinDataType(typeof(UInt16[]));
            Int32Array1D = new BuiltinDataType(typeof(Int32[]));
            UInt32Array1D = new BuiltinDataType(typeof(UInt32[]));
            Int64Array1D = new BuiltinDataType(typeof(Int64[]));
            UInt64Array1D = new BuiltinDataType(typeof(UInt64[]));
            SingleArray1D = new BuiltinDataType(typeof(Single[]));
            DoubleArray1D = new BuiltinDataType(typeof(Double[]));
            StringArray1D = new BuiltinDataType(typeof(String[]));

            // Two-dimensional rectangular array types such as Int32[,], not jagged arrays of
            // arrays.
            BooleanArray2D = new BuiltinDataType(typeof(Boolean[,]));
            ByteArray2D = new BuiltinDataType(typeof(Byte[,]));
            SByteArray2D = new BuiltinDataType(typeof(SByte[,]));
            Int16Array2D = new BuiltinDataType(typeof(Int16[,]));
            UInt16Array2D = new BuiltinDataType(typeof(UInt16[,]));
            Int32Array2D = new BuiltinDataType(typeof(Int32[,]));
            UInt32Array2D = new BuiltinDataType(typeof(UInt32[,]));
            Int64Array2D = new BuiltinDataType(typeof(Int64[,]));
            UInt64Array2D = new BuiltinDataType(typeof(UInt64[,]));
            SingleArray2D = new BuiltinDataType(typeof(Single[,]));
            DoubleArray2D = new BuiltinDataType(typeof(Double[,]));
            StringArray2D = new BuiltinDataType(typeof(String[,]));


            // Each entry below maps a Type to the same instance stored in the matching public
            // field. FromType therefore hands back those objects instead of creating duplicates,
            // and reference checks such as this == Void in CreateDefaultValue and ToString succeed
            // for wrappers obtained through FromType.
            _typeMapping = new Dictionary<Type, IDataType>();

            // The keys use C# keywords, which name the same Type objects as the System names used
            // above; for example typeof(int) == typeof(Int32).
            _typeMapping[typeof(void)] = Void;
            _typeMapping[typeof(bool)] = Boolean;
            _typeMapping[typeof(byte)] = Byte;
            _typeMapping[typeof(sbyte)] = SByte;
            _typeMapping[typeof(short)] = Int16;
            _typeMapping[typeof(ushort)] = UInt16;
            _typeMapping[typeof(int)] = Int32;
            _typeMapping[typeof(uint)] = UInt32;
            _typeMapping[typeof(long)] = Int64;
            _typeMapping[typeof(ulong)] = UInt64;
            _typeMapping[typeof(float)] = Single;
            _typeMapping[typeof(double)] = Double;
            _typeMapping[typeof(string)] = String;
            _typeMapping[typeof(object)] = Object;
            _typeMapping[typeof(ComplexSingle)] = ComplexSingle;
            _typeMapping[typeof(ComplexDouble)] = ComplexDouble;

            _typeMapping[typeof(bool[])] = BooleanArray1D;
            _typeMapping[typeof(byte[])] = ByteArray1D;
            _typeMapping[typeof(sbyte[])] = SByteArray1D;
            _typeMapping[typeof(short[])] = Int16Array1D;
            _typeMapping[typeof(ushort[])] = UInt16Array1D;
            _typeMapping[typeof(int[])] = Int32Array1D;
            _typeMapping[typeof(uint[])] = UInt32Array1D;
            _typeMapping[typeof(long[])] = Int64Array1D;
            _typeMapping[typeof(ulong[])] = UInt64Array1D;
            _typeMapping[typeof(float[])] = SingleArray1D;
            _typeMapping[typeof(double[])] = DoubleArray1D;
            _typeMapping[typeof(string[])] = StringArray1D;

            _typeMapping[typeof(bool[,])] = BooleanArray2D;
            _typeMapping[typeof(byte[,])] = ByteArray2D;
            _typeMapping[typeof(sbyte[,])] = SByteArray2D;
            _typeMapping[typeof(short[,])] = Int16Array2D;
            _typeMapping[typeof(ushort[,])] = UInt16Array2D;
            _typeMapping[typeof(int[,])] = Int32Array2D;
            _typeMapping[typeof(uint[,])] = UInt32Array2D;
            _typeMapping[typeof(long[,])] = Int64Array2D;
            _typeMapping[typeof(ulong[,])] = UInt64Array2D;
            _typeMapping[typeof(float[,])] = SingleArray2D;
            _typeMapping[typeof(double[,])] = DoubleArray2D;
            _typeMapping[typeof(string[,])] = StringArray2D;
        }

        /// <summary>
        /// On-demand wrapping of a MemberInfo in the correct BuiltinXXXInfo object.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public static IMemberInfo WrapMember(MemberInfo memberInfo)
        {
            // Dispatches on the runtime reflection class and delegates to the matching wrapper
            // factory. A Type goes through FromType, so a nested type comes back as its cached
            // BuiltinDataType. ConstructorInfo and MethodInfo are sibling subclasses of
            // MethodBase, so testing constructors first does not hide methods.
            if (memberInfo is ConstructorInfo)
            {
                return BuiltinConstructorInfo.FromConstructorInfo((ConstructorInfo)memberInfo);
            }
            else if (memberInfo is PropertyInfo)
            {
                return BuiltinPropertyInfo.FromPropertyInfo((PropertyInfo)memberInfo);
            }
            else if (memberInfo is Type)
            {
                return FromType((Type)memberInfo);
            }
            else if (memberInfo is EventInfo)
            {
                return BuiltinEventInfo.FromEventInfo((EventInfo)memberInfo);
            }
            else if (memberInfo is MethodInfo)
            {
                return BuiltinMethodInfo.FromMethodInfo((MethodInfo)memberInfo);
            }
            else if (memberInfo is FieldInfo)
            {
                return BuiltinFieldInfo.FromFieldInfo((FieldInfo)memberInfo);
            }

            // Reached for a null memberInfo, since every is test fails on null, and for any
            // MemberInfo subclass not listed above.
            throw new InvalidOperationException("unknown member type");
        }


        /// <summary>
        /// On-demand wrapping of a set of MemberInfo objects in the correct BuiltinXXXInfo object.
        /// </summary>
        /// <param name="memberInfo">array of MemberInfo objects</param>
        /// <returns>array of correctly typed objects</returns>
        public static IMemberInfo[] WrapMembers(MemberInfo[] memberInfo)
        {
            // The output keeps the input's order and length, one wrapper per element. A null array
            // throws on Length, and a null element throws through WrapMember.
            IMemberInfo[] memberInfos = new IMemberInfo[memberInfo.Length];
            for (int miIndex = 0; miIndex < memberInfo.Length; miIndex++)
            {
                memberInfos[miIndex] = WrapMember(memberInfo[miIndex]);
            }
            return memberInfos;
        }

        /// <summary>
        /// Convert an array of IRuntimeDataTypes to an array of Types.
        /// </summary>
        /// <param name="dataTypes">array of IRuntimeDataTypes</param>
        /// <returns>array of Types</returns>
        public static Type[] ToTypes(IDataType[] dataTypes)
        {
            // A null array in gives null out.
            if (dataTypes != null)
            {
                // Every element is checked before any output array is built, so a bad element
                // throws without leaving a partly filled result. A null element also fails the is
                // test. For example, { Int32, null } throws ArgumentException on the second
                // element.
                for (int typeIndex = 0; typeIndex < dataTypes.Length; typeIndex++)
                {
                    // We can only deal with other builtin data types.
                    if (!(dataTypes[typeIndex] is BuiltinDataType))
                    {
                        throw new ArgumentException("Must all be implementations of RuntimeDataType", "dataTypes");
                    }
                }

                Type[] types = new Type[dataTypes.Length];
                for (int typeIndex = 0; typeIndex < dataTypes.Length; typeIndex++)
                {
                    // CompiledType of a BuiltinDataType is the wrapped Type itself.
                    types[typeIndex] = dataTypes[typeIndex].CompiledType;
                }
                return types;
            }
            return null;
        }

        /// <summary>
        /// Convert an IRuntimeDataType to a System.Type.
        /// </summary>
        /// <param name="dataType">the IRuntimeDataType to convert</param>
        /// <returns>the Type</returns>
        public static Type ToType(IDataType dataType)
        {
            // Null passes through as null. Unlike ToTypes, this accepts any IDataType
            // implementation and requires only IsCompiled, a test that a BuiltinDataType always
            // passes.
            if (dataType == null)
            {
                return null;
            }
            if (!dataType.IsCompiled)
            {
                throw new ArgumentException("cannot convert data type to type", "dataType");
            }
            return dataType.CompiledType;
        }

        /// <summary>
        /// Convert an array of System.Types into an array of IRuntimeDataTypes.
        /// </summary>
        /// <param name="types">local array of System.Type objects</param>
        /// <returns>array of IRuntimeDataType objects</returns>
        public static IDataType[] FromTypes(Type[] types)
        {
            // types must not be null. Each element goes through FromType, so null elements become
            // null entries and known types reuse their cached wrappers.
            IDataType[] dataTypes = new IDataType[types.Length];
            for (int i = 0; i < types.Length; ++i)
            {
                dataTypes[i] = BuiltinDataType.FromType(types[i]);
            }
            return dataTypes;
        }

        /// <summary>
        /// Returns the single cached wrapper for type, creating and caching a new BuiltinDataType
        /// on the first request. Because of the cache, calling it with typeof(int[,]) yields the
        /// same object as Int32Array2D. A null type gives null, which lets the navigation
        /// properties forward an absent base, declaring or reflected type directly.
        /// </summary>
        public static IDataType FromType(Type type)
        {
            if (type == null)
            {
                return null;
            }

            IDataType dataType;
            if (_typeMapping.TryGetValue(type, out dataType))
            {
                return dataType;
            }

            // The constructor runs before the entry is stored. Through GetQualifiedName it may
            // call FromType for the declaring or reflected type, which adds the enclosing types to
            // the cache first.
            dataType = new BuiltinDataType(type);
            _typeMapping[type] = dataType;
            return dataType;            
        }

        /// <summary>
        /// Deserialize a string into an IRuntimeDataType.
        /// </summary>
        /// <param name="text">the string to parse</param>
        /// <param name="dataType">the output run-time data type</param>
        public static bool TryParse(string text, out IDataType dataType)
        {
            // Deserialize the string representation.
            // Use a StringReader to take advantage of the overload with the delegation model
            // for parsing the text.
            if (text == null)
            {
                // A null string is reported as a failure rather than thrown.
                dataType = null;
                return false;
            }
            else
            {
                // The reader is disposed when parsing returns or throws. Any exception from the
                // TextReader overload passes through unchanged.
                using (StringReader reader = new StringReader(text))
                {
                    return TryParse(reader, out dataType);
                }
            }
        }

        /// <summary>
        /// Reads one data type from the reader, either a primitive name such as Int32 or an array
        /// written as [rank, element], whose element can itself be an array. It returns false for a
        /// null reader, unknown names, clusters and tuples, but throws ArgumentException when the
        /// array syntax is malformed. The reader is left just past the consumed text, and any
        /// delimiter that ended a type name stays unread; this is what lets the array branch read
        /// its closing bracket after the recursive call.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public static bool TryParse(TextReader reader, out IDataType dataType)
        {
            // dataType stays null on every false return and every exception path.
            dataType = null;
            if (reader == null)
            {
                return false;
            }

            // Allow leading whitespace so consume it before deciding what kind of object it is.
            int c = reader.Peek();
            // Peek returns -1 at the end of input, and (char)-1 is not whitespace. Empty input
            // therefore falls through to the name branch with an empty name and returns false.
            if (Char.IsWhiteSpace((char)c))
            {
                reader.Read();
                c = reader.Peek();
            }

            // Parse an array.
            if (c == '[')
            {
                // Consumes the '[' that Peek only looked at, then reads the first character of the
                // rank.
                reader.Read();
                int rank = 1;
                StringBuilder builder = new StringBuilder();
                c = reader.Read();
                c = EatWhiteSpace(reader, c);
                // Collects the decimal digits of the rank. c ends up holding the first non-digit,
                // which has already been consumed from the reader.
                while (Char.IsDigit((char)c))
                {
                    builder.Append((char)c);
                    c = reader.Read();
                }
                if (builder.Length == 0)
                {
                    // Text such as "[, Int32]" has no digits and lands here.
                    throw new ArgumentException("Invalid array rank", "reader");
                }
                else
                {
                    // A digit string too large for int, such as 99999999999, fails int.TryParse
                    // and is reported the same way as a missing rank.
                    if (!int.TryParse(builder.ToString(), out rank))
                    {
                        throw new ArgumentException("Invalid array rank", "reader");
                    }
                }
                c = EatWhiteSpace(reader, c);
                // The comma has already been read into c, so the reader now sits at the element
                // type text.
                if (c != ',')
                {
                    throw new ArgumentException("Invalid array", "reader");
                }
                c = EatWhiteSpace(reader, c);

                IDataType elementDataType;
                // Recursive call for the element. Its single leading-whitespace step and the Trim
                // on the name absorb spaces after the comma, and its name loop stops on the peeked
                // ']' without reading it.
                bool parseResult = TryParse(reader, out elementDataType);

                // Consumes the closing bracket left by the element parse. The check runs even when
                // the element failed, so broken bracket syntax still throws.
                c = reader.Read();
                if (c != ']')
                {
                    throw new ArgumentException("Invalid array", "reader");
                }

                if (parseResult)
                {
                    // Rank 1 uses the vector form, so "[1, Int32]" gives Int32[] and returns the
                    // cached Int32Array1D. For example, "[2, Double]" reads rank 2 and element
                    // Double and returns DoubleArray2D, while "[1, [2, Double]]" nests to a
                    // one-dimensional array of Double[,].
                    if (rank == 1)
                    {
                        dataType = elementDataType.MakeArrayDataType();
                        return true;
                    }
                    else
                    {
                        dataType = elementDataType.MakeArrayDataType(rank);
                        return true;
                    }
                }
                // An element text that names no known type ends here with false, after the
                // brackets have been checked.
                return false;
            }
            else if (c == '{')
            {
                // Clusters are not parsed.
                return false;
            }
            else if (c == '(')
            {
                // Tuples are not parsed.
                return false;
            }

            // Parse a type name.
            StringBuilder textBuilder = new StringBuilder();
            // Accumulates the type name up to the first delimiter or the end of input. The
            // delimiter is only peeked, so the caller can still read it.
            while (c != '{' && c != '}' &&
                c != '(' && c != ')' &&
                c != '[' && c != ']' &&
                c != ',' && c != -1)
            {
                c = reader.Read();
                // A backslash makes the next character literal, so a name can contain delimiter
                // characters. The backslash itself is dropped.
                if (c == '\\')
                {
                    // Escape
                    c = reader.Read();
                }
                textBuilder.Append((char)c);
                c = reader.Peek();
            }
            // Trim removes spaces around the name, so " Int32 " in front of a ']' still matches.
            string typeName = textBuilder.ToString().Trim();

            // Only these 14 exact, case-sensitive names are recognized. Any other name, including
            // Char, Decimal, ComplexSingle and ComplexDouble, returns false. Apart from Object,
            // each name is the string ToString produces for that type, so those values read back
            // to the same cached wrapper.
            switch (typeName)
            {
                case "Void":
                    dataType = Void;
                    return true;
                case "Byte":
                    dataType = Byte;
                    return true;
                case "Boolean":
                    dataType = Boolean;
                    return true;
                case "SByte":
                    dataType = SByte;
                    return true;
                case "Int16":
                    dataType = Int16;
                    return true;
                case "UInt16":
                    dataType = UInt16;
                    return true;
                case "Int32":
                    dataType = Int32;
                    return true;
                case "UInt32":
                    dataType = UInt32;
                    return true;
                case "Int64":
                    dataType = Int64;
                    return true;
                case "UInt64":
                    dataType = UInt64;
                    return true;
                case "Single":
                    dataType = Single;
                    return true;
                case "Double":
                    dataType = Double;
                    return true;
                case "String":
                    dataType = String;
                    return true;
                case "Object":
                    dataType = Object;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Helper method to eat up white space from a TextReader.
        /// </summary>
        /// <param name="reader">TextReader to read from</param>
        /// <param name="c">The last character that was read</param>
        /// <returns>The first character after the whitespace</returns>
        private static int EatWhiteSpace(TextReader reader, int c)
        {
            // c is a character already taken from the reader. The loop keeps reading until it gets
            // a non-whitespace character or the end of input (-1, which as a char is not
            // whitespace) and returns that character already consumed. When c is not whitespace it
            // is returned and nothing more is read.
            while (Char.IsWhiteSpace((char)c))
            {
                c = reader.Read();
            }
            return c;
        }
        #endregion


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type">Type that this RuntimeDataType will represent.</param>
        protected BuiltinDataType(Type type)
        {
            // _type must be set first because GetQualifiedName reads attributes and reflection
            // data from it. Building the name here also fills the attribute caches and may create
            // wrappers for enclosing types through FromType.
            _type = type;
            _name = GetQualifiedName();
        }

        #endregion


        #region Properties

        /// <summary>
        /// <see cref="IDataType.AssemblyFullName"/>
        /// </summary>
        public string AssemblyFullName
        {
            get
            {
                return _type.Assembly.FullName;
            }
        }

        /// <summary>
        /// <see cref="IDataType.Attributes"/>
        /// </summary>
        public TypeAttributes Attributes
        {
            get
            {
                return _type.Attributes;
            }
        }

        /// <summary>
        /// <see cref="IDataType.BaseType"/>
        /// </summary>
        public IDataType BaseType
        {
            get
            {
                // For object and for interfaces the base Type is null, and FromType passes that
                // through as null.
                return BuiltinDataType.FromType(_type.BaseType);
            }
        }

        /// <summary>
        /// <see cref="IDataType.DeclaringType"/>
        /// </summary>
        public IDataType DeclaringType
        {
            get
            {
                // Null for types that are not nested inside another type.
                return FromType(_type.DeclaringType);
            }
        }

        /// <summary>
        /// <see cref="IDataType.FullName"/>
        /// </summary>
        public string FullName
        {
            get
            {
                return _type.FullName;
            }
        }

        /// <summary>
        /// <see cref="IDataType.GenericParameterAttributes"/>
        /// </summary>
        public GenericParameterAttributes GenericParameterAttributes
        {
            get
            {
                // Reflection throws InvalidOperationException when the wrapped type is not a
                // generic parameter, and this property lets that through.
                return _type.GenericParameterAttributes;
            }
        }

        /// <summary>
        /// <see cref="IDataType.GenericParameterPosition"/>
        /// </summary>
        public int GenericParameterPosition
        {
            get
            {
                // Like GenericParameterAttributes, this throws for types that are not generic
                // parameters.
                return _type.GenericParameterPosition;
            }
        }

        /// <summary>
        /// <see cref="IDataType.GUID"/>
        /// </summary>
        public Guid GUID
        {
            get
            {
                return _type.GUID;
            }
        }

        /// <summary>
        /// <see cref="IDataType.HasElementType"/>
        /// </summary>
        public bool HasElementType
        {
            get
            {
                return _type.HasElementType;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsAbstract"/>
        /// </summary>
        public bool IsAbstract
        {
            get
            {
                return _type.IsAbstract;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsAnsiClass"/>
        /// </summary>
        public bool IsAnsiClass
        {
            get
            {
                return _type.IsAnsiClass;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsArray"/>
        /// </summary>
        public bool IsArray
        {
            get
            {
                return _type.IsArray;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsAutoClass"/>
        /// </summary>
        public bool IsAutoClass
        {
            get
            {
                return _type.IsAutoClass;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsAutoLayout"/>
        /// </summary>
        public bool IsAutoLayout
        {
            get
            {
                return _type.IsAutoLayout;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsByRef"/>
        /// </summary>
        public bool IsByRef
        {
            get
            {
                return _type.IsByRef;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsClass"/>
        /// </summary>
        public bool IsClass
        {
            get
            {
                return _type.IsClass;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsCluster"/>
        /// </summary>
        public bool IsCluster
        {
            get
            {
                // A type counts as a cluster when it or a base class carries ClusterAttribute. The
                // lookup runs once and is then served from the cache.
                return ClusterAttribute != null;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsCOMObject"/>
        /// </summary>
        public bool IsCOMObject
        {
            get
            {
                return _type.IsCOMObject;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsCompiled"/>
        /// </summary>
        public bool IsCompiled
        {
            get
            {
                // Always true for this class, which is what lets ToType accept any
                // BuiltinDataType.
                return true;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsContextful"/>
        /// </summary>
        public bool IsContextful
        {
            get
            {
                // A fixed answer, not read from _type. IsContextful, IsExplicitLayout,
                // IsLayoutSequential, IsMarshalByRef, IsSerializable and IsTypeDefinition all
                // return false whatever type is wrapped.
                return false;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsEnum"/>
        /// </summary>
        public bool IsEnum
        {
            get
            {
                return _type.IsEnum;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsExplicitLayout"/>
        /// </summary>
        public bool IsExplicitLayout
        {
            get
            {
                // Fixed false regardless of the wrapped type's layout.
                return false;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsGenericParameter"/>
        /// </summary>
        public bool IsGenericParameter
        {
            get
            {
                return _type.IsGenericParameter;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsGenericType"/>
        /// </summary>
        public bool IsGenericType
        {
            get
            {
                return _type.IsGenericType;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsGenericTypeDefinition"/>
        /// </summary>
        public bool IsGenericTypeDefinition
        {
            get
            {
                return _type.IsGenericTypeDefinition;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsImport"/>
        /// </summary>
        public bool IsImport
        {
            get
            {
                return _type.IsImport;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsInterface"/>
        /// </summary>
        public bool IsInterface
        {
            get
            {
                return _type.IsInterface;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsLayoutSequential"/>
        /// </summary>
        public bool IsLayoutSequential
        {
            get
            {
                // Fixed false regardless of the wrapped type's layout.
                return false;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsLibrary"/>
        /// </summary>
        public bool IsLibrary
        {
            get
            {
                // A type counts as a library when it or a base class carries LibraryAttribute,
                // looked up once and cached.
                return LibraryAttribute != null;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsMarshalByRef"/>
        /// </summary>
        public bool IsMarshalByRef
        {
            get
            {
                // Fixed false regardless of the wrapped type's base classes.
                return false;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsNestedAssembly"/>
        /// </summary>
        public bool IsNestedAssembly
        {
            get
            {
                return _type.IsNestedAssembly;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsNestedFamANDAssem"/>
        /// </summary>
        public bool IsNestedFamANDAssem
        {
            get
            {
                return _type.IsNestedFamANDAssem;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsNestedFamily"/>
        /// </summary>
        public bool IsNestedFamily
        {
            get
            {
                return _type.IsNestedFamily;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsNestedFamORAssem"/>
        /// </summary>
        public bool IsNestedFamORAssem
        {
            get
            {
                return _type.IsNestedFamORAssem;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsNestedPrivate"/>
        /// </summary>
        public bool IsNestedPrivate
        {
            get
            {
                return _type.IsNestedPrivate;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsNestedPublic"/>
        /// </summary>
        public bool IsNestedPublic
        {
            get
            {
                return _type.IsNestedPublic;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsNotPublic"/>
        /// </summary>
        public bool IsNotPublic
        {
            get
            {
                return _type.IsNotPublic;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsPointer"/>
        /// </summary>
        public bool IsPointer
        {
            get
            {
                return _type.IsPointer;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsPrimitive"/>
        /// </summary>
        public bool IsPrimitive
        {
            get
            {
                return _type.IsPrimitive;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsPublic"/>
        /// </summary>
        public bool IsPublic
        {
            get
            {
                return _type.IsPublic;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsSealed"/>
        /// </summary>
        public bool IsSealed
        {
            get
            {
                return _type.IsSealed;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsSerializable"/>
        /// </summary>
        public bool IsSerializable
        {
            get
            {
                // Fixed false regardless of the wrapped type's attributes.
                return false;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsSpecialName"/>
        /// </summary>
        public bool IsSpecialName
        {
            get
            {
                return _type.IsSpecialName;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsTypeDefinition"/>
        /// </summary>
        public bool IsTypeDefinition
        {
            get
            {
                // Fixed false for every wrapped type.
                return false;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsUnicodeClass"/>
        /// </summary>
        public bool IsUnicodeClass
        {
            get
            {
                return _type.IsUnicodeClass;
            }
        }

        /// <summary>
        /// <see cref="IDataType.IsValueType"/>
        /// </summary>
        public bool IsValueType
        {
            get
            {
                return _type.IsValueType;
            }
        }

        /// <summary>
        /// <see cref="IDataType.CompiledType"/>
        /// </summary>
        public Type CompiledType
        {
            get
            {
                // Returns the wrapped Type itself, the value that ToTypes and ToType rely on.
                return _type;
            }
        }
        
        /// <summary>
        /// <see cref="IDataType.MemberType"/>
        /// </summary>
        public MemberTypes MemberType
        {
            get
            {
                // Reflection reports TypeInfo for a top-level type and NestedType for a nested
                // one.
                return ((MemberInfo)_type).MemberType;
            }
        }

        /// <summary>
        /// <see cref="IDataType.MemberName"/>
        /// </summary>
        public string MemberName
        {
            get
            {
                // The cluster attribute is checked before the library attribute here. Either name
                // comes from the attribute's Name string parsed as a QualifiedName.
                if (IsCluster)
                {
                    return ClusterName.ToString();
                }
                else if (IsLibrary)
                {
                    return LibraryName.ToString();
                }
                // Plain types use the reflection Name without a namespace, for example "Int32", or
                // "Int32[]" for a one-dimensional array.
                return ((MemberInfo)_type).Name;
            }
        }

        /// <summary>
        /// <see cref="IDataType.Namespace"/>
        /// </summary>
        public string Namespace
        {
            get
            {
                return _type.Namespace;
            }
        }

        /// <summary>
        /// <see cref="IDataType.ReflectedType"/>
        /// </summary>
        public IDataType ReflectedType
        {
            get
            {
                // For a Type, the reflected type is the enclosing type of a nested type and null
                // otherwise. ParentScope and GetQualifiedName depend on this.
                return FromType(((MemberInfo)_type).ReflectedType);
            }
        }

        /// <summary>
        /// <see cref="IDataType.TypeCode"/>
        /// </summary>
        public System.TypeCode TypeCode
        {
            get
            {
                // Enums report the code of their underlying integer type, and a null type gives
                // Empty. Types that are not primitive, string, decimal, DateTime or DBNull,
                // including arrays, report Object.
                return System.Type.GetTypeCode(_type);
            }
        }

        /// <summary>
        /// <see cref="IDataType.TypeDefinitionDataType"/>
        /// </summary>
        public IDataType TypeDefinitionDataType
        {
            get
            {
                // Always null for this class.
                return null;
            }
        }

        /// <summary>
        /// <see cref="IDataType.TypeInitializer"/>
        /// </summary>
        public IConstructorInfo TypeInitializer
        {
            get
            {
                // Always null, even when the wrapped type has a static constructor.
                return null;
            }
        }

        #endregion


        #region Methods


        /// <summary>
        /// <see cref="Type.Equals(object, object)"/>
        /// </summary>
        /// <param name="o">An object</param>
        /// <returns>Whether the object equals this data type</returns>
        public bool Equals(IDataType o)
        {
            // Compares the wrapped Types, so a different IDataType with the same CompiledType
            // counts as equal. o must not be null. This overload does not override object.Equals,
            // and == stays a reference comparison.
            return _type.Equals(o.CompiledType);
        }

        /// <summary>
        /// <see cref="Type.GetArrayRank()"/>
        /// </summary>
        /// <returns>The rank of this type</returns>
        public virtual int GetArrayRank()
        {
            // Reflection throws ArgumentException when the type is not an array. The method is
            // virtual, so subclasses can change it.
            return _type.GetArrayRank();
        }

        /// <summary>
        /// <see cref="IDataType.GetConstructor(BindingFlags, Binder, CallingConventions, IDataType[], ParameterModifier[])"/>
        /// </summary>
        public IConstructorInfo GetConstructor(
            BindingFlags bindingAttr,
            Binder binder,
            CallingConventions callConvention,
            IDataType[] types,
            ParameterModifier[] modifiers)
        {
            // The argument types are unwrapped through ToTypes first, so each entry must be a
            // BuiltinDataType or an ArgumentException is thrown.
            return BuiltinConstructorInfo.FromConstructorInfo(
                _type.GetConstructor(
                    bindingAttr,
                    binder,
                    ToTypes(types),
                    modifiers));
        }

        /// <summary>
        /// <see cref="IDataType.GetConstructors(BindingFlags)"/>
        /// </summary>
        public IConstructorInfo[] GetConstructors(BindingFlags bindingAttr)
        {
            ConstructorInfo[] constructors = _type.GetConstructors(bindingAttr);
            IConstructorInfo[] constructorInfos = new BuiltinConstructorInfo[constructors.Length];
            for (int constructorIndex = 0; constructorIndex < constructors.Length; constructorIndex++)
            {
                constructorInfos[constructorIndex] = BuiltinConstructorInfo.FromConstructorInfo(constructors[constructorIndex]);
            }
            return constructorInfos;
        }

        /// <see cref="IDataType.GetCustomAttributes(bool)"/>
        public object[] GetCustomAttributes(bool inherit)
        {
            return ((System.Type)_type).GetCustomAttributes(inherit);
        }

        /// <see cref="IDataType.GetCustomAttributes(Type, bool)"/>
        public object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return ((System.Type)_type).GetCustomAttributes(attributeType, inherit);
        }

        /// <see cref="IDataType.GetDefaultMembers()"/>
        public IMemberInfo[] GetDefaultMembers()
        {
            // Default members are those named by DefaultMemberAttribute, for example an indexer's
            // Item property. Each is wrapped according to its reflection kind.
            MemberInfo[] defaultMembers = _type.GetDefaultMembers();
            IMemberInfo[] defaultMemberInfos = new IMemberInfo[defaultMembers.Length];
            for (int memberIndex = 0; memberIndex < defaultMembers.Length; memberIndex++)
            {
                defaultMemberInfos[memberIndex] = WrapMember(defaultMembers[memberIndex]);
            }
            return defaultMemberInfos;
        }

        /// <see cref="Type.GetElementType()"/>
        public IDataType GetElementType()
        {
            // Types that are not arrays, pointers or by-ref types have no element type and give
            // null.
            Type e = _type.GetElementType();
            if (e != null)
            {
                return FromType(e);
            }
            return null;
        }

        /// <see cref="IDataType.GetEvent(string, BindingFlags)"/>
        public IEventInfo GetEvent(string name, System.Reflection.BindingFlags bindingAttr)
        {
            // A missing event gives null rather than a wrapper.
            EventInfo evt = _type.GetEvent(name, bindingAttr);
            if (evt != null)
            {
                return BuiltinEventInfo.FromEventInfo(evt);
            }
            return null;
        }

        /// <see cref="IDataType.GetEvents(BindingFlags)"/>
        public IEventInfo[] GetEvents(BindingFlags bindingAttr)
        {
            // No matching events gives an empty array, not null.
            EventInfo[] evts = _type.GetEvents(bindingAttr);
            IEventInfo[] events = new IEventInfo[evts.Length];
            for (int evtIndex = 0; evtIndex < evts.Length; evtIndex++)
            {
                events[evtIndex] = BuiltinEventInfo.FromEventInfo(evts[evtIndex]);
            }
            return events;
        }

        /// <see cref="IDataType.GetField(string, BindingFlags)"/>
        public IFieldInfo GetField(string name, BindingFlags bindingAttr)
        {
            return BuiltinFieldInfo.FromFieldInfo(_type.GetField(name, bindingAttr));
        }

        /// <see cref="IDataType.GetFields(BindingFlags)"/>
        public IFieldInfo[] GetFields(BindingFlags bindingAttr)
        {
            FieldInfo[] fields = _type.GetFields(bindingAttr);
            IFieldInfo[] fieldsInfos = new IFieldInfo[fields.Length];
            for (int fieldIndex = 0; fieldIndex < fields.Length; fieldIndex++)
            {
                fieldsInfos[fieldIndex] = BuiltinFieldInfo.FromFieldInfo(fields[fieldIndex]);
            }
            return fieldsInfos;
        }

        /// <see cref="IDataType.GetGenericArguments()"/>
        public IDataType[] GetGenericArguments()
        {
            // Each argument is wrapped through FromType. A non-generic type yields an empty array.
            return FromTypes(_type.GetGenericArguments());
        }

        /// <see cref="IDataType.GetGenericParameterConstraints()"/>
        public IDataType[] GetGenericParameterConstraints()
        {
            // Reflection throws InvalidOperationException when the wrapped type is not a generic
            // parameter.
            return FromTypes(_type.GetGenericParameterConstraints());
        }

        /// <see cref="IDataType.GetGenericTypeDefinition()"/>
        public IDataType GetGenericTypeDefinition()
        {
            // Reflection throws InvalidOperationException for a type that is not generic.
            return FromType(_type.GetGenericTypeDefinition());
        }

        /// <see cref="Type.GetInterface(string, bool)"/>
        public IDataType GetInterface(string name, bool ignoreCase)
        {
            // The name lookup is done by reflection on the wrapped type, and no match gives null.
            Type i = _type.GetInterface(name, ignoreCase);
            if (i != null)
            {
                return FromType(i);
            }
            return null;
        }

        /// <see cref="Type.GetInterfaceMap(Type)"/>
        public InterfaceMapping GetInterfaceMap(IDataType interfaceType)
        {
            // interfaceType must be a BuiltinDataType or the cast throws InvalidCastException. The
            // returned mapping holds raw reflection objects, not wrappers.
            return _type.GetInterfaceMap(((BuiltinDataType)interfaceType)._type);
        }

        /// <see cref="Type.GetInterfaces()"/>
        public IDataType[] GetInterfaces()
        {
            return FromTypes(_type.GetInterfaces());
        }

        /// <see cref="IDataType.GetMember(string, MemberTypes, BindingFlags)"/>
        public IMemberInfo[] GetMember(string name, MemberTypes type, BindingFlags bindingAttr)
        {
            // Each match is wrapped by kind through WrapMembers, so a member kind that WrapMember
            // does not handle throws.
            return WrapMembers(_type.GetMember(name, type, bindingAttr));
        }

        /// <see cref="IDataType.GetMembers(BindingFlags)"/>
        public IMemberInfo[] GetMembers(BindingFlags bindingAttr)
        {
            return WrapMembers(_type.GetMembers(bindingAttr));
        }

        /// <see cref="IDataType.GetMethod(string, BindingFlags, Binder, CallingConventions, IDataType[], ParameterModifier[])"/>
        public IMethodInfo GetMethod(
            string name,
            BindingFlags bindingAttr,
            Binder binder,
            CallingConventions callConvention,
            IDataType[] types,
            ParameterModifier[] modifiers)
        {
            // As in GetConstructor, the argument types go through ToTypes, and the resulting
            // MethodInfo goes straight to the method factory.
            return BuiltinMethodInfo.FromMethodInfo(_type.GetMethod(name,
               bindingAttr,
               binder,
               callConvention,
               ToTypes(types),
               modifiers));
        }

        /// <see cref="IDataType.GetMethods(BindingFlags)"/>
        public IMethodInfo[] GetMethods(BindingFlags bindingAttr)
        {
            MethodInfo[] methods = _type.GetMethods(bindingAttr);
            IMethodInfo[] methodInfos = new IMethodInfo[methods.Length];
            for (int methodIndex = 0; methodIndex < methods.Length; methodIndex++)
            {
                methodInfos[methodIndex] = BuiltinMethodInfo.FromMethodInfo(methods[methodIndex]);
            }
            return methodInfos;
        }

        /// <see cref="IDataType.GetNestedType(string, BindingFlags)"/>
        public IDataType GetNestedType(string name, BindingFlags bindingAttr)
        {
            return FromType(_type.GetNestedType(name, bindingAttr));
        }

        /// <see cref="IDataType.GetNestedTypes(BindingFlags)"/>
        public IDataType[] GetNestedTypes(BindingFlags bindingAttr)
        {
            return FromTypes(_type.GetNestedTypes(bindingAttr));
        }

        /// <see cref="Type.GetProperties(BindingFlags)"/>
        public IPropertyInfo[] GetProperties(BindingFlags bindingAttr)
        {
            PropertyInfo[] properties = _type.GetProperties(bindingAttr);
            IPropertyInfo[] propertyInfos = new IPropertyInfo[properties.Length];
            for (int propertyIndex = 0; propertyIndex < properties.Length; propertyIndex++)
            {
                propertyInfos[propertyIndex] = BuiltinPropertyInfo.FromPropertyInfo(properties[propertyIndex]);
            }
            return propertyInfos;
        }

        /// <see cref="IDataType.GetProperty(string, BindingFlags, Binder, IDataType, IDataType[], ParameterModifier[])"/>
        public IPropertyInfo GetProperty(
            string name,
            BindingFlags bindingAttr,
            Binder binder,
            IDataType returnType,
            IDataType[] types,
            ParameterModifier[] modifiers)
        {
            // returnType goes through ToType and the argument types through ToTypes. A null
            // returnType stays null.
            return BuiltinPropertyInfo.FromPropertyInfo(_type.GetProperty(name,
                bindingAttr,
                binder,
                ToType(returnType),
                ToTypes(types),
                modifiers));
        }
        
        /// <see cref="IDataType.IsAssignableFrom(IDataType)"/>
        public bool IsAssignableFrom(IDataType c)
        {
            // Two array types are compared by structure: equal ranks and an assignable element
            // type, checked recursively through this same method. For example, Object[] from
            // String[] gives 1 == 1 and Object assignable from String, so true, while Int32[,]
            // from Int32[] fails on rank 2 against 1.
            if (IsArray && c.IsArray)
            {
                return GetArrayRank() == c.GetArrayRank() && GetElementType().IsAssignableFrom(c.GetElementType());
            }
            else
            {
                // Non-array cases, and an array checked against a non-array, need c to be a
                // BuiltinDataType; any other implementation throws InvalidCastException.
                return _type.IsAssignableFrom(((BuiltinDataType)c)._type);
            }
        }

        /// <see cref="IDataType.IsDefined(Type, bool)"/>
        public bool IsDefined(Type attributeType, bool inherit)
        {
            return _type.IsDefined(attributeType, inherit);
        }

        /// <see cref="IDataType.IsInstanceOfType(object)"/>
        public bool IsInstanceOfType(object o)
        {
            return _type.IsInstanceOfType(o);
        }

        /// <see cref="IDataType.IsSubclassOf(IDataType)"/>
        public bool IsSubclassOf(IDataType c)
        {
            // c must be a BuiltinDataType, or the cast throws InvalidCastException.
            return _type.IsSubclassOf(((BuiltinDataType)c)._type);
        }

        /// <see cref="IDataType.MakeArrayDataType()"/>
        public IDataType MakeArrayDataType()
        {
            // Goes through FromType, so the vector array of a predefined element, such as Byte,
            // returns the cached ByteArray1D.
            return FromType(_type.MakeArrayType());
        }

        /// <see cref="IDataType.MakeArrayDataType(int)"/>
        public IDataType MakeArrayDataType(int rank)
        {
            // MakeArrayType(1) would give a rank-1 multidimensional type distinct from T[], so
            // rank 1 is sent to the vector form.
            if (rank == 1)
                return FromType(_type.MakeArrayType());
            return FromType(_type.MakeArrayType(rank));
        }

        /// <see cref="IDataType.MakeByRefDataType()"/>
        public IDataType MakeByRefDataType()
        {
            // The by-ref type is cached through FromType like any other Type.
            return FromType(_type.MakeByRefType());
        }

        /// <see cref="IDataType.MakePointerDataType()"/>
        public IDataType MakePointerDataType()
        {
            return FromType(_type.MakePointerType());
        }

        /// <summary>
        /// Create an instance of the data type. For arrays, this returns an array of size 0 in all dimensions.
        /// For strings, this returns an empty string. For value types such as numerics, this returns zero.
        /// For any other type, this may return null.
        /// </summary>
        /// <returns>Default value for the type</returns>
        public object CreateDefaultValue()
        {
            // A reference comparison with the cached Void. A wrapper from FromType(typeof(void))
            // is that same object.
            if (this == BuiltinDataType.Void)
            {
                return null;
            }
            else if (_type.IsArray)
            {
                // new int[rank] is all zeros, so each dimension has length 0. For Double[,] this
                // gives a 0 by 0 double array, and for String[] an empty string array.
                int[] arrayRanks = new int[_type.GetArrayRank()];
                return Array.CreateInstance(_type.GetElementType(), arrayRanks);
            }
            else if (_type == typeof(string))
            {
                return string.Empty;
            }
            else if (_type.IsValueType)
            {
                // Value types get their zeroed default, for example 0 for Int32 and false for
                // Boolean.
                return Activator.CreateInstance(_type);
            }
            // Other reference types, including object, interfaces and classes, get null.
            return null;
        }

        #region IQualifiedScope
        /// <summary>
        /// <see cref="IQualifiedObject.Name"/>
        /// </summary>
        public NationalInstruments.SourceModel.Naming.QualifiedName Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Names of compiled types are fixed, so any assignment throws.
                throw new InvalidOperationException("Cannot change the named of a compiled type");
            }
        }

        /// <summary>
        /// <see cref="IQualifiedObject.ParentScope"/>
        /// </summary>
        public IQualifiedScope ParentScope
        {
            get
            {
                // The cast holds because every value FromType returns is a BuiltinDataType, which
                // implements IQualifiedScope. Top-level types have no parent scope.
                if (this.ReflectedType != null)
                {
                    return (IQualifiedScope)BuiltinDataType.FromType(_type.ReflectedType);
                }
                return null;
            }
        }

        /// <see cref="IQualifiedObject.Partial"/>
        public bool Partial
        {
            get
            {
                // Always false, and the setter below always throws.
                return false;
            }
            set
            {
                throw new InvalidOperationException();
            }
        }

        /// <see cref="IQualifiedScope.ChildScopes"/>
        public IEnumerable<IQualifiedScope> ChildScopes
        {
            get
            {
                // Keeps only the nested types that are qualified scopes.
                return this.GetNestedTypes().OfType<IQualifiedScope>();
            }
        }

        /// <see cref="IQualifiedScope.QualifiedObjects"/>
        public IEnumerable<IQualifiedObject> QualifiedObjects
        {
            get
            {
                // Members that do not implement IQualifiedObject are dropped.
                return this.GetMembers().OfType<IQualifiedObject>();
            }
        }

        /// <see cref="IQualifiedScope.QualifiedDependencies"/>
        public IEnumerable<IQualifiedDependency> QualifiedDependencies
        {
            get
            {
                // A compiled type reports no dependencies.
                return Enumerable.Empty<IQualifiedDependency>();
            }
        }

        /// <see cref="IQualifiedScope.Resolve(QualifiedName, QualifiedName)"/>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public IEnumerable<IQualifiedObject> Resolve(QualifiedName scopeName, QualifiedName qualifiedName)
        {
            // An iterator method, so nothing runs until the result is enumerated, and each
            // enumeration repeats the member scan. Every member is tried, so several members with
            // a matching name all appear in the output.
            foreach (IQualifiedObject myQualifiedObject in this.GetMembers().OfType<IQualifiedObject>())
            {
                // A leaf name matches a member only by equality with that member's own name.
                if (qualifiedName.IsLeaf && qualifiedName.Equals(myQualifiedObject.Name))
                {
                    yield return myQualifiedObject;
                }

                QualifiedName remainingName;
                // For a branch name, TryTrim against the member's name yields the rest of the
                // name, which the member then resolves itself if it is a scope. Members that are
                // not scopes never match a branch name.
                if (qualifiedName.IsBranch && qualifiedName.TryTrim(myQualifiedObject.Name, out remainingName))
                {
                    var nestedScope = myQualifiedObject as IQualifiedScope;
                    if (nestedScope != null)
                    {
                        IEnumerable<IQualifiedObject> nestedResults = nestedScope.Resolve(remainingName);
                        foreach (IQualifiedObject nestedResult in nestedResults)
                        {
                            yield return nestedResult;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// <see cref="IQualifiedScope.GetDependencySources"/>
        /// </summary>
        public IEnumerable<IQualifiedDependency> GetDependencySources(IQualifiedObject target)
        {
            // Dependency queries and unique naming are not supported on compiled types. These
            // three methods always throw NotSupportedException.
            throw new NotSupportedException();
        }
        /// <summary>
        /// <see cref="IQualifiedScope.GetDependencyTargets"/>
        /// </summary>
        public IEnumerable<IQualifiedObject> GetDependencyTargets(IQualifiedDependency source)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// <see cref="IQualifiedScope.GetUniqueName"/>
        /// </summary>
        public string GetUniqueName(string baseName, Func<string, string> transform, StringComparison comparison)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Object methods

        /// <summary>
        /// Retrieves a string representation of the type.
        /// </summary>
        /// <returns>Returns a string representing the type.</returns>
        public override string ToString()
        {
            // Checked first by reference, so the cached Void wrapper prints "Void".
            if (this == Void)
            {
                return "Void";
            }

            // Type codes other than Object map to fixed names. Enums fall into the case of their
            // underlying integer type, so an int-based enum prints "Int32".
            switch (TypeCode)
            {
                case (TypeCode.Boolean):
                    {
                        return "Boolean";
                    }
                case (TypeCode.Byte):
                    {
                        return "Byte";
                    }
                case (TypeCode.Char):
                    {
                        return "Char";
                    }
                case (TypeCode.DBNull):
                    {
                        return "DBNull";
                    }
                case (TypeCode.DateTime):
                    {
                        return "DateTime";
                    }
                case (TypeCode.Decimal):
                    {
                        return "Decimal";
                    }
                case (TypeCode.Double):
                    {
                        return "Double";
                    }
                case (TypeCode.Empty):
                    {
                        // Empty is what GetTypeCode gives for a null type.
                        return "Void";
                    }
                case (TypeCode.Int16):
                    {
                        return "Int16";
                    }
                case (TypeCode.Int32):
                    {
                        return "Int32";
                    }
                case (TypeCode.Int64):
                    {
                        return "Int64";
                    }
                case (TypeCode.Object):
                    {
                        if (this.IsArray)
                        {
                            // Recurses through the element's ToString and appends rank - 1 commas
                            // inside the brackets. For example, String[,] gives "String" + "[" +
                            // "," + "]" = "String[,]", and Int32[][] gives "Int32[][]".
                            return GetElementType().ToString() + "[" + new String(',', GetArrayRank() - 1) + "]";
                        }
                        else if (this.IsGenericType)
                        {
                            // Generic types and generic type definitions print as an empty string.
                            return string.Empty;
                        }
                        else if (this.IsGenericTypeDefinition)
                        {
                            return string.Empty;
                        }
                        else if (this.IsEnum)
                        {
                            return string.Empty;
                        }
                        // The remaining object-coded types print their qualified name, which comes
                        // from an attribute, from nesting or from the dotted full name.
                        return this.Name.ToString();
                    }
                case (TypeCode.SByte):
                    {
                        return "SByte";
                    }
                case (TypeCode.Single):
                    {
                        return "Single";
                    }
                case (TypeCode.String):
                    {
                        return "String";
                    }
                case (TypeCode.UInt16):
                    {
                        return "UInt16";
                    }
                case (TypeCode.UInt32):
                    {
                        return "UInt32";
                    }
                case (TypeCode.UInt64):
                    {
                        return "UInt64";
                    }
                default:
                    {
                        return "void";
                    }
            }
        }

        #endregion

        /// <summary>
        /// Parses the attribute's Name string into a new QualifiedName on every read, and gives
        /// null when the attribute is absent.
        /// </summary>
        private QualifiedName LibraryName
        {
            get
            {
                if (LibraryAttribute != null)
                {
                    return QualifiedName.Parse(LibraryAttribute.Name);
                }
                return null;
            }
        }

        /// <summary>
        /// Parses the cluster attribute's Name on every read, and gives null when the attribute is
        /// absent.
        /// </summary>
        private QualifiedName ClusterName
        {
            get
            {
                if (ClusterAttribute != null)
                {
                    return QualifiedName.Parse(ClusterAttribute.Name);
                }
                return null;
            }
        }

        /// <summary>
        /// Looks up ClusterAttribute on the type and its base classes once, then serves the cached
        /// result, including a cached null.
        /// </summary>
        private ClusterAttribute ClusterAttribute
        {
            get
            {
                if (!_isClusterKnown)
                {
                    // The as cast turns a missing attribute into null.
                    // Attribute.GetCustomAttribute throws AmbiguousMatchException when more than
                    // one such attribute is found.
                    _clusterAttribute = System.Attribute.GetCustomAttribute(_type, typeof(ClusterAttribute), true) as ClusterAttribute;
                    _isClusterKnown = true;
                }
                return _clusterAttribute;
            }
        }

        /// <summary>
        /// Looks up LibraryAttribute on the type and its base classes once, then serves the cached
        /// result, including a cached null.
        /// </summary>
        private LibraryAttribute LibraryAttribute
        {
            get
            {
                if (!_isLibraryKnown)
                {
                    _libraryAttribute = System.Attribute.GetCustomAttribute(_type, typeof(LibraryAttribute), true) as LibraryAttribute;
                    _isLibraryKnown = true;
                }
                return _libraryAttribute;
            }
        }

        /// <summary>
        /// Chooses the name in priority order: the library attribute, then the cluster attribute,
        /// then the simple name for nested types, then the full name split at dots. For example,
        /// System.Int32 becomes the two parts System and Int32, while a type nested in another gets
        /// just its own Name.
        /// </summary>
        private QualifiedName GetQualifiedName()
        {
            if (IsLibrary)
                return LibraryName;
            if (IsCluster)
                return ClusterName;
            // Reading ReflectedType and DeclaringType wraps the enclosing type through FromType,
            // which adds it to the cache.
            if (this.ReflectedType != null || this.DeclaringType != null)
                return new QualifiedName(_type.Name);

            // The FullName of a nested type would contain a '+', and the branch above keeps nested
            // types from reaching this line.
            return new QualifiedName(FullName.Split('.'));
        }
        #endregion
    }
}
