using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Divelements.SandRibbon;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// RibbonGroup to enable and disable the autoscale for intensity graph ColorScale
    /// </summary>
    public partial class IntensityGraphColorScaleAutoScaleRibbonGroup : IntensityGraphRibbonGroupBase
    {
        /// <summary>
        /// Constructor to intialize  IntensityGraphColorScaleAutoScaleRibbonGroup
        /// </summary>
        /// <param name="graphModel"> The model for which autoscale can be modified</param>
        /// <param name="vm">Model for which the data has to be bound to the LayoutRoot.</param>
        public IntensityGraphColorScaleAutoScaleRibbonGroup(XamlElement graphModel, IntensityGraphColorScaleViewModel vm)
            : base(graphModel, vm)
        {
            // The base constructor has already set the view model as DataContext, so
            // _autoScaleSelector inherits it once the XAML loads here.
            InitializeComponent();
        }
    }
}
