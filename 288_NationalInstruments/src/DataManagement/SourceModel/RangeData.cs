using System.Collections.ObjectModel;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Base class for abstracting a data source that contains plots to be displayed.
    /// </summary>
    public abstract class RangeData : IQueryService
    {
        /// <summary>
        /// Gets the maximum number of samples in all the plots.
        /// </summary>
        public abstract long MaxSamples { get; }

        /// <summary>
        /// Gets the number of plots of this data.
        /// </summary>
        public abstract long PlotCount { get; }

        /// <summary>
        /// Gets the total range of this data's plots.
        /// </summary>
        public abstract IRange GetTotalRange(bool ignoreStartTime);

        /// <summary>
        /// Gets the plot properties.
        /// </summary>
        public abstract Collection<PlotMetadata> PlotProperties { get; }

        /// <summary>
        /// Creates a new data block reader.
        /// </summary>
        /// <param name="sampleRange">The sample range needed to be read within each plot.</param>
        /// <param name="plotRange">The total number of plots to be read.</param>
        public abstract DataBlockReader CreateReader(SampleRange sampleRange, Range<int> plotRange);

        /// <inheritdoc/>
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            // Returns this object when it implements T, otherwise null in the result. Subclasses
            // override this to expose further services. Callers should not assume a service exists
            // without checking the result.
            return new QueryResult<T>(this as T);
        }
    }
}
