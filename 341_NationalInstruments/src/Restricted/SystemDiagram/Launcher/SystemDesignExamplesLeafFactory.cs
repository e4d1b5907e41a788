/*
 * A launcher leaf factory, exported under its GUID key, that wraps each leaf model in an
 * AutomapExamplesLeafViewModel along with the composition host.
 */
using NationalInstruments.Composition;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SystemDiagram.Launcher;

namespace NationalInstruments.Restricted.SystemDiagram.Launcher
{
    [ExportLeafFactory("{7B34A7FE-79F3-4ADD-AD7E-D434DBE33850}")]
    public class SystemDesignExamplesLeafFactory : ILeafFactory
    {
        public ILauncherLeafViewModel CreateLeaf(ILauncherLeafModel leafModel, ICompositionHost host)
        {
            return new AutomapExamplesLeafViewModel(leafModel, host);
        }
    }
}
