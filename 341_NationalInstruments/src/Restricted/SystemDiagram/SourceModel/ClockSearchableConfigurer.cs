/*
 * Sets the element type that search reports for clock content to the clock kind's name; nothing
 * else about the entry is changed here.
 */
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class ClockSearchableConfigurer : SystemModelSearchableConfigurer
    {
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            searchable.ElementType = ClockKind.Name.ToString();
        }
    }
}
