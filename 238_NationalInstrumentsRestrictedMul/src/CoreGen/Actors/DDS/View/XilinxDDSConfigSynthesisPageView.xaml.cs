/*
 * Code-behind for the synthesis page of the DDS configuration dialog: after the markup is loaded,
 * it attaches an info tip to each control, captioned by that control's label and tied to a help
 * key.
 */
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS.View
{
    /// <summary>
    /// Interaction logic for XilinxDdsConfigSynthesisPageView.xaml
    /// </summary>
    public partial class XilinxDDSConfigSynthesisPageView
    {
        /// <summary>
        /// Names of controls declared in the XAML, matching the generated fields that the
        /// constructor uses.
        /// </summary>
        public const string FrequencyResolution = "FrequencyResolutionControl";
        public const string PhaseIncrementNormalized = "PhaseIncrementNormalizedControl";
        public const string PhaseOffsetNormalized = "PhaseOffsetNormalizedControl";

        /// <summary>
        /// Initializes a new instance of the <see cref="XilinxDDSConfigSynthesisPageView"/> class.
        /// </summary>
        public XilinxDDSConfigSynthesisPageView()
        {
            // Must run first, because it creates the named elements that the calls below read.
            InitializeComponent();
            // Content as string gives null when a label's content is not plain text, so the tip
            // then has no caption.
            InfoTipProvider.SetupInfoTipForDialogElement(DesignClockRateControl, DesignClockRateLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:DDS4.ConfigDialog.DesignClockRate");
            InfoTipProvider.SetupInfoTipForDialogElement(FrequencyResolutionControl, FrequencyResolutionLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:DDS4.ConfigDialog.FrequencyResolution");
            // The checkbox carries its own caption, so its Content stands in for a separate label.
            InfoTipProvider.SetupInfoTipForDialogElement(PhaseIncrementConstantCheckbox, PhaseIncrementConstantCheckbox.Content as string, "NI.LabVIEW.DspDiagram[MRD]:DDS4.ConfigDialog.PhaseIncrementConstantCheckbox");
            InfoTipProvider.SetupInfoTipForDialogElement(PhaseIncrementFrequencyControl, PhaseIncrementFrequencyLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:DDS4.ConfigDialog.PhaseIncrementFrequencyControl");
            InfoTipProvider.SetupInfoTipForDialogElement(PhaseIncrementNormalizedControl, PhaseIncrementNormalizedLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:DDS4.ConfigDialog.PhaseIncrementNormalized");
            InfoTipProvider.SetupInfoTipForDialogElement(PhaseOffsetRadiansControl, PhaseOffsetRadiansLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:DDS4.ConfigDialog.PhaseOffsetRadians");
            InfoTipProvider.SetupInfoTipForDialogElement(PhaseOffsetNormalizedControl, PhaseOffsetNormalizedLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:DDS4.ConfigDialog.PhaseOffsetNormalized");
        }
    }
}
