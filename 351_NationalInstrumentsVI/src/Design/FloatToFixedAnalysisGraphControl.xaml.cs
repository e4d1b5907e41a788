/*
 * Hosts the float-to-fixed analysis graph and, when it is given a composition host, adds that
 * host's "Chrome" skin to the graph's resources.
 */
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Contains logic for the FloatToFixedAnalysisGraphControl.
    /// </summary>
    public partial class FloatToFixedAnalysisGraphControl : UserControl
    {
        public FloatToFixedAnalysisGraphControl(ICompositionHost host)
        {
            InitializeComponent();
            if (host != null)
            {
                SkinHelpers.AddSkinToResources(host, MainGraph.Resources, "Chrome", false, MainGraph.GetType());
            }
        }
    }
}
