/*
 * Rooted module content is always shown, making both the hardware and its diagram visible;
 * unrooted modules fall back to the terminal-connection rules of the base service.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Visibility service for modules: rooted modules always show their content.
    /// </summary>
    internal class ModuleVisibilityService : SystemDiagramContentVisibilityService
    {
        /// <inheritdoc/>
        public override void SetContentVisibilityWithinDiagram(SystemHardware hardware, SystemHardwareDiagram diagram)
        {
            if (hardware.SystemModelContent.IsRooted())
            {
                hardware.IsContentVisible = true;
                diagram.IsContentVisible = true;
                // Returning here keeps the base logic from changing visibility for rooted modules.
                return;
            }

            base.SetContentVisibilityWithinDiagram(hardware, diagram);
        }
    }
}
