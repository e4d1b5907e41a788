using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using Divelements.SandRibbon;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.ShellControls;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// RibbonGroup gives an user interface to configure the colorscale marker properties 
    /// </summary>
    public partial class IntensityGraphColorScaleConfigureRibbonGroup : IntensityGraphRibbonGroupBase
    {
        /// <summary>
        /// Last picked color, applied to the selected marker when the swatch button is pressed;
        /// black by default, so the button works before any pick.
        /// </summary>
        private Brush _recentColor = new SolidColorBrush(System.Windows.Media.Colors.Black);
     
        /// <summary>
        /// Constructor to intialize  IntensityGraphColorScaleConfigureRibbonGroup.
        /// 
        /// </summary>
        /// <param name="graphModel">Model on which the modifications has to be picked from</param>
        public IntensityGraphColorScaleConfigureRibbonGroup(XamlElement graphModel, IntensityGraphColorScaleViewModel colorScaleVM)
            :base(graphModel, colorScaleVM)
        {
            InitializeComponent();
            
            // Bind the _colorRect with a solid brush.            
            _colorRect.Fill = _recentColor;

            //subscribe to the picker color brush event.
            _colorPicker.BrushPicked += ColorPicker_BrushPicked;
        }

        /// <summary>
        /// event handler for BrushPicked of color picker
        /// </summary>
        void ColorPicker_BrushPicked(object sender, BrushEventArgs e)
        {
            // Picking only updates the swatch; the marker changes when the swatch button is
            // pressed.
            _recentColor = _colorPicker.Brush;
            //update the fill color 
            _colorRect.Fill = _recentColor;

        }

        /// <summary>
        /// Event handler for click event
        /// </summary>
        private void RecentColor_Activate(object sender, ActivateEventArgs e)
        {
            // Does nothing when there is no view model or no selected marker.
            if (ColorScaleModel != null && ColorScaleModel.SelectedItem != null)
                ((ColorScaleMarkerViewModel)ColorScaleModel.SelectedItem).Color = ((SolidColorBrush)_recentColor).Color;
        }
    }
}
