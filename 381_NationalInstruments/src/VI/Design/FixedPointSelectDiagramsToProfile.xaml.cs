/*
 * Builds a dialog panel for choosing diagrams to profile. After the XAML content is created, the
 * select-all checkbox and the diagram list each get an info tip from a localized string and a help
 * identifier.
 */
using System.Windows.Controls;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Interaction logic for FixedPointSelectDiagramsToProfile.xaml
    /// </summary>
    public partial class FixedPointSelectDiagramsToProfile : UserControl
    {
        public FixedPointSelectDiagramsToProfile()
        {
            // Must run first, because _selectAllCheckbox and _diagrams are only created here.
            InitializeComponent();

            NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(_selectAllCheckbox,
                NationalInstruments.LabVIEW.VI.Designer.Resources.VIMethodCallViewModelStrings.FixedPointSelectDiagramsToProfile_SelectAllDiagramsToProfileToolTip,
                "NI.FixedPointConversionCommands:ProfileDialog.SelectAllCheckbox");

            // The identifier shares the command domain prefix with the checkbox identifier above.
            NationalInstruments.ContextualHelp.InfoTipProvider.SetupInfoTipForDialogElement(_diagrams,
                NationalInstruments.LabVIEW.VI.Designer.Resources.VIMethodCallViewModelStrings.FixedPointSelectDiagramsToProfile_DiagramsToProfileToolTip,
                "NI.FixedPointConversionCommands:ProfileDialog.Diagrams");
        }
    }
}
