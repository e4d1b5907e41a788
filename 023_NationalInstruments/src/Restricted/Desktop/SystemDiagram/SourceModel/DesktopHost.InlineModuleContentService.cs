/*
 * Specializes the hardware content service for an inline module on the desktop host, reporting
 * inline mode and a fixed bottom spacing.
 */
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.SourceModel
{
    internal class DesktopHostInlineModuleContentService : SystemHardwareContentService
    {
        public override float BottomSpacing
        {
            get
            {
                // A constant of 6, with no base or per-instance calculation.
                return 6F;
            }
        }

        public override bool InlineModule
        {
            get
            {
                return true;
            }
        }
    }
}
