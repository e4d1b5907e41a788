using NationalInstruments.Composition;
using NationalInstruments.Shell.Launcher.Model;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Delegate for creating an examples category leaf
    /// </summary>
    public delegate ILauncherLeafViewModel ExamplesLeafCreator(ILauncherLeafModel leafModel, ICompositionHost host);
}
