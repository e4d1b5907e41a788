using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using NationalInstruments.ShellControls;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Control for editing colors. A colored rectangle with a popup for editing.
    /// </summary>
    public partial class ColorBox : UserControl
    {
        /// <summary>
        /// Static, so at most one picker is open across all ColorBox instances. A click on any box
        /// while one is open does nothing.
        /// </summary>
        private static bool _colorPickerOpen = false;

        private Popup _popup;

        internal Grid LayoutRoot;

        internal Rectangle _colorBox;

        private bool _contentLoaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorBox"/> class.
        /// </summary>
        public ColorBox()
        {
            InitializeComponent();
            
            _colorBox.MouseLeftButtonUp += ColorBox_MouseLeftButtonUp;
        }

        /// <summary>
        /// Loads the layout of this control.
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;
            Application.LoadComponent(this, new System.Uri("/NationalInstruments.PropertyEditing.Design;component/ColorBox.xaml", System.UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            _colorBox = (Rectangle)FindName("_colorBox");
        }

        /// <summary>
        /// Handles MouseLeftButtonUp event. Opens a popup for editing the color.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> object that contains
        /// the event data.</param>
        private void ColorBox_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Point point = e.GetPosition(null);
            Rectangle box = (Rectangle)sender;
            // The template is loaded again on every click, so each opening gets a new picker tree.
            DataTemplate temp = (DataTemplate)Resources["ColorPicker"];

            FrameworkElement uc = (FrameworkElement)temp.LoadContent();
            if (uc != null && !_colorPickerOpen)
            {
                _popup = (Popup)uc.FindName("ColorPickerPopup");
                _popup.DataContext = box;
                ColorPicker picker = (ColorPicker)uc.FindName("ColorPicker");
                // The picker starts from this control's current Color.
                picker.Color = Color;

                TextBlock title = (TextBlock)uc.FindName("Title");
                // Only a rectangle named "StartValue" gets "Start Color"; every other name gets
                // "End Color".
                title.Text = box.Name == "StartValue" ? "Start Color" : "End Color";

                // The popup opens 400 pixels left of the click point and at the same height.
                // GetPosition(null) measures the point from the root.
                _popup.HorizontalOffset = point.X - 400;
                _popup.VerticalOffset = point.Y;
                _popup.IsOpen = true;
                _colorPickerOpen = true;
            }
        }

        /// <summary>
        /// Handles MouseLeave event. Closes the Color editing popup.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseEventArgs"/> instance containing the event data.</param>
        private void ColorPickerMouseLeave(object sender, MouseEventArgs e)
        {
            // The chosen color is committed only when the pointer leaves the picker. It is read
            // back through the popup's Border and then Grid, so the template must keep that
            // nesting.
            _popup.IsOpen = false;
            Border border = (Border)_popup.Child;
            Grid grid = (Grid)border.Child;
            ColorPicker picker = (ColorPicker)(grid.FindName("ColorPicker"));
            Color = picker.Color;
            // Clearing the static flag lets any box open a picker again.
            _colorPickerOpen = false;
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>The color.</value>
        public Color Color
        {
            get
            {
                return (Color)GetValue(ColorProperty);
            }

            set
            {
                SetValue(ColorProperty, value);
            }
        }

        /// <summary>
        /// The DependencyProperty for Color.
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register(
            "Color",
            typeof(Color),
            typeof(ColorBox),
            new PropertyMetadata(OnColorChanged));

        /// <summary>
        /// Called when the Color changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnColorChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ColorBox instance = sender as ColorBox;
            if (instance != null)
            {
                // Every change replaces the swatch's fill with a new brush, so the rectangle
                // follows Color even when the value comes from a binding.
                instance._colorBox.Fill = new SolidColorBrush(instance.Color);
            }
        }
    }
}
