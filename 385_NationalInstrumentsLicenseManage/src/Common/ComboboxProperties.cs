using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// Attached properties that add a hint text, a hint colour and dropdown toggling to combo
    /// boxes.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class ComboBoxProperties
    {
        /// <summary>
        /// Attached dependency property to add additional properties to combobox
        /// default text - text to be shown when there is no text entered
        /// This text will only be shown in the combobox when remains unselected
        /// </summary>
        public static readonly DependencyProperty TextHintProperty =
            DependencyProperty.RegisterAttached("TextHint", typeof(string), typeof(ComboBoxProperties),
                new PropertyMetadata(string.Empty));

        public static string GetTextHint(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(TextHintProperty);
        }

        public static void SetTextHint(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(TextHintProperty, value);
        }

        /// <summary>
        /// default text color - color to be used in the combobox text
        /// when there is no text entered and combobox is unselected
        /// </summary>
        public static readonly DependencyProperty TextHintBrushProperty =
            DependencyProperty.RegisterAttached("TextHintBrush", typeof(SolidColorBrush), typeof(ComboBoxProperties),
                new PropertyMetadata(Brushes.Transparent));

        public static SolidColorBrush GetTextHintBrush(DependencyObject dependencyObject)
        {
            return (SolidColorBrush)dependencyObject.GetValue(TextHintBrushProperty);
        }

        public static void SetTextHintBrush(DependencyObject dependencyObject, SolidColorBrush value)
        {
            dependencyObject.SetValue(TextHintBrushProperty, value);
        }

        /// <summary>
        /// text to be shown in the combo box when the width of the combo box is lesser than the size of the text, to obtain a minimum width to be shown.
        /// </summary>
        public static readonly DependencyProperty MinWidthTextProperty =
            DependencyProperty.RegisterAttached("MinWidthText", typeof(string), typeof(ComboBoxProperties),
                new PropertyMetadata(string.Empty));

        public static bool GetMinWidthText(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(MinWidthTextProperty);
        }

        public static void SetMinWidthText(DependencyObject dependencyObject, bool value)
        {
            dependencyObject.SetValue(MinWidthTextProperty, value);
        }

        /// <summary>
        /// Attached dependency property to extend combo box with a boolean property
        /// Toggle dropdown list on combo box selected event. Useful when need to set selected index
        /// from code behind and need dropdown list to be closed. Open or close dropdown when extension set to True
        /// </summary>
        public static readonly DependencyProperty ToggleComboBoxDropDownOnElementClickProperty =
            DependencyProperty.RegisterAttached("ToggleComboBoxDropDownOnElementClick", typeof(bool), typeof(ComboBoxProperties),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static bool GetToggleDropDownExtension(ComboBox comboBox)
        {
            return (bool)comboBox.GetValue(ToggleDropDownExtensionProperty);
        }

        public static void SetToggleDropDownExtension(ComboBox comboBox, bool value)
        {
            comboBox.SetValue(ToggleDropDownExtensionProperty, value);
        }

        public static readonly DependencyProperty ToggleDropDownExtensionProperty =
            DependencyProperty.RegisterAttached("ToggleDropDownExtension", typeof(bool), typeof(ComboBoxProperties),
                new UIPropertyMetadata(false, OnToggleDropDownExtensionChanged));

        /// <summary>
        /// Attaches or detaches the mouse-down handler as the flag changes. The property is ignored
        /// on anything that is not a ComboBox.
        /// </summary>
        public static void OnToggleDropDownExtensionChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            ComboBox comboBox = dependencyObject as ComboBox;
            if (comboBox != null && e.NewValue is bool)
            {
                var isComboBoxDropDownEdgeClicked = (bool)e.NewValue;
                if (isComboBoxDropDownEdgeClicked)
                {
                    // A preview handler runs during tunnelling, before the combo box's own mouse
                    // handling, so it can claim the click first.
                    comboBox.PreviewMouseDown += ToggleDropDownOnComboBoxMouseDown;
                }
                else
                {
                    comboBox.PreviewMouseDown -= ToggleDropDownOnComboBoxMouseDown;
                }
            }
        }

        public static bool GetToggleComboBoxDropDownOnElementClick(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(ToggleComboBoxDropDownOnElementClickProperty);
        }

        public static void SetToggleComboBoxDropDownOnElementClick(DependencyObject dependencyObject, bool value)
        {
            dependencyObject.SetValue(ToggleComboBoxDropDownOnElementClickProperty, value);
        }

        /// <summary>
        /// Opens a closed dropdown and closes an open one, only when the element actually clicked
        /// carries the toggle flag. Clicks on other elements keep the default behaviour.
        /// </summary>
        public static void ToggleDropDownOnComboBoxMouseDown(object sender, RoutedEventArgs e)
        {
            var comboBox = (ComboBox)sender;

            // Toggle the dropdown when the clicked element has the toggle property set
            if (GetToggleComboBoxDropDownOnElementClick((FrameworkElement)e.OriginalSource))
            {
                comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
                // Marking the event handled stops the combo box's default mouse handling.
                // Otherwise that handling could reverse the toggle just made.
                e.Handled = true;
            }
        }
    }
}
