/*
 * Ribbon group for one project source file: the constructor keeps the file reference it is given,
 * and the delete button's handler deletes that file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Divelements.SandRibbon;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    public partial class FallbackProjectRibbonGroup : NationalInstruments.ShellControls.Ribbon.RibbonGroup
    {
        SourceFileReference _document;

        public FallbackProjectRibbonGroup(SourceFileReference document)
        {
            this.InitializeComponent();
            _document = document;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void _projectDeleteButton_Activate(object sender, ActivateEventArgs e)
        {
            // This acts on the reference captured at construction, so targeting another file needs
            // a new group.
            _document.Delete();
        }
    }
}
