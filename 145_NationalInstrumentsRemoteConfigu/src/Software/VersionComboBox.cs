/*
 * A ComboBox that creates VersionComboBoxItem containers, adds three dependency properties for its
 * template, and writes SelectedItem back to its binding source whenever a drop-down item is
 * clicked. Its default style is looked up under this type rather than under ComboBox.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    public class VersionComboBox : ComboBox
    {
        public static DependencyProperty HasNotificationProperty;
        public static DependencyProperty NotificationGlyphBrushProperty;
        public static DependencyProperty AlwaysShowDropDownArrowProperty;

        static VersionComboBox()
        {
            HasNotificationProperty = DependencyProperty.Register(
                nameof(HasNotification),
                typeof(bool),
                typeof(VersionComboBox));
            // Registered by literal name, so the string must stay equal to the
            // NotificationGlyphBrush property name for bindings and styles to match.
            NotificationGlyphBrushProperty = DependencyProperty.Register(
                "NotificationGlyphBrush",
                typeof(Brush),
                typeof(VersionComboBox));
            AlwaysShowDropDownArrowProperty = DependencyProperty.Register(
                nameof(AlwaysShowDropDownArrow),
                typeof(bool),
                typeof(VersionComboBox));

            // Makes WPF use the theme style keyed by VersionComboBox instead of inheriting
            // ComboBox's template.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(VersionComboBox),
                new FrameworkPropertyMetadata(typeof(VersionComboBox)));
        }

        public bool HasNotification
        {
            get => (bool)GetValue(HasNotificationProperty);
            set => SetValue(HasNotificationProperty, value);
        }

        public Brush NotificationGlyphBrush
        {
            get => (Brush)GetValue(NotificationGlyphBrushProperty);
            set => SetValue(NotificationGlyphBrushProperty, value);
        }

        public bool AlwaysShowDropDownArrow
        {
            get => (bool)GetValue(AlwaysShowDropDownArrowProperty);
            set => SetValue(AlwaysShowDropDownArrowProperty, value);
        }

        /// <summary>
        /// UpdateSource pushes the value even when the selection did not change, so clicking the
        /// item that is already selected still writes it back. The item argument is not used.
        /// </summary>
        internal void NotifyComboBoxItemMouseUp(VersionComboBoxItem item)
        {
            // Push the current selection to the binding source whenever an item in the drop-down is clicked.
            GetBindingExpression(SelectedItemProperty).UpdateSource();
        }

        /// <summary>
        /// Supplies VersionComboBoxItem containers so that item clicks reach
        /// NotifyComboBoxItemMouseUp.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new VersionComboBoxItem();
        }
    }
}
