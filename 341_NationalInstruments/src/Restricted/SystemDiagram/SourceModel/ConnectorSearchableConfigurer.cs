/*
 * Turns off the replace function on searchable entries for connector content, so search can find
 * connectors but cannot replace them.
 */
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class ConnectorSearchableConfigurer : SystemModelSearchableConfigurer
    {
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            searchable.ReplaceFunction = null;
        }
    }
}
