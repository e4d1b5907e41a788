using System;
using System.Collections;
using System.Globalization;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Services on the boxed data values that literals and data items hold.
    /// </summary>
    /// <remarks>
    /// Written new: the VI model (050) converts default and current values to a data type through it, and no part of
    /// the older generation declares it (364's <c>NationalInstruments.DataTypes.DataServices</c> is the newer
    /// generation's, over its own type system).
    /// </remarks>
    public static class DataServices
    {
        /// <summary>
        /// Converts a value to the compiled type of <paramref name="destinationType"/>: a value already of that type is
        /// returned as it is; numbers, Booleans and strings are converted (text in the invariant culture); an array or
        /// list is converted element by element to an array of the element type; a number or name to an enumeration.
        /// A null value stays null.
        /// </summary>
        /// <exception cref="ArgumentException">The value can't be converted to the type (the VI model's data items then take
        /// the type's default value).</exception>
        /// <param name="data">The value to convert.</param>
        /// <param name="destinationType">The data type to convert it to; <c>null</c> leaves the value as it is.</param>
        /// <returns>The converted value.</returns>
        public static object ConvertData(object data, IDataType destinationType)
        {
            if (destinationType == null || destinationType.CompiledType == null)
            {
                return data;
            }
            return ConvertData(data, destinationType.CompiledType);
        }

        private static object ConvertData(object data, Type target)
        {
            if (data == null || target.IsInstanceOfType(data))
            {
                return data;
            }
            if (target.IsArray)
            {
                var items = data as IEnumerable;
                if (items == null || data is string)
                {
                    throw new ArgumentException("A single value can't be converted to an array", "data");
                }
                var list = new ArrayList();
                foreach (object item in items)
                {
                    list.Add(ConvertData(item, target.GetElementType()));
                }
                var array = Array.CreateInstance(target.GetElementType(), list.Count);
                list.CopyTo(array);
                return array;
            }
            try
            {
                if (target.IsEnum)
                {
                    var text = data as string;
                    return text != null ? Enum.Parse(target, text, true) : Enum.ToObject(target, System.Convert.ToInt64(data, CultureInfo.InvariantCulture));
                }
                if (data is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                {
                    return System.Convert.ChangeType(data, target, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                throw new ArgumentException("The value can't be converted to " + target.Name, "data", e);
            }
            throw new ArgumentException("The value can't be converted to " + target.Name, "data");
        }
    }
}
