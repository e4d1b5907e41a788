using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// Describes the result of an envoy load attempt
    /// </summary>
    public class EnvoyLoadResult : Disposable
    {
        /// <summary>
        /// The rooted element for a search, if one is available.
        /// </summary>
        public Element RootForSearch { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rootForSearch"></param>
        public EnvoyLoadResult(Element rootForSearch)
        {
            // This may be null when no document could be loaded.
            RootForSearch = rootForSearch;
        }
    }
}
