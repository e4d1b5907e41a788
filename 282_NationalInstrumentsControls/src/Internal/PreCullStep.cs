/*
 * These pipeline steps cut plot buffers down to the data that can be seen before the rest of the
 * pipeline handles them. The out-of-range step tests whether the coordinate buffers overlap the
 * data mapper's range at all, and if they don't, it empties every input buffer. The monotonic
 * steps find the window of visible indices in one sorted buffer, by binary or linear search, and
 * slice every input buffer to that window with one extra element on each side. The static
 * factories pick the closed generic type from the unwrapped mapper's data type and runtime type,
 * using makers built on the first call and reused afterwards.
 */
using System;
using NationalInstruments.Controls.Primitives;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Base for culling steps. The public abstract Invoke is what subclasses implement, and the
    /// explicit IPipelineStep.Invoke only forwards to it.
    /// </summary>
    internal abstract class PreCullStep : IPipelineStep
    {
        /// <summary>
        /// Each maker is built on the first call to its factory and shared by all later calls.
        /// </summary>
        private static IGenericMaker<Func<int, int[], PreCullStep>> _outOfRangePreCullStepMaker;
        private static IGenericMaker<Func<int, int, PreCullStep>> _monotonicPreCullStepMaker;

        public abstract void Invoke(PipelineDataSet data);

        /// <summary>
        /// The step declares a single contract whose input and output dimension counts are both
        /// equal to dimensions.
        /// </summary>
        protected PreCullStep(int dimensions, params int[] bufferIndices)
        {
            BufferIndices = bufferIndices.ToReadOnlyCollection();
            Contracts = PipelineContractCollection.ForSingleContract(new PipelineContract(dimensions, dimensions), false);
        }

        public ReadOnlyCollection<int> BufferIndices { get; }

        public PipelineContractCollection Contracts { get; }

        void IPipelineStep.Invoke(PipelineDataSet data)
        {
            Invoke(data);
        }

        /// <summary>
        /// Returns null when the maker produces no constructor for the mapper's data type and
        /// mapper type, because of the null-conditional Invoke.
        /// </summary>
        public static PreCullStep CreateOutOfRangePreCullStep(int dimensions,
                                                              IDataMapper dataMapper,
                                                              IList<int> coordinateBufferIndices)
        {
            if (_outOfRangePreCullStepMaker == null)
            {
                // Supplies a direct constructor lambda for the pairing of double data with a
                // DoubleDescriptor mapper, alongside the generic OutOfRangePreCullStep<>
                // definition.
                _outOfRangePreCullStepMaker = GenericMemberUtility.CreateTypeMaker<int, int[], PreCullStep>(typeof(OutOfRangePreCullStep<>))
                    .Cache((d, i) => new OutOfRangePreCullStep<double>(d, i),
                           Tuple.Create(typeof(double), typeof(DoubleDescriptor)));
            }

            // The indices are copied into a new array, so later changes to the caller's list do
            // not reach the step.
            return _outOfRangePreCullStepMaker.Make(dataMapper.Unwrap().DataType, dataMapper.Unwrap().GetType())
                                              ?.Invoke(dimensions, coordinateBufferIndices.ToArray());
        }

        // requirements for a monotonic buffer:
        // all elements in the buffer have the same dimension
        // the buffer is sorted (with respect to its Comparer)
        public static PreCullStep CreateMonotonicPreCullStep(int dimensions, IDataMapper dataMapper, int monotonicBufferIndex)
        {
            if (_monotonicPreCullStepMaker == null)
            {
                // The maker is given both the binary-search and the linear-search step definitions
                // and chooses one from the type arguments passed to Make.
                _monotonicPreCullStepMaker = GenericMemberUtility.CreateTypeMaker<int, int, PreCullStep>(typeof(BinarySearchPreCullStep<,,>),
                                                                                                         typeof(LinearSearchPreCullStep<>));
            }

            // Unlike the out-of-range factory, the maker's result is invoked without a null check.
            return _monotonicPreCullStepMaker.Make(dataMapper.Unwrap().DataType, dataMapper.Unwrap().GetType())
                                             .Invoke(dimensions, monotonicBufferIndex);
        }

        private sealed class OutOfRangePreCullStep<TData> : PreCullStep
        {
            public OutOfRangePreCullStep(int dimensions, int[] coordinateBufferIndices) : base(dimensions, coordinateBufferIndices) {}

            public override void Invoke(PipelineDataSet data)
            {
                // The first coordinate index is the buffer whose traits are expected to carry the
                // processing context.
                int coordinateBufferIndex = BufferIndices[0];

                Buffer<TData> coordinateBuffer = data.Extract(coordinateBufferIndex).AssertType<Buffer<TData>>();

                ProcessingContextTrait proc = ProcessingContextTrait.Get(coordinateBuffer.Traits);

                // Without a processing context there is no mapper to test against, so the
                // coordinate buffer is passed through unchanged.
                if (proc == null)
                {
                    data.PassThru(coordinateBufferIndex, coordinateBuffer);
                    return;
                }

                // ExtractAll returns the inputs indexed by buffer index and reuses the coordinate
                // buffer already extracted at its own index. This is why buffers[i] can be looked
                // up with values from BufferIndices.
                IBuffer[] buffers = data.ExtractAll<IBuffer>(coordinateBufferIndex, coordinateBuffer);

                BufferCollection<TData> coordinateBuffers =
                    new BufferCollection<TData>(Enumerable.Select(BufferIndices, i => buffers[i].AssertType<Buffer<TData>>()));

                // Overlap is tested against all coordinate buffers together. When it fails, every
                // extracted buffer is cleared, not only the coordinate ones.
                if (!proc.DataMapper.AssertType<IDataMapper<TData>>().Overlaps(coordinateBuffers))
                {
                    // things are out of range, so we can resize all of the buffers to size 0.
                    DataCulling.LogCulledPlot(coordinateBuffer);
                    ClearBuffers(buffers);
                }

                // The buffers are published whether or not they were cleared.
                data.PublishAll(buffers);
            }

            private static void ClearBuffers(IBuffer[] buffers)
            {
                // Each buffer is replaced by a zero-length slice of itself, and the original is
                // disposed once the slice exists.
                for (int i = 0; i < buffers.Length; i++)
                {
                    using (var buffer = (IBuffer) buffers[i])
                        buffers[i] = buffer.Slice(0, 0);
                }
            }
        }

        /// <summary>
        /// Shared slicing logic for buffers sorted along one coordinate. Subclasses only supply the
        /// first and last visible indices.
        /// </summary>
        private abstract class MonotonicSearchPreCullStep<TData> : PreCullStep
        {
            protected MonotonicSearchPreCullStep(int dimensions, int monotonicBufferIndex)
                : base(dimensions, monotonicBufferIndex) {}

            [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "Buffer is disposed only once (and disposing multiple times is safe).")]
            public override void Invoke(PipelineDataSet data)
            {
                int monotonicBufferIndex = BufferIndices[0];

                Buffer<TData> monotonicBuffer = data.Extract(monotonicBufferIndex).AssertType<Buffer<TData>>();

                int startIndex, sliceLength;
                GetCullRange(monotonicBuffer, out startIndex, out sliceLength);

                // When the window covers the whole buffer, nothing is sliced and the buffer passes
                // through.
                if (startIndex == 0 && sliceLength == monotonicBuffer.Size)
                {
                    data.PassThru(monotonicBufferIndex, monotonicBuffer);
                    return;
                }

                if (sliceLength == 0)
                    DataCulling.LogCulledPlot(monotonicBuffer);

                // Every input is sliced with the same start and length, so parallel buffers stay
                // aligned element by element. Each extracted buffer is disposed after its slice is
                // published.
                int inputCount = data.InputCount;
                for (int i = 0; i < inputCount; ++i)
                {
                    using (IBuffer buffer = i == monotonicBufferIndex ? (IBuffer) monotonicBuffer : data.Extract(i).AssertType<IBuffer>())
                        data.Publish(i, buffer.Slice(startIndex, sliceLength));
                }
            }

            protected abstract void FindVisibleRange(Buffer<TData> monotonicBuffer,
                                                     ProcessingContextTrait context,
                                                     out int firstVisibleIndex,
                                                     out int lastVisibleIndex);

            /// <summary>
            /// Worked example: with a size of 10, a first visible index of 3 and a last visible
            /// index of 6, start is 2, end is min(10, 8) = 8 and the length is 6. That keeps
            /// indices 2 to 7, one neighbour beyond each visible edge.
            /// </summary>
            private void GetCullRange(Buffer<TData> monotonicBuffer, out int startIndex, out int sliceLength)
            {
                int bufferSize = monotonicBuffer.Size;

                int firstVisibleIndex;
                int lastVisibleIndex;

                ProcessingContextTrait proc = ProcessingContextTrait.Get(monotonicBuffer.Traits);
                // With no processing context the whole buffer counts as visible, which leads
                // Invoke to pass it through.
                if (proc == null)
                {
                    firstVisibleIndex = 0;
                    lastVisibleIndex = bufferSize - 1;
                }
                else FindVisibleRange(monotonicBuffer, proc, out firstVisibleIndex, out lastVisibleIndex);

                // Suppose the linear search finds nothing in a buffer of size 10. It yields first
                // = 10 and last = 9, so first >= size and the slice is empty. If first > last but
                // both lie inside the buffer, for example first = 4 and last = 3, the code falls
                // through to give start = 3 and length 2. Those are the two elements on either
                // side of the range.
                if (firstVisibleIndex > lastVisibleIndex)
                {
                    // either everything is visible xor nothing is visible. if nothing is visible, we simulate a
                    // calculation which yields [0, 0], and this calculation clips that range to the buffer size.
                    if (lastVisibleIndex < 0 || firstVisibleIndex >= bufferSize)
                    {
                        startIndex = 0;
                        sliceLength = 0;
                        sliceLength = Math.Min(bufferSize, sliceLength);
                        return;
                    }
                }

                startIndex = Math.Max(0, firstVisibleIndex - 1);
                int endIndex = Math.Min(bufferSize, lastVisibleIndex + 2);

                sliceLength = endIndex - startIndex;
                // Caps the length at the buffer size.
                sliceLength = Math.Min(bufferSize, sliceLength);
            }
        }

        [SuppressMessage(
            "Microsoft.Design", "CA1812:PreCullStep.BinarySearchPreCullStep<TData, TMapper, TOperations> is an internal class that is " +
                                "apparently never instantiated. If so, remove the code from the assembly. " +
                                "If this class is intended to contain only static members, make it static (Shared in Visual Basic).",
            Justification = "Moving to roslyn")]
        private sealed class BinarySearchPreCullStep<TData, TMapper, TOperations> : MonotonicSearchPreCullStep<TData>
            where TMapper : IRangeDataMapper<TData>
            where TOperations : struct, IOpComparison<TData>
        {
            public BinarySearchPreCullStep(int dimensions, int monotonicBufferIndex)
                : base(dimensions, monotonicBufferIndex) {}

            protected override void FindVisibleRange(Buffer<TData> monotonicBuffer,
                ProcessingContextTrait context,
                out int firstVisibleIndex,
                out int lastVisibleIndex)
            {
                IRangeDataMapper<TData> rangeMapper;
                // If the mapper is not a range mapper, this sets first = 0 and last = Size.
                // GetCullRange then yields start 0 and length Size, so the buffer passes through.
                if (!context.DataMapper.TryUnwrapTo<IRangeDataMapper<TData>>(out rangeMapper))
                {
                    firstVisibleIndex = 0;
                    lastVisibleIndex = monotonicBuffer.Size;
                    return;
                }

                Range<TData> range = rangeMapper.Range;

                // Any monotonicity other than Increasing is searched with the range bounds
                // swapped.
                bool ascending = MonotonicityTrait.GetMonotonicity(monotonicBuffer.Traits) == Monotonicity.Increasing;

                TData searchMinimum = ascending ? range.Minimum : range.Maximum;
                TData searchMaximum = ascending ? range.Maximum : range.Minimum;

                monotonicBuffer.BinarySearch(searchMinimum, _ops, out firstVisibleIndex);
                // The last index comes from the search position for the maximum, shifted by the
                // returned offset less one. A result where first > last is resolved in
                // GetCullRange.
                int offsetInExportedIndex = monotonicBuffer.BinarySearch(searchMaximum, _ops, out lastVisibleIndex);
                lastVisibleIndex += offsetInExportedIndex - 1;
            }

            /// <summary>
            /// There is one shared comparison instance for each closed generic type.
            /// </summary>
            private static readonly TOperations _ops = new TOperations();
        }

        [SuppressMessage(
             "Microsoft.Design", "CA1812:PreCullStep.LinearSearchPreCullStep<TData> is an internal class that is " +
                                 "apparently never instantiated. If so, remove the code from the assembly. " +
                                 "If this class is intended to contain only static members, make it static (Shared in Visual Basic).",
             Justification = "Moving to roslyn")]
        private sealed class LinearSearchPreCullStep<TData> : MonotonicSearchPreCullStep<TData>
        {

            public LinearSearchPreCullStep(int dimensions, int monotonicBufferIndex)
                : base(dimensions, monotonicBufferIndex)
            {}

            protected override void FindVisibleRange(Buffer<TData> monotonicBuffer,
                ProcessingContextTrait context,
                out int firstVisibleIndex,
                out int lastVisibleIndex)
            {
                firstVisibleIndex = 0;
                lastVisibleIndex = monotonicBuffer.Size - 1;

                IDataMapper<TData> dataMapper = context.DataMapper.UnwrapTo<IDataMapper<TData>>();

                // If no element is contained, this loop leaves firstVisibleIndex at Size.
                while (firstVisibleIndex < monotonicBuffer.Size && !dataMapper.Contains(monotonicBuffer[firstVisibleIndex]))
                    ++firstVisibleIndex;

                // The backward scan stops at firstVisibleIndex. If only one element is visible,
                // both indices end up equal.
                while (lastVisibleIndex > firstVisibleIndex && !dataMapper.Contains(monotonicBuffer[lastVisibleIndex]))
                    --lastVisibleIndex;
            }
        }
    }
}
