using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Provides a use case separation of style for controls in a Shell workbench.
    /// </summary>
    public static class ShellControlStyling
    {
        /// <summary>
        /// Identifies the attached brush used for the background of a checked element.
        /// </summary>
        public static readonly DependencyProperty CheckedBackgroundBrushProperty =
            DependencyProperty.RegisterAttached("CheckedBackgroundBrush", typeof(Brush), typeof(ShellControlStyling),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the attached brush used for the border of a checked element.
        /// </summary>
        public static readonly DependencyProperty CheckedBorderBrushProperty =
            DependencyProperty.RegisterAttached("CheckedBorderBrush", typeof(Brush), typeof(ShellControlStyling),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the attached brush used for the foreground of a checked element.
        /// </summary>
        public static readonly DependencyProperty CheckedForegroundBrushProperty =
            DependencyProperty.RegisterAttached("CheckedForegroundBrush", typeof(Brush), typeof(ShellControlStyling),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the attached brush used for the background of a focused element.
        /// </summary>
        public static readonly DependencyProperty FocusedBackgroundBrushProperty =
            DependencyProperty.RegisterAttached("FocusedBackgroundBrush", typeof(Brush), typeof(ShellControlStyling),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the attached brush used for the border of a focused element.
        /// </summary>
        public static readonly DependencyProperty FocusedBorderBrushProperty =
            DependencyProperty.RegisterAttached("FocusedBorderBrush", typeof(Brush), typeof(ShellControlStyling),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the attached brush used for the foreground of a focused element.
        /// </summary>
        public static readonly DependencyProperty FocusedForegroundBrushProperty =
            DependencyProperty.RegisterAttached("FocusedForegroundBrush", typeof(Brush), typeof(ShellControlStyling),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the attached selection state of an element.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.RegisterAttached("IsSelected", typeof(bool?), typeof(ShellControlStyling),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the attached brush used for the background of an element under the mouse.
        /// </summary>
        public static readonly DependencyProperty MouseOverBackgroundBrushProperty =
            DependencyProperty.RegisterAttached("MouseOverBackgroundBrush", typeof(Brush), typeof(ShellControlStyling),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the attached brush used for the border of an element under the mouse.
        /// </summary>
        public static readonly DependencyProperty MouseOverBorderBrushProperty =
            DependencyProperty.RegisterAttached("MouseOverBorderBrush", typeof(Brush), typeof(ShellControlStyling),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the attached brush used for the foreground of an element under the mouse.
        /// </summary>
        public static readonly DependencyProperty MouseOverForegroundBrushProperty =
            DependencyProperty.RegisterAttached("MouseOverForegroundBrush", typeof(Brush), typeof(ShellControlStyling),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the attached brush used for the background of a pressed element.
        /// </summary>
        public static readonly DependencyProperty PressedBackgroundBrushProperty =
            DependencyProperty.RegisterAttached("PressedBackgroundBrush", typeof(Brush), typeof(ShellControlStyling),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the attached brush used for the border of a pressed element.
        /// </summary>
        public static readonly DependencyProperty PressedBorderBrushProperty =
            DependencyProperty.RegisterAttached("PressedBorderBrush", typeof(Brush), typeof(ShellControlStyling),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the attached brush used for the foreground of a pressed element.
        /// </summary>
        public static readonly DependencyProperty PressedForegroundBrushProperty =
            DependencyProperty.RegisterAttached("PressedForegroundBrush", typeof(Brush), typeof(ShellControlStyling),
                                                new PropertyMetadata(null));

        /// <summary>
        /// Gets the background brush of a checked element.
        /// </summary>
        public static Brush GetCheckedBackgroundBrush(UIElement element)
        {
            return (Brush)element.GetValue(CheckedBackgroundBrushProperty);
        }

        /// <summary>
        /// Sets the background brush of a checked element.
        /// </summary>
        public static void SetCheckedBackgroundBrush(UIElement element, Brush value)
        {
            element.SetValue(CheckedBackgroundBrushProperty, value);
        }

        /// <summary>
        /// Gets the border brush of a checked element.
        /// </summary>
        public static Brush GetCheckedBorderBrush(UIElement element)
        {
            return (Brush)element.GetValue(CheckedBorderBrushProperty);
        }

        /// <summary>
        /// Sets the border brush of a checked element.
        /// </summary>
        public static void SetCheckedBorderBrush(UIElement element, Brush value)
        {
            element.SetValue(CheckedBorderBrushProperty, value);
        }

        /// <summary>
        /// Gets the foreground brush of a checked element.
        /// </summary>
        public static Brush GetCheckedForegroundBrush(UIElement element)
        {
            return (Brush)element.GetValue(CheckedForegroundBrushProperty);
        }

        /// <summary>
        /// Sets the foreground brush of a checked element.
        /// </summary>
        public static void SetCheckedForegroundBrush(UIElement element, Brush value)
        {
            element.SetValue(CheckedForegroundBrushProperty, value);
        }

        /// <summary>
        /// Gets the background brush of a focused element.
        /// </summary>
        public static Brush GetFocusedBackgroundBrush(UIElement element)
        {
            return (Brush)element.GetValue(FocusedBackgroundBrushProperty);
        }

        /// <summary>
        /// Sets the background brush of a focused element.
        /// </summary>
        public static void SetFocusedBackgroundBrush(UIElement element, Brush value)
        {
            element.SetValue(FocusedBackgroundBrushProperty, value);
        }

        /// <summary>
        /// Gets the border brush of a focused element.
        /// </summary>
        public static Brush GetFocusedBorderBrush(UIElement element)
        {
            return (Brush)element.GetValue(FocusedBorderBrushProperty);
        }

        /// <summary>
        /// Sets the border brush of a focused element.
        /// </summary>
        public static void SetFocusedBorderBrush(UIElement element, Brush value)
        {
            element.SetValue(FocusedBorderBrushProperty, value);
        }

        /// <summary>
        /// Gets the foreground brush of a focused element.
        /// </summary>
        public static Brush GetFocusedForegroundBrush(UIElement element)
        {
            return (Brush)element.GetValue(FocusedForegroundBrushProperty);
        }

        /// <summary>
        /// Sets the foreground brush of a focused element.
        /// </summary>
        public static void SetFocusedForegroundBrush(UIElement element, Brush value)
        {
            element.SetValue(FocusedForegroundBrushProperty, value);
        }

        /// <summary>
        /// Sets the selection state of an element.
        /// </summary>
        public static void SetIsSelected(UIElement element, bool? value)
        {
            element.SetValue(IsSelectedProperty, value);
        }

        /// <summary>
        /// Gets the selection state of an element.
        /// </summary>
        public static bool? GetIsSelected(UIElement element)
        {
            var value = element.GetValue(IsSelectedProperty);
            // A value that is unset or not a boolean yields null, so callers can tell "unset"
            // apart from false.
            if (value is bool?)
                return (bool?)value;
            return null;
        }

        /// <summary>
        /// Sets the background brush of an element under the mouse.
        /// </summary>
        public static void SetMouseOverBackgroundBrush(UIElement element, Brush value)
        {
            element.SetValue(MouseOverBackgroundBrushProperty, value);
        }

        /// <summary>
        /// Gets the background brush of an element under the mouse.
        /// </summary>
        public static Brush GetMouseOverBackgroundBrush(UIElement element)
        {
            // Unlike the checked and focused getters, these getters use "as", so an unset value
            // returns null instead of casting.
            return element.GetValue(MouseOverBackgroundBrushProperty) as Brush;
        }

        /// <summary>
        /// Sets the border brush of an element under the mouse.
        /// </summary>
        public static void SetMouseOverBorderBrush(UIElement element, Brush value)
        {
            element.SetValue(MouseOverBorderBrushProperty, value);
        }

        /// <summary>
        /// Gets the border brush of an element under the mouse.
        /// </summary>
        public static Brush GetMouseOverBorderBrush(UIElement element)
        {
            return element.GetValue(MouseOverBorderBrushProperty) as Brush;
        }

        /// <summary>
        /// Sets the foreground brush of an element under the mouse.
        /// </summary>
        public static void SetMouseOverForegroundBrush(UIElement element, Brush value)
        {
            element.SetValue(MouseOverForegroundBrushProperty, value);
        }

        /// <summary>
        /// Gets the foreground brush of an element under the mouse.
        /// </summary>
        public static Brush GetMouseOverForegroundBrush(UIElement element)
        {
            return element.GetValue(MouseOverForegroundBrushProperty) as Brush;
        }

        /// <summary>
        /// Sets the background brush of a pressed element.
        /// </summary>
        public static void SetPressedBackgroundBrush(UIElement element, Brush value)
        {
            element.SetValue(PressedBackgroundBrushProperty, value);
        }

        /// <summary>
        /// Gets the background brush of a pressed element.
        /// </summary>
        public static Brush GetPressedBackgroundBrush(UIElement element)
        {
            return element.GetValue(PressedBackgroundBrushProperty) as Brush;
        }

        /// <summary>
        /// Sets the border brush of a pressed element.
        /// </summary>
        public static void SetPressedBorderBrush(UIElement element, Brush value)
        {
            element.SetValue(PressedBorderBrushProperty, value);
        }

        /// <summary>
        /// Gets the border brush of a pressed element.
        /// </summary>
        public static Brush GetPressedBorderBrush(UIElement element)
        {
            return element.GetValue(PressedBorderBrushProperty) as Brush;
        }

        /// <summary>
        /// Sets the foreground brush of a pressed element.
        /// </summary>
        public static void SetPressedForegroundBrush(UIElement element, Brush value)
        {
            element.SetValue(PressedForegroundBrushProperty, value);
        }

        /// <summary>
        /// Gets the foreground brush of a pressed element.
        /// </summary>
        public static Brush GetPressedForegroundBrush(UIElement element)
        {
            return element.GetValue(PressedForegroundBrushProperty) as Brush;
        }
    }
}
