using System;
using System.Collections;
using System.Linq;
using NationalInstruments.DataValues;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The types of data values.
    /// </summary>
    public static class DataExtensions
    {
        /// <summary>
        /// Gets the type of a data value: the type that a value reports (<see cref="IGetValriTor"/>), a cluster of its
        /// fields' types with its field names for a cluster, an array of its elements' type for an array, else the
        /// type that its run-time type stands for (<see cref="PFTypes.TypeToValriTor"/>).
        /// </summary>
        /// <exception cref="InvalidOperationException">No type stands for the value.</exception>
        public static ValriTor GetValriTor(this object data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            var typeProvider = data as IGetValriTor;
            if (typeProvider != null)
            {
                return typeProvider.DataType();
            }
            var cluster = data as ICluster;
            if (cluster != null)
            {
                var clusterBuilder = SolvaNia.Factory.DefineCluster();
                for (int i = 0; i < cluster.Count; i++)
                {
                    clusterBuilder.DefineField(cluster[i].GetValriTor(), cluster.Names[i]);
                }
                return clusterBuilder.CreateType();
            }
            var array = data as Array;
            if (array != null && array.Length > 0 && (array.GetType().GetElementType() == typeof(object) || typeof(ICluster).IsAssignableFrom(array.GetType().GetElementType())))
            {
                // Elements held as objects or clusters: their type is that of the values, taken from the first.
                return array.Cast<object>().First().GetValriTor().MakeArray(array.Rank);
            }
            return data.GetType().TypeToValriTor();
        }

        /// <summary>
        /// Gets the type that a run-time type stands for (<see cref="PFTypes.TypeToValriTor"/>): the type of the values
        /// that it holds, not that of the <see cref="Type"/> object.
        /// </summary>
        /// <exception cref="InvalidOperationException">No type stands for the run-time type.</exception>
        public static ValriTor GetValriTor(this Type runtimeType) => runtimeType.TypeToValriTor();
    }
}
