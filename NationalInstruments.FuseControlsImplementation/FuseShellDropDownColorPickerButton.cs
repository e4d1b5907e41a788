using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls;

namespace NationalInstruments.FuseControls
{
    // Written new (declared in no part): the shell's drop-down color picker button. Its face shows the brush chosen;
    // checking it opens a popup with a color picker, and the brush picked there becomes its SelectedBrush (to which a
    // property-symbol command binds) and closes the popup.

    /// <summary>
    /// A button that drops down a color picker and holds the brush picked.
    /// </summary>
    public class FuseShellDropDownColorPickerButton : ToggleButton
    {
        /// <summary>
        /// Identifies the <see cref="SelectedBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedBrushProperty = DependencyProperty.Register(
            nameof(SelectedBrush),
            typeof(Brush),
            typeof(FuseShellDropDownColorPickerButton),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedBrushChanged));

        private readonly Popup _popup;

        /// <summary>
        /// Initializes a new instance of the <see cref="FuseShellDropDownColorPickerButton"/> class.
        /// </summary>
        public FuseShellDropDownColorPickerButton()
        {
            var swatch = new Rectangle { Width = 16, Height = 16, Stroke = Brushes.Gray };
            swatch.SetBinding(Shape.FillProperty, new Binding(nameof(SelectedBrush)) { Source = this });
            Content = swatch;

            var picker = new ColorPicker();
            picker.SetBinding(ColorPicker.SelectedBrushProperty, new Binding(nameof(SelectedBrush)) { Source = this, Mode = BindingMode.TwoWay });
            _popup = new Popup { Child = picker, PlacementTarget = this, Placement = PlacementMode.Bottom, StaysOpen = false };
            _popup.SetBinding(Popup.IsOpenProperty, new Binding(nameof(IsChecked)) { Source = this, Mode = BindingMode.TwoWay });
        }

        /// <summary>
        /// Gets or sets the brush picked.
        /// </summary>
        public Brush SelectedBrush
        {
            get { return (Brush)GetValue(SelectedBrushProperty); }
            set { SetValue(SelectedBrushProperty, value); }
        }

        private static void OnSelectedBrushChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A brush picked closes the drop-down.
            ((FuseShellDropDownColorPickerButton)d).IsChecked = false;
        }
    }
}
