using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Search
{
    /// <summary>
    /// <para>Provides information about the features that the the <see cref="ISearchCommander"/> supports.</para>
    /// </summary>
    public interface ISearchFeatureSet
    {
        /// <summary>
        /// Gets whether or not the Project Root is supported.
        /// </summary>
        /// <remarks>
        /// <para>If not supported, the search commander will not include project root in its results.</para>
        /// </remarks>
        bool SupportSearchProjectRoot { get; }
    }
}
