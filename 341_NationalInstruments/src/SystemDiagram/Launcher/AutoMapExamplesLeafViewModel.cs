/*
 * Launcher leaf for system design examples. After the base handler creates the project, it finds
 * the system diagram definition. It then strips the stored scroll and zoom settings and sets the
 * pan-to-default-padding format flag.
 */
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Launcher
{

    internal sealed class AutoMapExamplesLeafViewModel : ExampleLeafViewModel
    {
        public AutoMapExamplesLeafViewModel(ILauncherLeafModel model, ICompositionHost host) : base(model, host)
        {
        }
        protected override void OnProjectCreated(Project project)
        {
            base.OnProjectCreated(project);

            SystemDesignDefinition sysDiagDef = project.FindSystemDiagramDefinition();
            // A project without a system diagram definition is left as the base handler created
            // it.
            if (sysDiagDef != null)
            {
                sysDiagDef.RemoveSystemDiagramScrollAndZoomSettings();
                // The compound OR keeps any format flags that are already set.
                sysDiagDef.DocumentFormatOptions |= SystemDiagramInitializeFormatOptions.PanToDefaultPadding;
            }
        }
    }
}
