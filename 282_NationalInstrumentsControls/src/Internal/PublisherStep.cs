using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Pipeline Step that publishes the observed data.
    /// </summary>
    internal sealed class PublisherStep : IPipelineStep
    {
        /// <summary>
        /// Creates a new Cached Publisher step.
        /// </summary>
        /// <param name="dimensions">Dimensions of the data to be published by this publisher.</param>
        public PublisherStep(int dimensions)
        {
            // Declares a single contract of the given dimensions with one output.
            this.Contracts = PipelineContractCollection.ForSingleContract(
                new PipelineContract(dimensions, 1),
                true);
        }

        public PipelineContractCollection Contracts { get; }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Ownership transferred to receiver.")]
        public void Invoke(PipelineDataSet data)
        {
            var retData = PlotData.Empty;
            var digitalDataIndex = -1;

            IList<IBuffer> buffers = data.ExtractAll<IBuffer>();
            // Mappers stay index-aligned with buffers until the digital buffer is removed from
            // both lists together.
            IList<IDataMapper> mappers = new IDataMapper[buffers.Count];
            // The collection wraps only the non-null buffers, and its using block disposes it once
            // the loop ends.
            using (var dataBuffers = new BufferCollection(buffers.WhereNotNull()))
            {
                for (var i = 0; i < buffers.Count; i++)
                {
                    var readableBuffer = buffers[i];
                    // The loop stops at the first buffer whose replacement is relative data, and
                    // that replacement is published in place of every buffer.
                    if (ReplaceUnmappedData(readableBuffer, out retData))
                    {
                        // Dispose the current buffers because we're not returning them as processing results.
                        // We should dispose these buffers in general but because we're going to
                        // replace these buffers with empty arrays there is no reason to.
                        // We are only doing this to stop unnecessary unmapped memory consumption.
                        // Disposing of the buffer will cause CachingResultHandler to publish new pipeline result another time with empty arrays.
                        BufferLifetimeOperations.BuffersOnly.DisposeAllBuffers(buffers);
                        // A null value marks the bail-out so that no plot data is built from
                        // buffers that have been disposed.
                        buffers = null;
                        break;
                    }

                    // Pipeline-only traits, namely the processing context and cache traits, are
                    // stripped from the readable copy.
                    buffers[i] = readableBuffer.GetReadable(_removePipelineTraits);
                    // The context is read from the original buffer, because the readable copy no
                    // longer carries it.
                    var traitValue = ProcessingContextTrait.Get(readableBuffer.Traits);
                    // Use the cloned mapper if available, if not use what we were sent
                    mappers[i] = (traitValue.SourceMapper as IDataMapper) ?? traitValue.OriginalDataMapper;
                    if (readableBuffer is Buffer<DigitalSample>)
                    {
                        digitalDataIndex = i;
                    }
                }
            }

            if (buffers != null)
            {
                IBufferCollection temp;
                // The unit of the first buffer decides the collection type for all of them.
                if (buffers[0].Unit is RelativeValueUnit)
                {
                    if (digitalDataIndex >= 0)
                    {
                        var digitalData = GuardExtensions.AssertType<Buffer<DigitalSample>>(buffers[digitalDataIndex]);

                        // remove the digital data and store it in the traitSet
                        buffers = buffers.ToList();
                        mappers = mappers.ToList();
                        // Removing the digital buffer shifts later indices. The cast below then
                        // requires every remaining buffer to be Buffer<double>.
                        buffers.RemoveAt(digitalDataIndex);
                        mappers.RemoveAt(digitalDataIndex);
                        // The digital data travels as a trait on the first remaining buffer
                        // instead of as a series.
                        buffers[0].Traits.Add(new NamedValueTrait(BufferExtensions.DigitalData, digitalData));
                    }

                    temp = new RelativeDataCollection(buffers.Cast<Buffer<double>>());
                }
                else
                {
                    temp = new BufferCollection(buffers);
                }

                retData = new PlotData(temp, mappers);
            }

            data.Publish(0, retData);
        }

        public override string ToString()
        {
            return "{0}: {1}".FormatWithCurrentCulture(this.GetType().Name, this.Contracts.Summary);
        }

        private static readonly System.Func<Trait, Trait> _removePipelineTraits = t =>
        {
            if (t is ProcessingContextTrait)
            {
                return null;
            }

            return CachingServiceTrait.FilterCacheTraits(t);
        };

        /// <summary>
        /// Replaces data that was not mapped successfully.
        /// </summary>
        private static bool ReplaceUnmappedData(IBuffer buffer, out PlotData dataReplacement)
        {
            // The result reports true only when the chosen PlotData holds a
            // RelativeDataCollection, which depends on how each PlotData constant is defined.
            if (buffer == null)
            {
                dataReplacement = PlotData.EmptyRelativeData;
            }
            else if (buffer.Size > 1)
            {
                dataReplacement = PlotData.Empty;
            }
            else if (MathUtility.HasBooleanTrait(buffer.Traits, BufferExtensions.IgnoredDataUpdate))
            {
                dataReplacement = PlotData.IgnoredRelativeData;
            }
            else if (MathUtility.HasBooleanTrait(buffer.Traits, BufferExtensions.VolatileDataDisposed))
            {
                dataReplacement = PlotData.InvalidRelativeData;
            }
            else
            {
                // A single-element buffer with no special trait maps to PlotData.Empty, while an
                // empty buffer maps to empty relative data.
                if (buffer.Size == 0)
                {
                    dataReplacement = PlotData.EmptyRelativeData;
                }
                else
                {
                    dataReplacement = PlotData.Empty;
                }
            }

            return dataReplacement.Data is RelativeDataCollection;
        }
    }
}
