using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Interface for System Diagram add commands that will be placed in the "Add Region Context Menu"
    /// </summary>
    public abstract class SystemDiagramAddCommandService
    {
        /// <summary>
        /// Gets the IEnumerable of AddRegionPopupElements to use for the "Add Region" context menu.
        /// </summary>
        /// <param name="parentProcess">the Parent process</param>
        protected abstract IEnumerable<AddRegionPopupElement> GetAddRegionPopupElements(IProcess parentProcess);

        /// <summary>
        /// merge the incoming popup elements with any registered Commands.
        /// </summary>
        public static IEnumerable<AddRegionPopupElement> AggregateAddRegionPopupElements(IEnumerable<AddRegionPopupElement> alreadyExistingElements, IProcess process)
        {
            var services = process.QueryService<SystemDiagramAddCommandService>();
            // IDs are excluded up front and then added as elements are kept, so each unique ID
            // shows up at most once.
            var uniqueIdsToExclude = services.SelectMany(s => s.UniqueIdsToExclude(process)).ToHashSet();

            IEnumerable<AddRegionPopupElement> listOfAddCommands = services.SelectMany(s => s.GetAddRegionPopupElements(process));
            var retVal = new List<AddRegionPopupElement>();
            // Existing elements go first, so when two share an ID the existing one wins over a
            // service-supplied one.
            foreach (var element in alreadyExistingElements.Concat(listOfAddCommands))
            {
                var uniqueId = element.PaletteElement.UniqueId;
                if (!uniqueIdsToExclude.Contains(uniqueId))
                {
                    retVal.Add(element);
                    uniqueIdsToExclude.Add(uniqueId);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Virtual method to specify a subset of nodes that should be excluded from the generated list (due to duplicate Unique ID)
        /// </summary>
        /// <param name="process">the Parent Process</param>
        protected virtual IEnumerable<string> UniqueIdsToExclude(IProcess process)
        {
            return Enumerable.Empty<string>();
        }
    }
}
