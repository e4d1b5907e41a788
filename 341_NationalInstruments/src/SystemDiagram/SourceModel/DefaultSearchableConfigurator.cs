using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Instances of this type are used to configure ISearchable objects
    /// to provide default behavior such as adding an empty collection for child elements.
    /// </summary>
    internal sealed class DefaultSearchableConfigurator : SystemModelSearchableConfigurator
    {
        /// <inheritdoc />
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            // Searchables get an empty child list, never null, so callers can enumerate it without
            // checking.
            searchable.ChildElements = Enumerable.Empty<Element>();
        }
    }
}
