/*
 * Builds the layered icon for an FPGA DSP integration node on top of the harness parts that
 * DspIntegrationNodeViewModel provides. IconData yields the harness border, a ring and a
 * background sized from the main icon, two FPGA-specific connector images, and finally the main
 * icon. TopLeftIcon and TopRightIcon are the parts that differ from the host version of this node.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using MethodCallViewModel = NationalInstruments.Design.MethodCallViewModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.VI;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using Size = System.Windows.Size;


namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for an FPGA DSPIN integration node
    /// </summary>
    public class FpgaDspIntegrationNodeViewModel : DspIntegrationNodeViewModel
    {
        /// <summary>
        /// Constructs a <see cref="FpgaDspIntegrationNodeViewModel"/> from a <see cref="FpgaDspIntegrationNode"/>.
        /// </summary>
        /// <param name="element">Backing <see cref="FpgaDspIntegrationNode"/>.</param>
        public FpgaDspIntegrationNodeViewModel(FpgaDspIntegrationNode element) : base(element)
        {
        }
        
        /// <inheritdoc />
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                // The main icon is built first because its width and height set the size of the
                // ring and background. If the target icon is invalid, those sizes come from the 50
                // by 50 replacement image.
                var icon = DspIcon;
                // Harness
                yield return HarnessBorder;
                // The ring adds the harness thickness around the icon. For a 50 by 50 icon, the
                // width is 50 + 4 + 4 = 58 and the height is 50 + 23 + 4 = 77.
                yield return GetHarnessRing(new Core.SMSize(icon.Width, icon.Height));
                // The background stays the icon's size, offset by margins of 3, 22, 4 and 4. This
                // places it just inside the ring's top and left edges.
                yield return GetHarnessRingBackground(new Core.SMSize(icon.Width, icon.Height));
                // Connectors
                yield return TopLeftIcon;
                // The right connector is centered and then shifted 15 units right by its margin,
                // so it sits apart from the left-aligned connector.
                yield return TopRightIcon;
                // The actual icon
                yield return icon;
            }
        }

        /// <summary>
        /// The DSPIN icon on the left portion.  FPGA specific.
        /// </summary>
        protected NineGridData TopLeftIcon
        {
            get
            {
                // The left connector is aligned to the left edge with a zero margin.
                var image = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/DSPIN_FPGA_Left"),
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new SMThickness(0, 0, 0, 0)
                };
                return image;
            }
        }
        /// <summary>
        /// The DSPIN icon on the right portion.  FPGA specific.
        /// </summary>
        protected NineGridData TopRightIcon
        {
            get
            {
                // Centered, with a left margin of 15 that moves it off the middle toward the
                // right.
                var image = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/DSPIN_FPGA_Right"),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new SMThickness(15, 0, 0, 0)
                };
                return image;
            }
        }

    }
}
