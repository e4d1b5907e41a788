using System.Linq;

using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Configures the <see cref="ISearchable"/> of a <see cref="ISystemModelContent"/>.
    /// This configurer will only modify the child element(s) of an <see cref="ISearchable"/>.
    /// </summary>
    internal class DefaultSearchableConfigurer : SystemModelSearchableConfigurer
    {
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            // Children are cleared unconditionally, so search never descends into this content's
            // child elements.
            searchable.ChildElements = Enumerable.Empty<Element>();
        }
    }
}
