using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Divelements.SandRibbon;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// The main color picker control that hosts standard colors/effects such as theme colors, 
    /// standard colors, transparent, etc.
    /// </summary>
    /// <remarks>
    /// The ColorPicker must declare its visual children in the template to be hoverable for a submenu.
    /// You can also set Submenu.Hot to true.
    /// Note: It will resize itself based on its content.
    /// You can also set it with a fixed size but you need to keep in mind that the container still needs to show text.
    /// </remarks>
    public partial class RibbonColorPicker : UserControl
    {
        /// <summary>
        /// Has no default value, so it starts null. Every change, including one pushed back by the
        /// brush editor, raises BrushPicked.
        /// </summary>
        public static readonly DependencyProperty BrushProperty =
            DependencyProperty.Register("Brush", typeof(Brush), typeof(RibbonColorPicker),
            new PropertyMetadata(BrushChanged));
        public static readonly DependencyProperty GradientEditorVisibilityProperty =
            DependencyProperty.Register("GradientEditorVisibility", typeof(Visibility), typeof(RibbonColorPicker), null);
        public static readonly DependencyProperty NullBrushEditorVisibilityProperty =
            DependencyProperty.Register("NullBrushEditorVisibility", typeof(Visibility), typeof(RibbonColorPicker), null);

        public RibbonColorPicker()
        {
            InitializeComponent();
            // RecentBrushes is reached through the BrushEditor type, so every picker shows the
            // same recent list.
            _recentColors.ItemsSource = BrushEditor.RecentBrushes;
            
            // Pre-bind the brush editor.
            Binding brushBinding = new Binding("Brush");
            brushBinding.Source = this;
            brushBinding.Mode = BindingMode.TwoWay;
            // Source is set explicitly, so these bindings do not depend on the DataContext that
            // OnApplyTemplate later assigns.
            _brushEditor.SetBinding(BrushEditor.BrushProperty, brushBinding);

            Binding gradientBinding = new Binding("GradientEditorVisibility");
            gradientBinding.Source = this;
            gradientBinding.Mode = BindingMode.TwoWay;
            _brushEditor.SetBinding(BrushEditor.GradientEditorVisibilityProperty, gradientBinding);

            Binding nullBrushBinding = new Binding("NullBrushEditorVisibility");
            nullBrushBinding.Source = this;
            nullBrushBinding.Mode = BindingMode.TwoWay;
            _brushEditor.SetBinding(BrushEditor.NullBrushEditorVisibilityProperty, nullBrushBinding);
        }

        /// <summary>
        /// The gradient editor is expanded only for a gradient brush present at load. Other brushes
        /// leave the expander as declared.
        /// </summary>
        void OnLoaded(object sender, RoutedEventArgs args)
        {
            if (Brush is GradientBrush)
            {
                _gradientExpander.IsExpanded = true;
            }
        }

        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }
        private static void BrushChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            if (sender is RibbonColorPicker)
            {
                RibbonColorPicker picker = sender as RibbonColorPicker;
                picker.OnBrushChanged();
            }
        }

        public void OnBrushChanged()
        {
            // Raise the BrushPicked event.
            EventHandler<BrushEventArgs> temp = _brushPickedEvent;
            if (!ReferenceEquals(temp, null))
            {
                BrushEventArgs e = new BrushEventArgs(Brush);
                temp(this, e);
            }
        }

        #region The BrushPicked Event

        private EventHandler<BrushEventArgs> _brushPickedEvent;

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event EventHandler<BrushEventArgs> BrushPicked
        {
            add
            {
                _brushPickedEvent += value;
            }
            remove
            {
                _brushPickedEvent -= value;
            }
        }
        #endregion

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            DataContext = this;
        }

        private void OnColorPicked(object sender, ColorEventArgs e)
        {
            // A new brush instance differs by reference from the old one, so picking the same
            // color again still raises BrushPicked.
            Brush = new SolidColorBrush(e.Color);
        }

        private void OnTransparentActivate(object sender, ActivateEventArgs e)
        {
            Brush = new SolidColorBrush(Colors.Transparent);
        }

        private void OnRecentColorPicked(object sender, ColorListEventArgs args)
        {
            // The recent list supplies an existing brush. Picking the brush that is already
            // current causes no property change and no BrushPicked.
            Brush = args.Color;

            // Close the ribbon popup when a color is picked.
            if (this.Parent is RibbonPopup)
            {
                // CollapseAll closes every ribbon popup, and it runs only when the direct parent
                // is a RibbonPopup.
                RibbonPopup.CollapseAll();
            }
        }

        public Visibility GradientEditorVisibility
        {
            get { return (Visibility)GetValue(GradientEditorVisibilityProperty); }
            set { SetValue(GradientEditorVisibilityProperty, value); }
        }

        public Visibility NullBrushEditorVisibility
        {
            get { return (Visibility)GetValue(NullBrushEditorVisibilityProperty); }
            set { SetValue(NullBrushEditorVisibilityProperty, value); }
        }
    }
}
