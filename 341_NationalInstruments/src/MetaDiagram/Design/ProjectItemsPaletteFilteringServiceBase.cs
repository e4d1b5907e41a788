using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Flags whether a given palette item should should be in the palette.
    /// </summary>
    public abstract class ProjectItemsPaletteFilteringServiceBase : IProjectItemsPaletteFilteringService
    {
        /// <summary>
        /// Creates a base filtering service.
        /// </summary>
        protected ProjectItemsPaletteFilteringServiceBase()
        {
            // The service registers itself first, so the aggregated list is never empty and its
            // own answer always counts.
            _aggregatedServices.Add(this);
        }

        private readonly List<IProjectItemsPaletteFilteringService> _aggregatedServices = new List<IProjectItemsPaletteFilteringService>();

        /// <inheritdoc />
        public void Aggregate(IProjectItemsPaletteFilteringService service)
        {
            // Duplicates are not filtered, so adding the same service twice puts it in the list
            // twice.
            _aggregatedServices.Add(service);
        }

        /// <inheritdoc />
        public ProjectItemsPaletteFilteringServiceResult ShouldAddToPalette(ISystemModelContent source, ISystemModelContent destination)
        {
            // Starts at Defer so that the first answer other than Defer becomes the result.
            var result = ProjectItemsPaletteFilteringServiceResult.Defer;
            foreach (var addToPalette in _aggregatedServices.Select((service) =>
            {
                return service == this ? DoShouldAddToPalette(source, destination) : service.ShouldAddToPalette(source, destination);
            }))
            {
                // A Defer result is replaced by the next answer. For example, the answers Defer,
                // Yes give Yes.
                if (result == ProjectItemsPaletteFilteringServiceResult.Defer)
                {
                    result = addToPalette;
                }
                else
                {
                    // Once a result is set, every later answer must match it. For example, Yes
                    // followed by No trips this assert and still returns Yes.
                    Log.Assert(3055966151, result == addToPalette, "Incompatible ProjectItemPaletteFilterService results.");
                }
            }
            // This stays Defer only when every answer was Defer.
            return result;
        }

        /// <summary>
        /// Determines whether to allow or exclude a given palette item.
        /// </summary>
        /// <param name="source">The reusable bundle or application</param>
        /// <param name="destination">The possible parent of the palette item</param>
        /// <returns>true if the given item should be added to the palette</returns>
        protected abstract ProjectItemsPaletteFilteringServiceResult DoShouldAddToPalette(
            ISystemModelContent source,
            ISystemModelContent destination);
    }
}
