using System;

using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Flags whether a given palette item should should be in the palette.
    /// </summary>
    public interface IProjectItemsPaletteFilteringService : IAggregateProcessServices<IProjectItemsPaletteFilteringService>
    {
        /// <summary>
        /// Determines whether to allow or exclude a given palette item.
        /// </summary>
        /// <param name="source">The reusable bundle or application</param>
        /// <param name="destination">The possible parent of the palette item</param>
        /// <returns>true if the given item should be added to the palette.</returns>
        ProjectItemsPaletteFilteringServiceResult ShouldAddToPalette(
            ISystemModelContent source,
            ISystemModelContent destination);
    }

    /// <summary>
    /// Specifies whether the found processes should be included in the palette.
    /// </summary>
    public enum ProjectItemsPaletteFilteringServiceResult
    {
        /// <summary>
        /// Leave the decision to other services.
        /// </summary>
        Defer,

        /// <summary>
        /// Include items in the palette.
        /// </summary>
        Yes,

        /// <summary>
        /// Exclude items from the palette.
        /// </summary>
        No
    }
}
