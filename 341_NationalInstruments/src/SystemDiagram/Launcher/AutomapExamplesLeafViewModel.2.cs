using NationalInstruments.Composition;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.Launcher
{
    /// <summary>
    /// An example leaf view model which downloads the project and removes settings that influence automapping behavior.
    /// </summary>
    public class AutomapExamplesLeafViewModel : ExampleLeafViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AutomapExamplesLeafViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="host">The host.</param>
        public AutomapExamplesLeafViewModel(ILauncherLeafModel model, ICompositionHost host)
            : base(model, host)
        {
        }

        /// <inheritdoc/>
        protected override void OnProjectCreated(Project project)
        {
            // The base runs first so the project is fully set up before its settings are removed.
            base.OnProjectCreated(project);

            // The goal of this class is to have the project we download work like it did
            // before the feature for saving the settings was implemented. To do so, we have to
            // delete the settings and enable panning to the default padding
            var systemDiagram = project.FindSystemDiagramDefinition();
            // This call comes before the null check below, so the check does not protect it.
            systemDiagram.RemoveSystemDiagramScrollAndZoomSettings();
            if (systemDiagram != null)
            {
                // Adds the pan flag while keeping the other format options already set.
                systemDiagram.DocumentFormatOptions |= SystemDiagramInitializeFormatOptions.PanToDefaultPadding;
            }
        }
    }
}
