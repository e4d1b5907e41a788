using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.ThemeEditor.Design
{
    /// <summary>
    /// An item used to represent one colorstyle for binding into the UI.
    /// </summary>
    public class ThemeColorItem : DependencyObject
    {
        /// <summary>dependency property for ColorName</summary>
        public static readonly DependencyProperty ColorNameProperty = DependencyProperty.Register("ColorName", typeof(string), typeof(ThemeColorItem));

        /// <summary>dependency property for ColorKey</summary>
        public static readonly DependencyProperty ColorKeyProperty = DependencyProperty.Register("ColorKey", typeof(string), typeof(ThemeColorItem));

        /// <summary>dependency property for BrushUpdated</summary>
        public static readonly DependencyProperty BrushUpdatedProperty = DependencyProperty.Register("BrushUpdated", typeof(ICommand), typeof(ThemeColorItem));

        /// <summary>dependency property for ColorValue</summary>
        public static readonly DependencyProperty ColorValueProperty = DependencyProperty.Register("ColorValue", typeof(Brush), typeof(ThemeColorItem));

        /// <summary>Name of the color style to be edited</summary>
        public string ColorName
        {
            // Values are stored as dependency properties, so bindings in the list UI see changes
            // to each field.
            get { return (string)GetValue(ColorNameProperty); }
            set { SetValue(ColorNameProperty, value); }
        }

        /// <summary>
        /// Encapsulated key of the color style to be edited
        /// </summary>
        public string ColorKey
        {
            // ColorKey is kept apart from ColorName; lookups of the style should use the key, not
            // the display name.
            get { return (string)GetValue(ColorKeyProperty); }
            set { SetValue(ColorKeyProperty, value); }
        }

        /// <summary>
        /// Command to be invoked when the ColorValue is changed
        /// </summary>
        public ICommand BrushUpdated
        {
            // Carried on each item so a color box in the item's template can bind to it and report
            // brush edits back to the owner.
            get { return (ICommand)GetValue(BrushUpdatedProperty); }
            set { SetValue(BrushUpdatedProperty, value); }
        }

        /// <summary>
        /// Color Style value to be edited
        /// </summary>
        public Brush ColorValue
        {
            // Replacing this brush alone does not invoke BrushUpdated; the command runs from the
            // color box when its brush changes.
            get { return (Brush)GetValue(ColorValueProperty); }
            set { SetValue(ColorValueProperty, value); }
        }
    }
}
