/*
 * Decides whether system hardware and its diagram are visible: hardware whose model content is
 * rooted is always shown together with its diagram, and everything else is left to the base
 * service's rules.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class ModuleVisibilityService : SystemDiagramContentVisibilityService
    {
        public override void SetContentVisibilityWithinDiagram(SystemHardware hardware, Restricted.SystemDiagram.SourceModel.SystemHardwareDiagram diagram)
        {
            if (hardware.SystemModelContent.IsRooted())
            {
                hardware.IsContentVisible = true;
                diagram.IsContentVisible = true;
            }
            else
            {
                base.SetContentVisibilityWithinDiagram(hardware, diagram);
            }
        }
    }
}
