using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Aggregates the providers of an process backed element and provides a single instance aggregation support.
    /// </summary>
    public abstract class ProcessBackedPaletteAggregatingServiceBase
        : IProvideProcessBackedPaletteContent, IAggregateProcessServices<IProvideProcessBackedPaletteContent>
    {
        /// <summary>
        /// Initialize the aggregating service
        /// </summary>
        protected ProcessBackedPaletteAggregatingServiceBase()
        {
            // Add us to the list of aggregated services.
            _aggregatedServices.Add(this);
        }

        /// <summary>
        /// Aggregates the providers of an element palette.
        /// </summary>
        /// <param name="content">The content being provided.</param>
        /// <param name="paletteName">The palette name.</param>
        /// <param name="paletteManager">The palette manager.</param>
        public async Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(ISystemModelContent content, string paletteName, IFacadeBackedPaletteManager paletteManager)
        {
            var paletteElements = new List<PaletteElement>();
            foreach (var processBackedPaletteProvider in _aggregatedServices)
            {
                // Aggregate stores null for any service that is not a
                // ProcessBackedPaletteAggregatingServiceBase, so those entries are skipped here.
                if (processBackedPaletteProvider != null)
                {
                    // The constructor puts this instance in its own list, so its own
                    // DoGetPaletteElementsAsync output is included along with the aggregated
                    // services, in the order they were added.
                    paletteElements.AddRange((await processBackedPaletteProvider.DoGetPaletteElementsAsync(content, paletteName, paletteManager)).Cast<PaletteElement>());
                }
            }

            return paletteElements;
        }

        /// <summary>
        /// Get the generated unique Id for this element, given the relative location of the element in the palette.
        /// </summary>
        /// <param name="paletteManager">The palette manager.</param>
        /// <param name="content">The model content element provided by this service.</param>
        public virtual string GetPaletteItemUniqueId(IFacadeBackedPaletteManager paletteManager, ISystemModelContent content)
        {
            // The palette id is joined to the content's id with no separator, so the id is stable
            // only while both parts stay stable.
            return paletteManager.PaletteUniqueId + DiagramProjectItemsPaletteUniqueIdUtilities.GetUniqueId(content);
        }

        /// <summary>
        /// Implement in derived classes to contributed content to the palette.
        /// </summary>
        /// <param name="content">The content being provided.</param>
        /// <param name="paletteName">The palette name.</param>
        /// <param name="paletteManager">The palette manager.</param>
        protected abstract Task<IEnumerable<PaletteElement>> DoGetPaletteElementsAsync(ISystemModelContent content, string paletteName, IFacadeBackedPaletteManager paletteManager);

        /// <summary>
        /// Track an aggregated service for GetPaletteElementsAsync.
        /// </summary>
        /// <param name="service">The service to aggregate.</param>
        public void Aggregate(IProvideProcessBackedPaletteContent service)
        {
            // The cast gives null for any other implementation, so that service's content is
            // silently dropped. Adding the same service twice makes its elements appear twice.
            _aggregatedServices.Add(service as ProcessBackedPaletteAggregatingServiceBase);
        }

        /// <summary>
        /// List of all services of contribute content.
        /// </summary>
        private readonly List<ProcessBackedPaletteAggregatingServiceBase> _aggregatedServices = new List<ProcessBackedPaletteAggregatingServiceBase>();
    }
}
