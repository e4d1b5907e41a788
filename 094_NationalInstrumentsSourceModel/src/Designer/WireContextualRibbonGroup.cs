/*
 * Builds a ribbon group whose buttons run wire-editing commands, tying each button declared in the
 * markup to one static command on WireControl: branch, segment or whole-wire selection, deleting
 * selected segments, and wire cleanup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Interaction logic for WireContextualRibbonGroup.xaml
    /// </summary>
    public partial class WireContextualRibbonGroup : RibbonGroup
    {
        public WireContextualRibbonGroup()
        {
            this.InitializeComponent();
            // The named button fields are only assigned when InitializeComponent loads the markup,
            // so the commands must be bound after that call.
            _selectBranchButton.Command = NationalInstruments.SourceModel.Designer.WireControl.SelectBranchCommand;
            _selectSegmentButton.Command = NationalInstruments.SourceModel.Designer.WireControl.SelectSegmentCommand;
            _selectAllButton.Command = NationalInstruments.SourceModel.Designer.WireControl.SelectWireCommand;
            _deleteButton.Command = NationalInstruments.SourceModel.Designer.WireControl.DeleteSelectedSegmentsCommand;
            _wireCleanButton.Command = NationalInstruments.SourceModel.Designer.WireControl.CleanupWireCommand;
        }

    }
}
