/*
 * Builds the transform page of the FFT configuration dialog from its XAML and attaches an info tip
 * to each configuration control. Each tip pairs a control with a caption, usually the text of its
 * label, and a contextual-help key.
 */
using System.Windows;
using System.Windows.Controls;

using NationalInstruments.ContextualHelp;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT.View
{
	/// <summary>
	/// XilinxDspFFT Configuration Dialog - FFT page View
	/// </summary>
    public partial class XilinxFFTConfigTransformPageView : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="XilinxFFTConfigTransformPageView"/> class.
		/// </summary>
		public XilinxFFTConfigTransformPageView()
		{
			// This must run first, since it creates the named controls and labels used below;
			// before it they are still null.
			InitializeComponent();
			// Label content is read with "as string", so non-string label content passes a null
			// caption.
			InfoTipProvider.SetupInfoTipForDialogElement(ChannelCountControl, ChannelCountLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FFT7.ConfigDialog.Channels");
			InfoTipProvider.SetupInfoTipForDialogElement(TransformLengthControl, TransformLengthLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FFT7.ConfigDialog.TransformLength");
			InfoTipProvider.SetupInfoTipForDialogElement(TransformDirectionControl, TransformDirectionLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FFT7.ConfigDialog.TransformDirection");
			// This control's caption is given as a literal instead of being read from a label.
			InfoTipProvider.SetupInfoTipForDialogElement(ShiftDcToCenterControl, "DC Shift", "NI.LabVIEW.DspDiagram[MRD]:FFT7.ConfigDialog.DCShift");
			InfoTipProvider.SetupInfoTipForDialogElement(CyclicPrefixModePanel, CyclicPrefixModeLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FFT7.ConfigDialog.CyclicPrefixMode");
			InfoTipProvider.SetupInfoTipForDialogElement(TargetThroughputControl, TargetThroughputLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FFT7.ConfigDialog.Throughput");
			InfoTipProvider.SetupInfoTipForDialogElement(DesignClockRateControl, DesignClockRateLabel.Content as string, "NI.LabVIEW.DspDiagram[MRD]:FFT7.ConfigDialog.DesignClockRate");
		}
	}
}
