using System;
using MocInstanceLib = NationalInstruments.DataModel.InstanceLib;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a Front panel 
    /// </summary>
    public class DesignTimeFrontPanelCanvas : FrontPanelCanvas
    {
        #region Private Fields

        /// <summary>
        /// Set once in the constructor; its model is used every time margins are recomputed.
        /// </summary>
        private FrontPanelViewModel _viewModel;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets/sets the border neutral color.
        /// </summary>
        private Brush BentoBorderBrush
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the pen for bento rendering.
        /// </summary>
        private Pen BentoBorderPen
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the bento radius.
        /// </summary>
        private double BentoRadius
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the dots control of the canvas.
        /// </summary>
        public GridDotsControl GridDots
        {
            get;
            set;
        }

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Constructs a FrontPanel Canvas.
        /// </summary>
        /// <param name="viewModel">The ViewModel corresponding to the Control.</param>
        public DesignTimeFrontPanelCanvas(FrontPanelViewModel viewModel)
        {
            Verifier.VerifyArgumentIsNotNull(viewModel, "viewModel");
            // Registered in the constructor so grid-dot visibility follows surface property
            // changes from the start.
            DesignerSurfaceProperties.AddDesignerSurfacePropertyChangedHandler(
                 this, new RoutedEventHandler(OnDesignerSurfacePropertyChanged));
            _viewModel = viewModel;

            BentoRadius = 6.0;
            BentoBorderBrush = new SolidColorBrush(Color.FromArgb(255, 192, 192, 192));
            // Frozen brushes and pens cannot be changed afterwards, which lets WPF share them and
            // skip change tracking.
            BentoBorderBrush.Freeze();
            BentoBorderPen = new Pen(BentoBorderBrush, 3.0);
            BentoBorderPen.Freeze();
            Loaded += OnLoaded;
        }

        #endregion

        #region Private Methods

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Only an ancestor named PART_designer counts as the designer surface.
            var designerSurface = this.FindAncestorOfType<DesignerEditControl>(panel => panel.Name().Equals("PART_designer"));

            // The designer surface may not be found, for instance after switching themes.
            if (designerSurface == null)
            {
                return;
            }
            FrontPanelViewModel.SetMargins(_viewModel.FrontPanelModel, this);
            // Unsubscribed only after margins are set, so a load without a designer surface is
            // retried on the next Loaded.
            Loaded -= OnLoaded;
        }

        /// <summary>
        /// Called when a visual child is added to or removed from the canvas.
        /// </summary>
        /// <param name="visualAdded">The PlatformVisual that was added.</param>
        /// <param name="visualRemoved">The PlatformVisual that was removed.</param>
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);

            // Margins are recomputed when a child is removed, not when one is added.
            if (visualRemoved != null)
            {
                FrontPanelViewModel.SetMargins(_viewModel.FrontPanelModel, this);
            }
        }

        /// <summary>
        /// Called on Designer Surface Property Change.
        /// This method updates the grid dots according to the Designer Surface property.
        /// </summary>   
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">RoutedEvent Arguments.</param>
        private void OnDesignerSurfacePropertyChanged(object sender, RoutedEventArgs e)
        {
            // The cast throws if an event with other arguments is routed here.
            var propertyChangedEventArgs = (DesignerSurfacePropertiesChangedEventArgs)e;
            var propertyName = propertyChangedEventArgs.Property;

            if (propertyName == DesignerSurfaceProperties.ShowGridlinesProperty.Property.Name)
            {
                // Without GridDots the change is ignored entirely, including the shared
                // PanelShowGridLines setting.
                if (GridDots != null)
                {
                    bool showGridlinesDesignerSurfaceProperty = DesignerSurfaceProperties.GetShowGridlines(this);

                    if (FrontPanelHelpers.PanelShowGridLines != showGridlinesDesignerSurfaceProperty)
                    {
                        FrontPanelHelpers.PanelShowGridLines = showGridlinesDesignerSurfaceProperty;
                    }

                    // Keep the grid dots in sync with the ShowGridlines property.
                    GridDots.Visibility = showGridlinesDesignerSurfaceProperty ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                }
            }
        }

        #endregion
    }

}
