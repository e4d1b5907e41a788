using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.Restricted.Core.DataValues
{
    public partial struct ClusterDescriptor<TCluster>
    {
        /// <summary>
        /// Splits a buffer of clusters into one buffer per field (in the order GetDimensionDataTypes
        /// reports), or into a frequency and a magnitude buffer for spectrum clusters. The first
        /// cluster gives the shape of all of them.
        /// </summary>
        public IList<IBuffer> DecomposeValues(Buffer<TCluster> values, Trait decomposeOption)
        {
            var first = values.Size > 0 ? values[0] : default(TCluster);
            if (first == null)
            {
                return new IBuffer[0];
            }
            var magnitudeType = GetMagicSpectrumClusterMagnitudeType(first);
            if (magnitudeType != null)
            {
                return _decomposeMagicSpectrumClusterMaker.Make(magnitudeType)(values);
            }
            bool containsSuperfluousComplexData, isScatterArrayCluster;
            GetDimensionDataTypesCore(first, decomposeOption, out containsSuperfluousComplexData, out isScatterArrayCluster);
            var result = new IBuffer[first.Count];
            for (var i = 0; i < result.Length; i++)
            {
                var fieldType = isScatterArrayCluster
                    ? ((IList)first[i]).GetType().GetElementType() ?? typeof(object)
                    : ((object)first[i])?.GetType() ?? typeof(object);
                result[i] = _decomposeMaker.Make(fieldType)(values, containsSuperfluousComplexData, isScatterArrayCluster, i);
            }
            // GetDimensionDataTypes reports the two dimensions of a polar cluster swapped; the
            // buffers follow the same order.
            if (decomposeOption.Contains(CoordinateSystemTrait.Polar) && result.Length == 2)
            {
                var temp = result[0];
                result[0] = result[1];
                result[1] = temp;
            }
            return result;
        }
    }
}
