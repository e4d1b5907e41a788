/*
 * Code-behind for the buffer-depth configuration page. After loading its XAML it attaches info
 * tips to the calculated and override sub-grids, using each label's content as the title along
 * with a help identifier.
 */
using NationalInstruments.ContextualHelp;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// Interaction logic for WireBufferDepthConfigurationPageView.xaml
    /// </summary>
    public partial class WireBufferDepthConfigurationPageView : UserControl
    {
        public WireBufferDepthConfigurationPageView()
        {
            InitializeComponent();

            // If a label's content is not a string, the `as` cast yields null and that null is
            // passed as the title.
            InfoTipProvider.SetupInfoTipForDialogElement(CalculatedSizeSubGrid, CalculatedSizeLabel.Content as string,
                                                         "NI.LabVIEW.DspDiagram[MRD]:WireBufferDepthDialog.Calculated");
            InfoTipProvider.SetupInfoTipForDialogElement(OverrideSizeSubGrid, OverrideBufferDepth.Content as string,
                                                         "NI.LabVIEW.DspDiagram[MRD]:WireBufferDepthDialog.Override");
        }
    }
}
