using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Sets searchable properties for a <see cref="ClockKind"/> content.
    /// </summary>
    internal class ClockSearchableConfigurator : SystemModelSearchableConfigurator
    {
        /// <inheritdoc/>
        protected override void ConfigureCore(ISearchable searchable, ISystemModelContent content)
        {
            // Every clock is searchable under the same element type, the clock kind name.
            searchable.ElementType = ClockKind.Name.ToString();
        }
    }
}
