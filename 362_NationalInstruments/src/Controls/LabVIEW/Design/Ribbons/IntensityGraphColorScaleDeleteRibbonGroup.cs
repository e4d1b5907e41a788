using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Divelements.SandRibbon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// RibbonGroup Class enables marker modification in intensity graph colorscale
    /// </summary>
    public partial class IntensityGraphColorScaleDeleteRibbonGroup : IntensityGraphRibbonGroupBase
    {      
        /// <summary>
        /// Constructor to intialize IntensityGraphColorScaleDeleteRibbonGroup
        /// </summary>
        /// <param name="graphModel">Model on which the modifications has to be picked from</param>
        public IntensityGraphColorScaleDeleteRibbonGroup(XamlElement graphModel, IntensityGraphColorScaleViewModel colorScaleVM)
            : base(graphModel, colorScaleVM)
        {
            // The XAML holds only an empty LayoutRoot, which inherits the color scale view model
            // the base constructor set as DataContext.
            InitializeComponent();
        }
    }
}
