using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View Model for LV Radial Progress bar
    /// </summary>
    public class LVRadialProgressBarViewModel : LVProgressBarViewModel
    {
        /// <summary>
        /// Creates a LVRadialProgressBarViewModel for the given LVRadialProgressBarModel
        /// </summary>
        /// <param name="model">Element model.</param>
        public LVRadialProgressBarViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Gets custom resize behavior
        /// </summary>
        public override AspectRatioBehavior AspectRatioBehavior => AspectRatioBehavior.FavorWidth;

        /// <inheritdoc cref="PanelControlViewModel.ResizeDirections"/>
        public override ResizeDirections ResizeDirections => ResizeDirections.Top
                                                             | ResizeDirections.TopLeft
                                                             | ResizeDirections.TopRight
                                                             | ResizeDirections.Left
                                                             | ResizeDirections.Right
                                                             | ResizeDirections.BottomLeft
                                                             | ResizeDirections.BottomRight
                                                             | ResizeDirections.Bottom;

        /// <summary>
        /// Gets the ResourceUri that represents the panel control's ForegroundResource.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(LVRadialProgressBarViewModel), "Resources/FrontPanel/NeutralRadialProgressBar");

        /// <summary>
        /// Create LVRadialProgressBar
        /// </summary>
        /// <returns>The created instance</returns>
        public override object CreateView()
        {
            var progressBar = new LVRadialProgressBar();
            // Animation is turned off in the designer view.
            progressBar.IsAnimationVisible = false;
            return progressBar;
        }
    }
}
