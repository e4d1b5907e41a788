// Stand-in for Divelements SandRibbon (commercial, not served): the base of the ribbon's content items, the editing
// context that contextual tabs name, the ribbon's combo box (a plain WPF one), and the activation event the ribbon's buttons and menu items raise when clicked.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Divelements.SandRibbon
{
    public class ActivateEventArgs : EventArgs
    {
    }

    public class RibbonControl : ContentControl
    {
    }

    public class ComboBox : System.Windows.Controls.ComboBox
    {
    }

    public class EditingContext : Control
    {
        public static readonly DependencyProperty ReferenceProperty = DependencyProperty.Register(
            "Reference", typeof(string), typeof(EditingContext), new PropertyMetadata(null));

        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(
            "Color", typeof(Color), typeof(EditingContext), new PropertyMetadata(Colors.Transparent));

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(EditingContext), new PropertyMetadata(string.Empty));

        public string Reference
        {
            get { return (string)GetValue(ReferenceProperty); }
            set { SetValue(ReferenceProperty, value); }
        }

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
