/*
 * A launcher leaf factory, exported under its GUID key, that wraps each leaf model in a
 * SystemDesignTemplateLeafViewModel along with the composition host.
 */
using NationalInstruments.Composition;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SystemDiagram.Launcher;

namespace NationalInstruments.Restricted.SystemDiagram.Launcher
{
    [ExportLeafFactory("{7B498882-3276-4C51-A84A-D835178F080B}")]
    public class SystemDesignTemplatesLeafFactory : ILeafFactory
    {
        public ILauncherLeafViewModel CreateLeaf(ILauncherLeafModel leafModel, ICompositionHost host)
        {
            return new SystemDesignTemplateLeafViewModel(leafModel, host);
        }
    }
}
