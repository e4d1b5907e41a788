/*
 * Two launcher leaf factories, exported under distinct identifiers, that turn leaf models into
 * view models. The templates factory creates a SystemDesignTemplateLeafViewModel and the examples
 * factory creates an AutoMapExamplesLeafViewModel. Each passes the leaf model and composition host
 * through unchanged.
 */
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.Launcher
{
    [ExportLeafFactory("{7B498882-3276-4C51-A84A-D835178F080B}")]
    internal sealed class SystemDesignTemplatesLeafFactory : ILeafFactory
    {
        public ILauncherLeafViewModel CreateLeaf(ILauncherLeafModel leafModel, ICompositionHost host)
        {
            // The two-argument constructor passes true for createUnsaved to the template base.
            return new SystemDesignTemplateLeafViewModel(leafModel, host);
        }
    }

    [ExportLeafFactory("{7B34A7FE-79F3-4ADD-AD7E-D434DBE33850}")]
    internal sealed class SystemDesignExamplesLeafFactory : ILeafFactory
    {
        public ILauncherLeafViewModel CreateLeaf(ILauncherLeafModel leafModel, ICompositionHost host)
        {
            // Example projects get the scroll and zoom reset that AutoMapExamplesLeafViewModel
            // applies after creation.
            return new AutoMapExamplesLeafViewModel(leafModel, host);
        }
    }
}
