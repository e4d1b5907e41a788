using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Dock
{
    // Written new (no part holds the docking framework; 361's side rail and 390's build queue read it): the group of
    // docked windows that share one place of the shell's layout, with whether the place stays open.

    /// <summary>A group of <see cref="DockableWindow"/>s docked in one place; its children are the windows.</summary>
    public class WindowGroup : Grid
    {
        /// <summary>The dependency property of <see cref="Pinned"/>.</summary>
        public static readonly DependencyProperty PinnedProperty = DependencyProperty.Register(
            "Pinned", typeof(bool), typeof(WindowGroup), new PropertyMetadata(true));

        /// <summary>Gets or sets whether the group stays shown (pinned) or hides when the user works elsewhere; the
        /// tool window sites of its windows read and set it (ToolWindowEditSite.Pinned).</summary>
        public bool Pinned
        {
            get { return (bool)GetValue(PinnedProperty); }
            set { SetValue(PinnedProperty, value); }
        }

        /// <summary>Gets the group a tool window's visual is docked in, or null.</summary>
        /// <param name="visual">The tool window's root visual.</param>
        /// <returns>The group of the visual's window, or null when it stands in none.</returns>
        internal static WindowGroup GetGroup(DependencyObject visual)
        {
            return ((visual as FrameworkElement)?.Parent as DockableWindow)?.Parent as WindowGroup;
        }
    }
}
