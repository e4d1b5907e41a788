/*
 * Converts data values to COM data and back. EscapeForCom walks the value's type recursively.
 * Empty arrays, arrays of rank above 2, struct arrays, complex arrays, clusters, complex scalars
 * and NaNs each become an escaped pair with a tag from ComUtility, and anything else passes
 * unchanged. UnescapeForCom first infers a type from the data with ValriTorArbiter, then FromCom
 * undoes each tag. Arrays go through FromComArray and clusters through ToCluster, both calling
 * back into FromCom for each element. ConvertElements builds an array typed with the element's
 * run-time type by reflection through ConvertElementsAs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.Matlab.Interop;

namespace NationalInstruments.DataTypes.Interop
{
    /// <summary>
    /// Written new (no file in the tree holds it): converts the program's data values to the COM data the MATLAB node's
    /// helper functions take (the exporter) and back (the importer), in the escaped form <see cref="ComUtility"/>
    /// recognizes. Arrays of rank 1 and 2 pass as they are, higher ranks as their MATLAB size and column-major data.
    /// </summary>
    public static class ComDataHelpers
    {
        /// <summary>
        /// Looked up once by name; ConvertElements closes this generic method over a run-time
        /// element type on each call.
        /// </summary>
        private static readonly MethodInfo ConvertElementsAsMethod = typeof(ComDataHelpers).GetMethod(nameof(ConvertElementsAs), BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>
        /// Gets the type and the value of COM data. Throws InvalidDataException for data whose parts don't fit one type.
        /// </summary>
        public static KeyValuePair<ValriTor, object> UnescapeForCom(object comData)
        {
            // The type comes from the COM data alone, and FromCom uses it to pick shapes and
            // element conversions.
            var type = ValriTorArbiter.InferType(comData);
            try
            {
                return new KeyValuePair<ValriTor, object>(type, FromCom(comData, type));
            }
            catch (InvalidCastException e)
            {
                // An element of another type than the first one of its array.
                throw new InvalidDataException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets the COM data for a value of the given type.
        /// </summary>
        public static object EscapeForCom(this object value, ValriTor type)
        {
            // Arrays are tested first, so arrays of clusters or complex numbers are escaped here
            // and not by the scalar branches below.
            if (type.IsArray())
            {
                var array = (Array)value;
                var element = type.GetElementType();
                if (array.Length == 0)
                {
                    // The tag carries no element type or rank; FromComArray rebuilds the empty
                    // array from the type inferred on the way back.
                    return ComUtility.Escape(null, null, ComUtility.EmptyArrayTag);
                }
                if (array.Rank > 2)
                {
                    var flat = ArrayHelpers.FlattenNDArray(array);
                    // One double per dimension in a single row; a rank-3 array gives a 1×3 size
                    // row.
                    var size = new double[1, flat.Item1.Length];
                    for (int i = 0; i < flat.Item1.Length; i++)
                    {
                        size[0, i] = flat.Item1[i];
                    }
                    // The flat data is escaped again as a 1-D array of the same element type, so
                    // cluster or complex elements inside it are escaped too.
                    return ComUtility.Escape(size, flat.Item2.EscapeForCom(element.MakeArray(1)), ComUtility.NDArrayTag);
                }
                if (element.IsCluster())
                {
                    // MATLAB has no 1-D arrays: a 1-D struct array goes as a row.
                    var values = ArrayHelpers.ConvertAll<object>(array, cluster => ToValueColumn((ICluster)cluster, element), 2);
                    return ComUtility.Escape(ToNameColumn(element), values, ComUtility.StructArrayTag);
                }
                if (element == PFTypes.ComplexDouble)
                {
                    // Gives two arrays of the same shape, one of real parts and one of imaginary
                    // parts.
                    var parts = ArrayHelpers.SplitComplexArray(array, c => Tuple.Create(((ComplexDouble)c).Real, ((ComplexDouble)c).Imaginary));
                    return ComUtility.Escape(parts.Item1, parts.Item2, ComUtility.ComplexArrayTag);
                }
                if (element == PFTypes.ComplexSingle)
                {
                    var parts = ArrayHelpers.SplitComplexArray(array, c => Tuple.Create(((ComplexSingle)c).Real, ((ComplexSingle)c).Imaginary));
                    return ComUtility.Escape(parts.Item1, parts.Item2, ComUtility.ComplexArrayTag);
                }
                return value;
            }
            if (type.IsCluster())
            {
                // Row i of both columns belongs to the type's field i.
                return ComUtility.Escape(ToNameColumn(type), ToValueColumn((ICluster)value, type), ComUtility.StructTag);
            }
            if (value is ComplexDouble)
            {
                var c = (ComplexDouble)value;
                return ComUtility.Escape(c.Real, c.Imaginary, ComUtility.ComplexScalarTag);
            }
            if (value is ComplexSingle)
            {
                var c = (ComplexSingle)value;
                return ComUtility.Escape(c.Real, c.Imaginary, ComUtility.ComplexScalarTag);
            }
            if (value is double && double.IsNaN((double)value))
            {
                // FromCom turns DoubleNaNTag back into double.NaN and SingleNaNTag into float.NaN.
                return ComUtility.Escape(null, null, ComUtility.DoubleNaNTag);
            }
            if (value is float && float.IsNaN((float)value))
            {
                return ComUtility.Escape(null, null, ComUtility.SingleNaNTag);
            }
            return value;
        }

        private static object[,] ToNameColumn(ValriTor clusterType)
        {
            var fields = clusterType.GetFields().ToArray();
            // An N×1 column with one row per field, in the order GetFields returns.
            var column = new object[fields.Length, 1];
            for (int i = 0; i < fields.Length; i++)
            {
                column[i, 0] = fields[i].GetName();
            }
            return column;
        }

        private static object[,] ToValueColumn(ICluster cluster, ValriTor clusterType)
        {
            var fields = clusterType.GetFields().ToArray();
            var column = new object[fields.Length, 1];
            for (int i = 0; i < fields.Length; i++)
            {
                // Fields are matched by position: cluster[i] is escaped as the data type of field
                // i, so nested clusters, complex values and NaNs are escaped as well.
                column[i, 0] = cluster[i].EscapeForCom(fields[i].GetDataType());
            }
            return column;
        }

        // The value of COM data as its inferred type holds it: a scalar that an array type holds becomes a one-element
        // array, a real number that a complex type holds gets a zero imaginary part.
        private static object FromCom(object comData, ValriTor type)
        {
            if (type.IsArray())
            {
                return FromComArray(comData, type.GetElementType(), type.GetRank());
            }
            if (type.IsCluster())
            {
                // An escaped struct is read as a 1×2 object array, with the names part at [0, 0]
                // and the values part at [0, 1].
                var x = (object[,])comData;
                return ToCluster(x[0, 0], x[0, 1], type);
            }
            object real = comData, imaginary = 0.0;
            if (ComUtility.IsEscapedComplexScalar(comData))
            {
                // An escaped complex scalar holds its real part at [0, 0] and its imaginary part
                // at [0, 1].
                real = ((object[,])comData)[0, 0];
                imaginary = ((object[,])comData)[0, 1];
            }
            else if (ComUtility.IsEscapedDoubleNaN(comData))
            {
                real = double.NaN;
            }
            else if (ComUtility.IsEscapedSingleNaN(comData))
            {
                real = float.NaN;
            }
            if (type == PFTypes.ComplexDouble)
            {
                // A plain double 2.5 read as ComplexDouble keeps the default imaginary 0.0 and
                // gives 2.5 + 0i.
                return new ComplexDouble(Convert.ToDouble(real, CultureInfo.InvariantCulture), Convert.ToDouble(imaginary, CultureInfo.InvariantCulture));
            }
            if (type == PFTypes.ComplexSingle)
            {
                return new ComplexSingle(Convert.ToSingle(real, CultureInfo.InvariantCulture), Convert.ToSingle(imaginary, CultureInfo.InvariantCulture));
            }
            return real;
        }

        private static Array FromComArray(object comData, ValriTor elementType, int rank)
        {
            var runtimeType = elementType.GetDotNetRuntimeType();
            if (ComUtility.IsEscapedEmptyArray(comData))
            {
                // Every dimension has length zero, so rank 2 gives a 0×0 array.
                return Array.CreateInstance(runtimeType, new int[rank]);
            }
            var x = comData as object[,];
            if (ComUtility.IsEscapedNDArray(comData))
            {
                // The flat data is first rebuilt as a rank-2 array, and the size row at [0, 0]
                // then restores the original rank.
                return ArrayHelpers.UnflattenMatlabArray(FromComArray(x[0, 1], elementType, 2), (double[,])x[0, 0], rank);
            }
            if (ComUtility.IsEscapedComplexArray(comData))
            {
                if (elementType == PFTypes.ComplexSingle)
                {
                    // Real and imaginary elements are paired position by position; ComplexDouble
                    // is used for every element type except ComplexSingle.
                    return ArrayHelpers.MergeTwoArrays((Array)x[0, 0], (Array)x[0, 1], (r, i) => new ComplexSingle(Convert.ToSingle(r, CultureInfo.InvariantCulture), Convert.ToSingle(i, CultureInfo.InvariantCulture)), rank);
                }
                return ArrayHelpers.MergeTwoArrays((Array)x[0, 0], (Array)x[0, 1], (r, i) => new ComplexDouble(Convert.ToDouble(r, CultureInfo.InvariantCulture), Convert.ToDouble(i, CultureInfo.InvariantCulture)), rank);
            }
            if (ComUtility.IsEscapedStructArray(comData))
            {
                // Each value column at [0, 1] becomes a cluster, and all of them share the names
                // at [0, 0].
                return ConvertElements((Array)x[0, 1], runtimeType, values => ToCluster(x[0, 0], values, elementType), rank);
            }
            var array = !ComUtility.IsEscaped(comData) && comData is Array ? (Array)comData : ArrayHelpers.ElevateScalarToArray(comData, rank);
            // Each element goes through FromCom again, so NaN tags and complex scalars nested in
            // plain arrays are restored.
            return ConvertElements(array, runtimeType, element => FromCom(element, elementType), rank);
        }

        private static ICluster ToCluster(object namesPart, object valuesPart, ValriTor clusterType)
        {
            var names = ArrayHelpers.MatlabColumnVectorToArray<string>((object[,])namesPart);
            var values = (object[,])valuesPart;
            // Values are read by row and paired with the cluster type's fields in order: row i
            // becomes field i.
            return new DynamicCluster(names, clusterType.GetFields().Select((field, i) => FromCom(values[i, 0], field.GetDataType())));
        }

        // An array of the element's run-time type (double[,], ICluster[,], ...) from the converted elements.
        private static Array ConvertElements(Array source, Type runtimeType, Func<object, object> convert, int rank)
        {
            try
            {
                // Invoke wraps whatever the invoked method throws in a TargetInvocationException.
                return (Array)ConvertElementsAsMethod.MakeGenericMethod(runtimeType).Invoke(null, new object[] { source, convert, rank });
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the inner exception with its own stack, so the InvalidCastException
                // catch in UnescapeForCom still sees it.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                // Never reached, because the line above always throws; it only ends this path
                // without a return value.
                throw;
            }
        }

        private static Array ConvertElementsAs<T>(Array source, Func<object, object> convert, int rank)
        {
            // A (T) cast on an element of another type throws InvalidCastException, and
            // UnescapeForCom reports that as InvalidDataException.
            return ArrayHelpers.ConvertAll(source, element => (T)convert(element), rank);
        }
    }
}
