using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

// Written new: helpers over IDataType that no part of the tree declares; CompareDataTypes, DataRange,
// DataAndDataTypeVisitor and BuiltinDataType call them (DataTypeHelper: 003's PolymorphicDecomposition).
namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>Tells the numeric data types apart and reads numbers of them.</summary>
    public static class NumericDataTypeHelper
    {
        private static readonly Type[] _integerTypes =
        {
            typeof(sbyte), typeof(byte), typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong)
        };

        private static readonly Type[] _floatingTypes = { typeof(float), typeof(double), typeof(decimal) };

        /// <summary>Whether the type is an integer or a floating-point number.</summary>
        public static bool IsNumeric(this IDataType dataType)
        {
            Type type = dataType != null ? dataType.CompiledType : null;
            return type != null && (_integerTypes.Contains(type) || _floatingTypes.Contains(type));
        }

        /// <summary>Whether the type is a floating-point number.</summary>
        public static bool IsFloatingPoint(this IDataType dataType)
        {
            Type type = dataType != null ? dataType.CompiledType : null;
            return type != null && _floatingTypes.Contains(type);
        }

        /// <summary>Whether the type is an integer.</summary>
        public static bool IsInteger(this IDataType dataType)
        {
            Type type = dataType != null ? dataType.CompiledType : null;
            return type != null && _integerTypes.Contains(type);
        }

        /// <summary>Whether the type is an unsigned integer.</summary>
        public static bool IsUnsignedInteger(this IDataType dataType)
        {
            Type type = dataType != null ? dataType.CompiledType : null;
            return type == typeof(byte) || type == typeof(ushort) || type == typeof(uint) || type == typeof(ulong);
        }

        /// <summary>Whether the type is a signed integer.</summary>
        public static bool IsSignedInteger(this IDataType dataType)
        {
            Type type = dataType != null ? dataType.CompiledType : null;
            return type == typeof(sbyte) || type == typeof(short) || type == typeof(int) || type == typeof(long);
        }

        /// <summary>The size in bytes of a value of the numeric type; 0 for a type that is not numeric.</summary>
        public static int SizeOfNumericType(this IDataType dataType)
        {
            return IsNumeric(dataType) ? System.Runtime.InteropServices.Marshal.SizeOf(dataType.CompiledType) : 0;
        }

        /// <summary>Reads a number of the given type from invariant text.</summary>
        /// <exception cref="FormatException">The text is no number.</exception>
        /// <exception cref="OverflowException">The number doesn't fit the type.</exception>
        public static object ParseNumber(IDataType dataType, string text)
        {
            Type type = dataType.CompiledType;
            if (!IsNumeric(dataType))
            {
                throw new FormatException("The data type is not numeric");
            }
            return Convert.ChangeType(decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Sorts data types into the classes a <see cref="DataAndDataTypeVisitor"/> visits.</summary>
    public static class DataTypeVisitor
    {
        /// <summary>Gets the class of a data type: numeric, Boolean, string, array, cluster, value type, class.</summary>
        public static VisitorTypeClass GetTypeClass(IDataType dataType)
        {
            if (NumericDataTypeHelper.IsNumeric(dataType))
            {
                return VisitorTypeClass.Numeric;
            }
            Type type = dataType.CompiledType;
            if (type == typeof(bool))
            {
                return VisitorTypeClass.Boolean;
            }
            if (type == typeof(string))
            {
                return VisitorTypeClass.String;
            }
            if (dataType.IsArray)
            {
                return VisitorTypeClass.Array;
            }
            if (dataType.IsCluster)
            {
                return VisitorTypeClass.Cluster;
            }
            if (dataType.IsValueType)
            {
                return dataType.IsPrimitive || dataType.IsEnum ? VisitorTypeClass.Value : VisitorTypeClass.ValueClass;
            }
            return VisitorTypeClass.Class;
        }
    }

    /// <summary>Makes array types from element types (003's polymorphic decomposition, 050, 073, 189).</summary>
    public static class DataTypeHelper
    {
        /// <summary>The array of the given rank over the element type; rank 0 gives the element type itself.</summary>
        public static IDataType MakeArrayOrScalar(IDataType elementType, int rank)
        {
            return rank > 0 ? elementType.MakeArrayDataType(rank) : elementType;
        }

        /// <summary>
        /// Whether values of the type flow by value on a diagram (written new: the VI model's method calls (050) give
        /// a by-value parameter of such a type an input terminal only): value types, strings, and arrays of them. An
        /// object of another class can be changed by the method, so it flows in and out.
        /// </summary>
        public static bool IsDataflowValueType(IDataType dataType)
        {
            if (dataType == null)
            {
                return false;
            }
            if (dataType.IsArray)
            {
                return IsDataflowValueType(dataType.GetElementType());
            }
            return dataType.IsValueType || dataType.CompiledType == typeof(string);
        }
    }

    /// <summary>The parameterless forms of IDataType's member queries, with System.Type's defaults (public instance and static members).</summary>
    public static class DataTypeMemberExtensions
    {
        private const BindingFlags DefaultLookup = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>Gets the public members.</summary>
        public static IMemberInfo[] GetMembers(this IDataType dataType)
        {
            return dataType.GetMembers(DefaultLookup);
        }

        /// <summary>Gets the property of the name (not an indexer) that the binding flags find, or <c>null</c>.</summary>
        public static IPropertyInfo GetProperty(this IDataType dataType, string name, BindingFlags bindingAttr)
        {
            return dataType.GetProperty(name, bindingAttr, null, null, new IDataType[0], null);
        }

        /// <summary>Gets the public nested types.</summary>
        public static IDataType[] GetNestedTypes(this IDataType dataType)
        {
            return dataType.GetNestedTypes(BindingFlags.Public);
        }
    }
}
