using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using MocResource =NationalInstruments.MocCommon.MocCommonResource;

namespace NationalInstruments.VI.Design
{ 
    /// <summary>
    /// A View Model for the FPGA Dsp nodes.
    /// </summary>
    public class FpgaDspIntegrationNodeViewModel : DspIntegrationNodeViewModel
    {
        /// <summary>
        /// Accepts only FpgaDspIntegrationNode, so this view model is tied to the FPGA variant.
        /// </summary>
        public FpgaDspIntegrationNodeViewModel(FpgaDspIntegrationNode element) : base(element) { }
        
        /// <summary>
        /// Gets the icon for this node.  For multiwidth/fixed size nodes, this is a SILVIcon.
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                // DspIcon builds a new object on every get; reading it once here keeps the ring
                // sizes and the yielded icon in agreement.
                var icon = DspIcon;

                // Yield order is draw order: harness, ring, cover, badges, then the icon last so
                // it sits on top.
                yield return HarnessBorder;
                yield return GetHarnessRing(new SMSize(icon.Width, icon.Height));
                yield return GetHarnessRingBackground(new SMSize(icon.Width, icon.Height));
                yield return TopLeftIcon;
                yield return TopRightIcon;
                yield return icon;
            }
        }


        /// <summary>
        /// Gets the icon data for the Top left icon.
        /// </summary>
        protected NineGridData TopLeftIcon
        {
            get
            {
                var result = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof (MocResource),
                            "Resources/Diagram/Nodes/DSPIN_FPGA_Left"),
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new SMThickness(0, 0, 0, 0),
                };

                return result;
            }
        }

        /// <summary>
        /// Gets the icon data for the top right icon.
        /// </summary>
        protected NineGridData TopRightIcon
        {
            get
            {
                var result = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof (MocResource),
                            "Resources/Diagram/Nodes/DSPIN_FPGA_Right"),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new SMThickness(15, 0, 0, 0),
                };

                return result;
            }
        }
    }
}
