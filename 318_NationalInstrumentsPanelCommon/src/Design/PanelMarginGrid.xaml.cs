using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Interaction logic for PanelMarginGrid.xaml
    /// </summary>
    public partial class PanelMarginGrid : Grid
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PanelMarginGrid"/> class.
        /// </summary>
        public PanelMarginGrid()
        {
            // The grid's row and column definitions come from the markup, so they must exist
            // before the margin sizes are set.
            InitializeComponent();
            SetupInitialMarginSizes();
            // Without AllowDrop, controls dragged into the exterior margin would not receive drop
            // events.
            AllowDrop = true; // We need to allow drag and drop in order to let the user drag controls around on the panel exterior
            // Arrow keys do not move focus between cells of the grid.
            KeyboardNavigation.SetDirectionalNavigation(this, KeyboardNavigationMode.None);
        }

        /// <summary>
        /// Gets the min margin size.
        /// </summary>
        public double MinMarginSize
        {
            // With LooseFit the default minimum applies, otherwise 0; since the default is also 0,
            // both give 0 here.
            get { return LooseFit ? DefaultMinMarginSize : 0; }
        }

        /// <summary>
        /// Gets the default min margin size.
        /// </summary>
        public static double DefaultMinMarginSize
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        /// <value>The content.</value>
        public UIElement Content
        {
            get
            {
                return _content;
            }
            set
            {
                // The previous content is removed before the new one is added, so the grid holds
                // at most one content element; setting null only removes it.
                if (_content != null)
                {
                    Children.Remove(_content);
                }
                _content = value;
                if (_content != null)
                {
                    Children.Add(_content);
                    // Row 1, column 1 is the center cell, with the margins in the outer rows and
                    // columns around it.
                    SetRow(_content, 1);
                    SetColumn(_content, 1);
                }
            }
        }

        /// <summary>
        /// The content placed in the center cell.
        /// </summary>
        private UIElement _content;

        /// <summary>
        /// Sets up initial margin sizes.
        /// </summary>
        private void SetupInitialMarginSizes()
        {
            // Without LooseFit, any minimum sizes already set are left as they are.
            if (LooseFit)
            {
                //Explicitly set all four edges
                ColumnDefinitions[0].MinWidth = MinMarginSize;
                // Index 2 is the right margin column and index 0 the left.
                ColumnDefinitions[2].MinWidth = MinMarginSize;

                // Row 0 is the top margin and row 2 the bottom.
                RowDefinitions[0].MinHeight = MinMarginSize;
                RowDefinitions[2].MinHeight = MinMarginSize;
            }
        }

        #region Attached Properties

        #region LeftMargin

        /// <summary>
        /// Left margin dependency property.
        /// </summary>
        public static readonly DependencyProperty LeftMarginProperty =
            DependencyProperty.RegisterAttached("LeftMargin",
                typeof(float),
                typeof(PanelMarginGrid),
                new PropertyMetadata(0f, OnLeftMarginPropertyChanged));

        /// <summary>
        /// Sets the panel dimension property.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetLeftMarginProperty(DependencyObject element, float value)
        {
            element.SetValue(LeftMarginProperty, value);
        }

        /// <summary>
        /// Gets the panel dimension property.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The left margin of the panel.</returns>
        public static float GetLeftMarginProperty(DependencyObject element)
        {
            return (float)element.GetValue(LeftMarginProperty);
        }

        /// <summary>
        /// Called when left margin property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance.</param>
        private static void OnLeftMarginPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PanelMarginGrid exteriorGrid = sender as PanelMarginGrid;
            if (exteriorGrid == null)
            {
                return;
            }

            // The left margin only raises the minimum width of column 0; the column may still grow
            // wider than this.
            exteriorGrid.ColumnDefinitions[0].MinWidth = (float)e.NewValue;
        }

        #endregion

        #region RightMargin

        /// <summary>
        /// Right margin dependency property.
        /// </summary>
        public static readonly DependencyProperty RightMarginProperty =
            DependencyProperty.RegisterAttached("RightMargin",
                typeof(float),
                typeof(PanelMarginGrid),
                new PropertyMetadata(0f, OnRightMarginPropertyChanged));

        /// <summary>
        /// Sets the panel dimension property.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetRightMarginProperty(DependencyObject element, float value)
        {
            element.SetValue(RightMarginProperty, value);
        }

        /// <summary>
        /// Gets the panel dimension property.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The right margin of the panel.</returns>
        public static float GetRightMarginProperty(DependencyObject element)
        {
            return (float)element.GetValue(RightMarginProperty);
        }

        /// <summary>
        /// Called when right margin property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance.</param>
        private static void OnRightMarginPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PanelMarginGrid exteriorGrid = sender as PanelMarginGrid;
            if (exteriorGrid == null)
            {
                return;
            }

            // The right margin sets the minimum width of column 2.
            exteriorGrid.ColumnDefinitions[2].MinWidth = (float)e.NewValue;
        }

        #endregion

        #region TopMargin

        /// <summary>
        /// Top margin dependency property.
        /// </summary>
        public static readonly DependencyProperty TopMarginProperty =
            DependencyProperty.RegisterAttached("TopMargin",
                typeof(float),
                typeof(PanelMarginGrid),
                new PropertyMetadata(0f, OnTopMarginPropertyChanged));

        /// <summary>
        /// Sets the panel dimension property.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetTopMarginProperty(DependencyObject element, float value)
        {
            element.SetValue(TopMarginProperty, value);
        }

        /// <summary>
        /// Gets the panel dimension property.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The top margin of the panel.</returns>
        public static float GetTopMarginProperty(DependencyObject element)
        {
            return (float)element.GetValue(TopMarginProperty);
        }

        /// <summary>
        /// Called when top margin property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance.</param>
        private static void OnTopMarginPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PanelMarginGrid exteriorGrid = sender as PanelMarginGrid;
            if (exteriorGrid == null)
            {
                return;
            }

            // The top margin sets the minimum height of row 0.
            exteriorGrid.RowDefinitions[0].MinHeight = (float)e.NewValue;
        }

        #endregion

        #region BottomMargin

        /// <summary>
        /// Bottom margin dependency property.
        /// </summary>
        public static readonly DependencyProperty BottomMarginProperty =
            DependencyProperty.RegisterAttached("BottomMargin",
                typeof(float),
                typeof(PanelMarginGrid),
                new PropertyMetadata(0f, OnBottomMarginPropertyChanged));

        /// <summary>
        /// Sets the panel dimension property.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value.</param>
        public static void SetBottomMarginProperty(DependencyObject element, float value)
        {
            element.SetValue(BottomMarginProperty, value);
        }

        /// <summary>
        /// Gets the panel dimension property.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The bottom margin of the panel.</returns>
        public static float GetBottomMarginProperty(DependencyObject element)
        {
            return (float)element.GetValue(BottomMarginProperty);
        }

        /// <summary>
        /// Called when bottom margin property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance.</param>
        private static void OnBottomMarginPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PanelMarginGrid exteriorGrid = sender as PanelMarginGrid;
            if (exteriorGrid == null)
            {
                return;
            }

            // The bottom margin sets the minimum height of row 2.
            exteriorGrid.RowDefinitions[2].MinHeight = (float)e.NewValue;
        }

        #endregion
        #endregion Attached Properties

        #region Dependency Properties

        /// <summary>
        /// Indicates whether the minimum margin size should always apply.
        /// </summary>
        public static readonly DependencyProperty LooseFitProperty =
            DependencyProperty.Register("LooseFit",
                typeof(bool),
                typeof(PanelMarginGrid),
                new PropertyMetadata(true, OnLooseFitChanged));

        /// <summary>
        /// Called when [loose fit changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnLooseFitChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PanelMarginGrid exteriorGrid = sender as PanelMarginGrid;
            if (exteriorGrid != null)
            {
                // Changing LooseFit changes MinMarginSize, so the minimums are reset and the row
                // and column layout is rebuilt with the new value.
                exteriorGrid.SetupInitialMarginSizes();
                // The default event args are enough because OnPanelFillsChanged reads only the
                // sender.
                OnPanelFillsChanged(exteriorGrid, default(DependencyPropertyChangedEventArgs));
            }
        }

        /// <summary>
        /// Indicates whether the minimum margin size should always apply.
        /// </summary>
        public bool LooseFit
        {
            get { return (bool)GetValue(LooseFitProperty); }
            set { SetValue(LooseFitProperty, value); }
        }

        /// <summary>
        /// Indicates whether the panel fills the available space.
        /// </summary>
        public static readonly DependencyProperty PanelFillsProperty =
        DependencyProperty.Register("PanelFills",
            typeof(bool),
            typeof(PanelMarginGrid),
            new PropertyMetadata(false, OnPanelFillsChanged));

        /// <summary>
        /// Called when [panel fills changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnPanelFillsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PanelMarginGrid exteriorGrid = sender as PanelMarginGrid;
            if (exteriorGrid != null)
            {
                // With PanelFills the margins are fixed at MinMarginSize pixels and the content
                // column and row size to their content.
                if (exteriorGrid.PanelFills)
                {
                    //set to Absolute
                    exteriorGrid.ColumnDefinitions[0].Width = new GridLength(exteriorGrid.MinMarginSize, GridUnitType.Pixel);
                    exteriorGrid.ColumnDefinitions[1].Width = new GridLength(1.0, GridUnitType.Auto);
                    exteriorGrid.ColumnDefinitions[2].Width = new GridLength(exteriorGrid.MinMarginSize, GridUnitType.Pixel);

                    exteriorGrid.RowDefinitions[0].Height = new GridLength(exteriorGrid.MinMarginSize, GridUnitType.Pixel);
                    exteriorGrid.RowDefinitions[1].Height = new GridLength(1.0, GridUnitType.Auto);
                    exteriorGrid.RowDefinitions[2].Height = new GridLength(exteriorGrid.MinMarginSize, GridUnitType.Pixel);
                }
                else
                {
                    //set to relative star
                    exteriorGrid.ColumnDefinitions[0].Width = new GridLength(1.0, GridUnitType.Star);
                    // Otherwise the two margins share leftover space evenly as stars, centering
                    // the content, and each keeps at least MinMarginSize.
                    exteriorGrid.ColumnDefinitions[0].MinWidth = exteriorGrid.MinMarginSize;
                    exteriorGrid.ColumnDefinitions[1].Width = new GridLength(1.0, GridUnitType.Auto);
                    exteriorGrid.ColumnDefinitions[2].Width = new GridLength(1.0, GridUnitType.Star);
                    exteriorGrid.ColumnDefinitions[2].MinWidth = exteriorGrid.MinMarginSize;

                    exteriorGrid.RowDefinitions[0].Height = new GridLength(1.0, GridUnitType.Star);
                    exteriorGrid.RowDefinitions[0].MinHeight = exteriorGrid.MinMarginSize;
                    exteriorGrid.RowDefinitions[1].Height = new GridLength(1.0, GridUnitType.Auto);
                    exteriorGrid.RowDefinitions[2].Height = new GridLength(1.0, GridUnitType.Star);
                    exteriorGrid.RowDefinitions[2].MinHeight = exteriorGrid.MinMarginSize;
                }
            }
        }

        /// <summary>
        /// Indicates whether the panel fills the available space.
        /// </summary>
        /// <value><c>true</c> if [panel fills]; otherwise, <c>false</c>.</value>
        public bool PanelFills
        {
            get { return (bool)GetValue(PanelFillsProperty); }
            set { SetValue(PanelFillsProperty, value); }
        }

        /// <summary>
        /// The dependency property for the panel margin color
        /// </summary>
        public static readonly DependencyProperty MarginBackgroundProperty =
            DependencyProperty.Register("MarginBackground",
                typeof(System.Windows.Media.Brush),
                typeof(PanelMarginGrid),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the margin background.
        /// </summary>
        /// <value>The margin background.</value>
        public System.Windows.Media.Brush MarginBackground
        {
            get { return (System.Windows.Media.Brush)GetValue(MarginBackgroundProperty); }
            set { SetValue(MarginBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the content margin.
        /// </summary>
        public Thickness ContentMargin
        {
            get { return (Thickness)GetValue(ContentMarginProperty); }

            set { SetValue(ContentMarginProperty, value); }
        }

        /// <summary>
        /// Backing for ContentMargin
        /// </summary>
        public static readonly DependencyProperty ContentMarginProperty =
            DependencyProperty.Register("ContentMargin", typeof(Thickness), typeof(PanelMarginGrid), new PropertyMetadata(new Thickness(), ContentMarginChanged));

        /// <summary>
        /// Responds to changes in the ContentMargin
        /// </summary>
        /// <param name="sender">The element for which ContentMargin changed</param>
        /// <param name="e">The DependencyPropertyChangedEventArgs for the ContentMargin DepandancyProperty</param>
        private static void ContentMarginChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // the sender is the panel margin grid
            PanelMarginGrid exteriorGrid = sender as PanelMarginGrid;
            if (exteriorGrid != null)
            {
                // update the grid with the new thickness, correct the size
                exteriorGrid.ColumnDefinitions[0].Width = new GridLength(exteriorGrid.ContentMargin.Left, GridUnitType.Pixel);
                // The center width is the actual width minus both margins, clamped at 0; for
                // example a 300-pixel grid with 20 left and 30 right gives 250, and a 40-pixel
                // grid with the same margins gives 0.
                exteriorGrid.ColumnDefinitions[1].Width = new GridLength(Math.Max(0, exteriorGrid.ActualWidth - exteriorGrid.ContentMargin.Right - exteriorGrid.ContentMargin.Left), GridUnitType.Pixel);
                exteriorGrid.ColumnDefinitions[2].Width = new GridLength(exteriorGrid.ContentMargin.Right, GridUnitType.Pixel);

                exteriorGrid.RowDefinitions[0].Height = new GridLength(exteriorGrid.ContentMargin.Top, GridUnitType.Pixel);
                // ActualHeight is read at the moment the margin changes, so the center row is not
                // resized again when the grid later changes size.
                exteriorGrid.RowDefinitions[1].Height = new GridLength(Math.Max(0, exteriorGrid.ActualHeight - exteriorGrid.ContentMargin.Top - exteriorGrid.ContentMargin.Bottom), GridUnitType.Pixel);
                exteriorGrid.RowDefinitions[2].Height = new GridLength(exteriorGrid.ContentMargin.Bottom, GridUnitType.Pixel);
            }
        }

        #endregion Dependency Properties

        /// <summary>
        /// Called when [visual children changed].
        /// </summary>
        /// <param name="visualAdded">The visual added.</param>
        /// <param name="visualRemoved">The visual removed.</param>
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);

            // Margins follow the canvas itself because its margins are measured from its actual
            // content, which can extend past its border size.
            if (visualAdded is PanelRuntime.FrontPanelCanvas)
            {  // Binding to front panel canvas ( rather than the FrontPanelView) because front panel canvas has exact margin offsets
                // FrontPanelCanvas has margins relative to the Actual Content size rather than to the given border size. Essentially, FrontPanelCanvas
                // has an expanded border size when points are set outside of the border size.
                Binding marginBinding = new Binding { Path = new PropertyPath(LeftMarginProperty), Source = visualAdded };
                SetBinding(LeftMarginProperty, marginBinding);

                marginBinding = new Binding { Path = new PropertyPath(RightMarginProperty), Source = visualAdded };
                SetBinding(RightMarginProperty, marginBinding);

                marginBinding = new Binding { Path = new PropertyPath(TopMarginProperty), Source = visualAdded };
                SetBinding(TopMarginProperty, marginBinding);

                marginBinding = new Binding { Path = new PropertyPath(BottomMarginProperty), Source = visualAdded };
                SetBinding(BottomMarginProperty, marginBinding);
            }
        }
    }
}
