/*
 * Builds the layered icon for a host DSP integration node on top of the harness parts that
 * DspIntegrationNodeViewModel provides. IconData yields the harness border, a ring and a
 * background sized from the main icon, one host-specific connector image, and finally the main
 * icon. Having a single connector instead of two is the only difference from the FPGA version.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using MethodCallViewModel = NationalInstruments.Design.MethodCallViewModel;


namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for a HostDSPIN integration node
    /// </summary>
    public class HostDspIntegrationNodeViewModel : DspIntegrationNodeViewModel
    {
        /// <summary>
        /// Constructs a <see cref="HostDspIntegrationNodeViewModel"/> from a <see cref="HostDspIntegrationNode"/>.
        /// </summary>
        /// <param name="element">Backing <see cref="HostDspIntegrationNode"/>.</param>
        public HostDspIntegrationNodeViewModel(HostDspIntegrationNode element) : base(element)
        {
        }
        
        /// <inheritdoc />
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                // The main icon is built first because its width and height set the size of the
                // ring and background layers.
                var icon = DspIcon;
                // Harness
                yield return HarnessBorder;
                // The ring's size is the icon's size plus the harness thicknesses. For a 50 by 50
                // icon, that gives 58 wide and 77 tall.
                yield return GetHarnessRing(new Core.SMSize(icon.Width, icon.Height));
                // The background keeps the icon's size, and its margins place it inside the ring.
                yield return GetHarnessRingBackground(new Core.SMSize(icon.Width, icon.Height));
                // Connectors
                yield return TopIcon;
                // The actual icon
                yield return icon;
            }
        }

        /// <summary>
        /// The DSPIN icon.  Host specific.
        /// </summary>
        protected NineGridData TopIcon
        {
            get
            {
                // The single connector is centered horizontally and moved 2 units down by its top
                // margin.
                var image = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/DSPIN_Host"),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new SMThickness(0, 2, 0, 0)
                };
                return image;
            }
        }

    }
}
