/*
 * Launcher template entry, exported through MEF under the "ProvidesLauncherTemplateContent"
 * contract with its own identifier. It has no leaf model. Opening its overlay runs the command
 * that shows the hardware in a new project.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.Launcher
{
    /// <summary>
    /// Launcher template entry that shows the hardware in a new project.
    /// </summary>
    [Export("ProvidesLauncherTemplateContent", typeof(ILauncherLeafViewModel))]
    [PartMetadata("ExportIdentifier", "{933C245D-6C4F-448E-A269-898E2A254AC4}")]
    internal sealed class ViewHardwareTemplateViewModel : BaseLauncherLeafViewModel, ILauncherPageComponentViewModel
    {
        /// <summary>
        /// MEF calls this constructor with the host; null is passed to the base because the entry
        /// has no leaf model.
        /// </summary>
        [ImportingConstructor]
        public ViewHardwareTemplateViewModel(ICompositionHost host) : base(null, host)
        {
        }

        public override string Title => LocalizedStrings.LauncherHardwareTemplateTitle;

        public override string Description => LocalizedStrings.LauncherHardwareTemplateDescription;

        public override double Weight => 0.2;

        /// <summary>
        /// This view model is passed as the command's first argument with null as the second, and
        /// true is returned after the command runs.
        /// </summary>
        public override bool OnOverlayControlOpened()
        {
            SystemDiagramCommands.ShowHardwareInNewProject.Execute(this, null);
            return true;
        }
    }
}
