/*
 * Hardware content service bound to the SystemManagementDefinition keyword. It answers false to
 * every ShouldCreateContent query, whatever content it is given.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.SourceModel
{
    class DesktopHostLiveContentService : SystemHardwareContentService
    {
        public DesktopHostLiveContentService() :
            base()
        {
            BindsToKeywords = new[] { new BindingKeyword("SystemManagementDefinition") };
        }

        public override bool ShouldCreateContent(ISystemModelContent systemModelContent)
        {
            return false;
        }
    }
}
