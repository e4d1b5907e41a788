using NationalInstruments.Composition;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Interaction logic for FloatToFixedAnalysisGraphControl.xaml
    /// </summary>   
    public partial class FloatToFixedAnalysisGraphControl : UserControl
    {
        /// <summary>
        /// Initializes a new FloatToFixedAnalysisGraphControl instance.
        /// </summary>
        public FloatToFixedAnalysisGraphControl(ICompositionHost host)
        {
            InitializeComponent();
            // Attach chrome-skin to Graph
            if (host != null)
            {
                // The skin is applied only when a host is given, so a control built without a host
                // keeps the graph's default look.
                SkinHelpers.AddSkinToResources(host, MainGraph.Resources, "Chrome", false, MainGraph.GetType());
            }
        }
    }
}
