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
    /// A View Model for the Host Dsp nodes.
    /// </summary>
    public class HostDspIntegrationNodeViewModel : DspIntegrationNodeViewModel
    {
        /// <summary>
        /// Accepts only HostDspIntegrationNode, so this view model is tied to the host variant.
        /// </summary>
        public HostDspIntegrationNodeViewModel(HostDspIntegrationNode element) : base(element) { }
        
        /// <summary>
        /// Gets the icon for this node.  For multiwidth/fixed size nodes, this is a SILVIcon.
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                // Read once so the ring, the cover and the yielded icon all use the same measured
                // size.
                var icon = DspIcon;

                // Drawn back to front; the single host badge comes before the icon so the icon
                // stays on top.
                yield return HarnessBorder;
                yield return GetHarnessRing(new SMSize(icon.Width, icon.Height));
                yield return GetHarnessRingBackground(new SMSize(icon.Width, icon.Height));
                yield return TopIcon;
                yield return icon;
            }
        }

        /// <summary>
        /// Gets the icon data for the top icon.
        /// </summary>
        protected NineGridData TopIcon
        {
            get
            {
                var result = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof (MocResource),
                            "Resources/Diagram/Nodes/DSPIN_Host"),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new SMThickness(0, 2, 0, 0)
                };

                return result;
            }
        }
    }
}
