using System;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Services on the boxed data values that constants and data items hold.
    /// </summary>
    /// <remarks>
    /// Written new: the DFIR copies constants and data item defaults through it, and no part of the
    /// older generation declares it (364's <c>NationalInstruments.DataTypes.DataServices</c> is the
    /// newer generation's, over its own type system).
    /// </remarks>
    public static class DataServices
    {
        /// <summary>
        /// Makes a copy of a data value that shares no mutable state with it: arrays are copied element by
        /// element (nested arrays and cloneable elements are copied too); a cloneable value is cloned; an
        /// immutable value (number, Boolean, string, null) is returned as it is.
        /// </summary>
        /// <param name="data">The value to copy.</param>
        /// <returns>The copy.</returns>
        public static object CopyData(object data)
        {
            var array = data as Array;
            if (array != null)
            {
                var copy = (Array)array.Clone();
                var indices = new int[array.Rank];
                CopyElements(array, copy, indices, 0);
                return copy;
            }
            if (data is string)
            {
                return data;
            }
            var cloneable = data as ICloneable;
            return cloneable != null ? cloneable.Clone() : data;
        }

        private static void CopyElements(Array source, Array copy, int[] indices, int dimension)
        {
            if (dimension == source.Rank)
            {
                var element = source.GetValue(indices);
                if (element != null && !element.GetType().IsValueType)
                {
                    copy.SetValue(CopyData(element), indices);
                }
                return;
            }
            int lower = source.GetLowerBound(dimension);
            for (int i = lower; i < lower + source.GetLength(dimension); i++)
            {
                indices[dimension] = i;
                CopyElements(source, copy, indices, dimension + 1);
            }
        }
    }
}
