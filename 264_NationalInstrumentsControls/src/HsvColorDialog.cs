using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a Hsv picker window, which hosts the HsvColorPicker.
    /// </summary>
    [CLSCompliant(false)]
    public class HsvColorDialog : BaseWindow
    {
        /// <summary>
        /// Identifies the HsvColorDialog.SelectedColor dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(Color), typeof(HsvColorDialog), new PropertyMetadata(default(Color)));

        /// <summary>
        /// Initializes a new instance of the <see cref="HsvColorDialog" /> class.
        /// </summary>
        public HsvColorDialog()
        {
            // One routed handler on the window serves every button in the template. Buttons are
            // told apart by their PART_ names.
            AddHandler(Button.ClickEvent, new RoutedEventHandler(OnButtonClicked));
        }

        /// <summary>
        /// Gets or sets the color that was picked by the user.
        /// </summary>
        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        static HsvColorDialog()
        {
            // lookless control OK
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HsvColorDialog),
                new FrameworkPropertyMetadata(typeof(HsvColorDialog)));
        }

        private void OnButtonClicked(object sender, RoutedEventArgs e)
        {
            Button button = e.OriginalSource as Button;
            // Clicks from anything other than a Button, or from buttons with other names, are
            // ignored.
            if (button == null)
            {
                return;
            }

            // Setting DialogResult closes a window shown with ShowDialog. The explicit Close also
            // covers the case where the window was shown without ShowDialog.
            if (button.Name == "PART_OkButton")
            {
                DialogResult = true;
                Close();
            }
            else if (button.Name == "PART_CancelButton")
            {
                DialogResult = false;
                Close();
            }
        }
    }
}
