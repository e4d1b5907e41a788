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
    /// RibbonGroup is used to configre the high and low 
    /// </summary>
    public partial class IntensityGraphColorScaleHighLowRibbonGroup : IntensityGraphRibbonGroupBase
    {
        /// <summary>
        /// White for high and black for low by default, so each button applies a color even before
        /// its picker is used.
        /// </summary>
        private Brush _recentHighColor = new SolidColorBrush(System.Windows.Media.Colors.White);
        private Brush _recentLowColor = new SolidColorBrush(System.Windows.Media.Colors.Black);

        /// <summary>
        /// Constructor to intialize  IntensityGraphColorScaleHighLowRibbonGroup.
        /// 
        /// </summary>
        /// <param name="graphModel">Model on which the modifications has to be picked from</param>
        public IntensityGraphColorScaleHighLowRibbonGroup(XamlElement graphModel, IntensityGraphColorScaleViewModel colorScaleVM)
            : base(graphModel, colorScaleVM)
        {
            InitializeComponent();
            // Same value the base constructor stored; a dependency property raises no change
            // callback for an equal value, so the marker index is not handled again.
            ColorScaleModel = colorScaleVM;
            // Bind the _highColorRect with a solid brush.            
            _highColorRect.Fill = _recentHighColor;

            //subscribe to the picker color brush event for highcolor
            _highColorPicker.BrushPicked += HighColorPicker_BrushPicked;

            // Bind the _lowColorRect with a solid brush.            
            _lowColorRect.Fill = _recentLowColor;

            //subscribe to the picker color brush event for low color.
            _lowColorPicker.BrushPicked += LowColorPicker_BrushPicked;
        }

        /// <summary>
        /// event handler for BrushPicked of highcolor picker control
        /// </summary>
        void HighColorPicker_BrushPicked(object sender, BrushEventArgs e)
        {
            // Picking only updates the high swatch; HighColor changes when the swatch button is
            // pressed.
            _recentHighColor = _highColorPicker.Brush;

            //update the fill color 
            _highColorRect.Fill = _recentHighColor;
        }

        /// <summary>
        /// event handler for BrushPicked of lowcolor picker control
        /// </summary>
        void LowColorPicker_BrushPicked(object sender, BrushEventArgs e)
        {
            _recentLowColor = _lowColorPicker.Brush;

            //update the fill color 
            _lowColorRect.Fill = _recentLowColor;
        }

        /// <summary>
        /// Event Handler for high color buuton click 
        /// </summary>
        private void RecentHighColor_Activate(object sender, ActivateEventArgs e)
        {
            // Sets the whole scale's high color rather than a marker's; does nothing without a
            // view model.
            if (ColorScaleModel != null)
                ColorScaleModel.HighColor = ((SolidColorBrush)_recentHighColor).Color;
        }

        /// <summary>
        /// Event Handler for low color buuton click 
        /// </summary>
        private void RecentLowColor_Activate(object sender, ActivateEventArgs e)
        {
            // Sets the whole scale's low color rather than a marker's; does nothing without a view
            // model.
            if (ColorScaleModel != null)
                ColorScaleModel.LowColor = ((SolidColorBrush)_recentLowColor).Color;
        }
    }
}
