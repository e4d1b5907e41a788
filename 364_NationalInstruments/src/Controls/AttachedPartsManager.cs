using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Attached properties of the parts that go with a control on a panel (its label, caption, legends): whether a part
    /// is shown now, and where it stands relative to the element it follows.
    /// </summary>
    public static class AttachedPartsManager
    {
        /// <summary>Whether the part is shown now (it may be hidden by its owner while its own Visibility stays Visible).</summary>
        public static readonly DependencyProperty CurrentVisibilityProperty =
            DependencyProperty.RegisterAttached("CurrentVisibility", typeof(Visibility), typeof(AttachedPartsManager), new PropertyMetadata(Visibility.Visible));

        /// <summary>The part's offset from the element it follows (left and top).</summary>
        public static readonly DependencyProperty OffsetProperty =
            DependencyProperty.RegisterAttached("Offset", typeof(Point), typeof(AttachedPartsManager), new PropertyMetadata(default(Point)));

        public static Visibility GetCurrentVisibility(DependencyObject part)
        {
            return (Visibility)part.GetValue(CurrentVisibilityProperty);
        }

        public static void SetCurrentVisibility(DependencyObject part, Visibility visibility)
        {
            part.SetValue(CurrentVisibilityProperty, visibility);
        }
    }
}
