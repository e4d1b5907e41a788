using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// Searching extension that provides information about search cache files.
    /// </summary>
    [Export(typeof(IProvideProjectInformation))]
    public class UserSettingsSerializerProjectInformation : IProvideProjectInformation
    {
        /// <summary>
        /// Enumerates project extensions in a project.
        /// </summary>
        /// <param name="host">The host providing the required services.</param>
        /// <returns>Enumerable of project file extensions</returns>
        public IList<string> GetProjectExtensions(ICompositionHost host)
        {
            // The literals repeat TextIndexType and ObjectIndexType; if either constant changes,
            // these strings must change too, or the listed extensions no longer match the index
            // caches.
            return new[] { ProjectContentIndexPluginForText.GetIndexCacheExtension("Text"), ProjectContentIndexPluginForObject.GetIndexCacheExtension("Object") };
        }
    }
}
