/*
 * Hardware content service for desktop hosts, bound to the system diagram definition keyword. It
 * reports a bottom spacing of 6 and asks for the module to be shown inline.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.SourceModel
{
    class DesktopHostDesignContentService : SystemHardwareContentService
    {
        public DesktopHostDesignContentService() :
            base()
        {
            BindsToKeywords = new []{new BindingKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")};
        }

        public override float BottomSpacing
        {
            get { return 6f; }
        }

        public override bool InlineModule
        {
            get { return true; }
        }
    }
}
