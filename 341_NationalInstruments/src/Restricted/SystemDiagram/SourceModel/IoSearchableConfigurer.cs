/*
 * Sets the element type that search reports for I/O content to the I/O kind's name; nothing else
 * about the entry is changed here.
 */
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class IoSearchableConfigurer : SystemModelSearchableConfigurer
    {
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            searchable.ElementType = IOKind.Name.ToString();
        }
    }
}
