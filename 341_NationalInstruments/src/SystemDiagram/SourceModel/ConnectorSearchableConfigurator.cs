using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This class handles the configuration of the search plugin for the Connector ports.
    /// </summary>
    internal sealed class ConnectorSearchableConfigurator : SystemModelSearchableConfigurator
    {
        /// <inheritdoc />
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            // Clearing the replace function lets connector ports be found by search but not
            // changed by search-and-replace.
            searchable.ReplaceFunction = null;
        }
    }
}
