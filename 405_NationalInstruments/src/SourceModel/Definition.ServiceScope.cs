using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new: 341's system diagram asks a definition for the service scope it stands in, to query the services its
    // envoys inherit.
    public partial class Definition
    {
        /// <summary>
        /// Gets the service scope the definition stands in: that of the envoy that holds or references it (a scoping
        /// envoy answers the services its scope inherits), or null while it stands in none.
        /// </summary>
        public IServiceScope ServiceScope => ElementServices?.ServiceScope;
    }
}
