using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This class provides a Canvas object (0..1 children) that will arrange the childrens' layout
    /// via their DesignViewModel.
    /// </summary>
    public class DesignTimeFrontPanelCanvas : FrontPanelCanvas
    {
        #region Fields
        /// <summary>
        /// Kept so margins can be recomputed from the front panel model when the canvas loads and
        /// whenever children are removed.
        /// </summary>
        FrontPanelViewModel _viewModel;
        #endregion

        #region Properties
        private Brush BentoBorderBrush
        {
            get;
            set;
        }

        private Pen BentoBorderPen
        {
            get;
            set;
        }

        private double BentoRadius
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the DesignerGridDotsControl for specifying
        /// the right-bottom corner of the visible workspace.
        /// </summary>
        public NationalInstruments.Core.GridDotsControl GridDots
        {
            get;
            set;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public DesignTimeFrontPanelCanvas(FrontPanelViewModel viewModel)
        {
            Verifier.VerifyArgumentIsNotNull(viewModel, "viewModel");

            //register for changes of the "Show designer grid" property
            DesignerSurfaceProperties.AddDesignerSurfacePropertyChangedHandler(this, OnDesignerSurfacePropertyChanged);

            _viewModel = viewModel;
            BentoRadius = 6;
            BentoBorderBrush = new SolidColorBrush(Color.FromArgb(255, 192, 192, 192));
            // The brush and pen are frozen so they become immutable and can be shared across
            // threads and rendering without change tracking.
            BentoBorderBrush.Freeze();
            BentoBorderPen = new Pen(BentoBorderBrush, 3);
            BentoBorderPen.Freeze();
            //layout rounding is used to re-round the positions and sizes of all the contained panel items
            //(which already had been rounded before). We don't want this to happen.
            this.UseLayoutRounding = false;
            // The margin work is delayed until Loaded, because only then is the ancestor visual
            // tree available to search.
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            //If this is not the design time the following code prevents the margin from being overriden.
            //Some test are failing if runtime gets overriden.
            DesignerEditControl diagram = this.FindAncestorOfType<DesignerEditControl>();
            // Outside a designer edit control, runtime margins must be left untouched. The handler
            // also stays attached, so a later load that does happen inside a designer can still
            // apply them.
            if (diagram == null)
            {
                return;
            }
            FrontPanelViewModel.SetMargins(_viewModel.FrontPanelModel, this);
            // The handler detaches after the first successful run, so margins are not recomputed
            // on every reload.
            Loaded -= OnLoaded;
        }
        #endregion

        #region Overrides
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);

            //update our margin when the visual tree changes. New controls could have been added or removed.
            if (visualRemoved != null)
            {
                FrontPanelViewModel.SetMargins(_viewModel.FrontPanelModel, this);
            }
        }
        #endregion

        #region Private Implementation
        private void OnDesignerSurfacePropertyChanged(object sender, RoutedEventArgs e)
        {
            var changedArgs = (DesignerSurfacePropertiesChangedEventArgs)e;
            var changedProperty = changedArgs.Property;
            // Grid changes are ignored until GridDots has been assigned.
            if (changedProperty == DesignerSurfaceProperties.ShowGridlinesProperty.Name && this.GridDots != null)
            {
                bool showGridline =
                    DesignerSurfaceProperties.GetShowGridlines(this);
                //set the DesignerGridDotsControl visibility accordingly
                if (FrontPanelHelpers.PanelShowGridLines != showGridline)
                {
                    FrontPanelHelpers.PanelShowGridLines = showGridline;
                }
                // Hidden, not Collapsed, keeps the grid control's layout slot even while it is not
                // shown.
                GridDots.Visibility = showGridline ? Visibility.Visible : Visibility.Hidden;
            }
        }
        #endregion
    }
}
