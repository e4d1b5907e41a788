using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement
{
    /// <summary>
    /// Helper for dealing with graph data types
    /// </summary>
    public static class GraphDataTypesHelper
    {
        /// <summary>
        /// Determines if an type is an unknown dimension array that contains clusters. The cluster has only one element and the element is of type numeric array of 1D
        /// </summary>
        /// <param name="dataType">The data type.</param>
        /// <returns><c>true</c> if it is: an unknown dimension array contains clusters, the cluster has only one element and the element is of type numeric array of 1D; otherwise, <c>false</c>.</returns>
        public static bool IsClusterBasedNumericJaggedArray(this ValriTor dataType)
        {
            if (dataType.IsArray())
            {
                ValriTor element = dataType.GetElementType();
                if (element.IsCluster())
                {
                    ValriTor[] fieldTypes = element.GetFields().ToArray();
                    if (fieldTypes.HasExactly(1))
                    {
                        // The single field must be a one-dimensional array of real or complex
                        // numbers.
                        if (fieldTypes.First().GetDataType().IsArrayOfType(type => type.IsNumeric() || type.IsComplex(), 1))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}
