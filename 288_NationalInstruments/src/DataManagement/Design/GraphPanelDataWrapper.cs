/*
 * Pairs an arbitrary data object with an optional replacement timing, and a descriptor splits it
 * into buffers. The descriptor builds a helper from the runtime type of Data, and that helper
 * forwards to an IOpMultiSample operations struct. When Timing is set, the first decomposed buffer
 * is replaced by one from that timing. Composing a wrapper back from buffers always throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.DataManagement.Design
{
    [DataTypeDescriptor(typeof(GraphPanelDataWrapperDescriptor))]
    public class GraphPanelDataWrapper
    {
        internal readonly object Data;
        internal readonly PrecisionWaveformTiming Timing;

        public GraphPanelDataWrapper(object data, PrecisionWaveformTiming newTiming)
        {
            Data = data;
            Timing = newTiming;
        }
    }

    public struct GraphPanelDataWrapperDescriptor : IOpMultiSample<GraphPanelDataWrapper>, IDataTypeDescriptor<GraphPanelDataWrapper>
    {
        private static readonly IGenericMaker<Func<IDescriptorHelper>> HelperMaker = GenericMemberUtility.CreateTypeMaker<IDescriptorHelper>(typeof(DescriptorHelper<,>));

        public GraphPanelDataWrapper GetDefaultValue()
        {
            return null;
        }
        public ReadOnlyCollection<Type> GetDimensionDataTypes(GraphPanelDataWrapper value, Trait decomposeOption)
        {
            return GetHelper(value).GetDimensionDataTypes(value, decomposeOption);
        }

        public IList<IBuffer> Decompose(GraphPanelDataWrapper value, Trait decomposeOption)
        {
            var buffers= GetHelper(value).Decompose(value, decomposeOption);
            // With a timing present, buffers must hold at least one entry: the first one's Size is
            // read as the sample count, it is disposed, and a timing buffer of that count takes
            // its place. For example, 1000 samples give a 1000-entry timing buffer.
            if (value.Timing != null)
            {
                var oldTimingBuffer = buffers[0];
                var count = oldTimingBuffer.Size;
                oldTimingBuffer.Dispose();
                buffers[0] = (IBuffer)value.Timing.GetBuffer(count);
            }
            return buffers;
        }

        public GraphPanelDataWrapper Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            // Only decomposition is supported, so any caller that composes this type gets
            // NotSupportedException.
            throw new NotSupportedException("LabVIEWAnalogWaveformWrapper.Compose() is not supported.");
        }

        private static IDescriptorHelper GetHelper(GraphPanelDataWrapper wrapper)
        {
            // Data must be non-null here, because its runtime type selects which helper is built.
            var type = wrapper.Data.GetType();
            // Make returns a factory for the closed helper type, and that factory is invoked to
            // create a new helper on each call.
            return HelperMaker.Make(type)();
        }

        private interface IDescriptorHelper
        {
            ReadOnlyCollection<Type> GetDimensionDataTypes(GraphPanelDataWrapper value, Trait decomposeOption);
            IList<IBuffer> Decompose(GraphPanelDataWrapper value, Trait decomposeOption);
        }

        private struct DescriptorHelper<TData, TOperations> : IDescriptorHelper
            where TOperations : struct, IOpMultiSample<TData>
        {
            /// <summary>
            /// Each closed generic helper type has one shared operations value, and it is copied
            /// into a local before use.
            /// </summary>
            private static readonly TOperations Ops = new TOperations();
            
            public ReadOnlyCollection<Type> GetDimensionDataTypes(GraphPanelDataWrapper value, Trait decomposeOption)
            {
                var data = (TData)value.Data;
                var ops = Ops;
                return ops.GetDimensionDataTypes(data, decomposeOption);
            }

            public IList<IBuffer> Decompose(GraphPanelDataWrapper value, Trait decomposeOption)
            {
                var data = (TData)value.Data;
                var ops = Ops;
                return ops.Decompose(data, decomposeOption);
            }
        }
    }
}
