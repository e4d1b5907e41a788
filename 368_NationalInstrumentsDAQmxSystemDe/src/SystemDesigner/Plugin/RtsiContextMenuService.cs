/*
 * Adds the command that removes an RTSI cable to every context menu this service builds, whatever
 * content, arguments or edit site are passed in.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDesigner.Plugin
{
    internal class RtsiContextMenuService : SystemHardwareContextMenuService
    {
        public override void OnCreateContextMenu(
            ISystemModelContent content,
            CreateContextMenuRoutedEventArgs args,
            DocumentEditSite site)
        {
            args.Add(RtsiCommandContentService.RemoveRtsiCableCommand);
        }
    }
}
