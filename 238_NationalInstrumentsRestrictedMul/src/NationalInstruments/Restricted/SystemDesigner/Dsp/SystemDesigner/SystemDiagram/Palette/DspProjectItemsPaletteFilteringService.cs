/*
 * Answers Yes when a project item is offered to the palette of the same content it came from, and
 * otherwise leaves the decision open.
 */
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDesigner.Dsp.SystemDesigner.SystemDiagram.Palette
{
    /// <summary>
    /// Project items palette filtering service for DSP
    /// </summary>
    public class DspProjectItemsPaletteFilteringService : ProjectItemsPaletteFilteringServiceBase
    {
        /// <inheritdoc />
        protected override ProjectItemsPaletteFilteringServiceResult DoShouldAddToPalette(
            ISystemModelContent source,
            ISystemModelContent destination)
        {
            if (source.Equals(destination))
            {
                return ProjectItemsPaletteFilteringServiceResult.Yes;
            }

            // The service returns Defer rather than No, so it never excludes an item on its own.
            return ProjectItemsPaletteFilteringServiceResult.Defer;
        }
    }
}
