namespace NationalInstruments.Core
{
    /// <summary>
    /// Visibility of a visual, with the values of the WPF <see cref="System.Windows.Visibility"/>.
    /// </summary>
    public enum PlatformVisibility
    {
        Visible = 0,
        Hidden = 1,
        Collapsed = 2,

        // Named by the common model's tool bar items (a separator, a drop-down): shown always, that is visible.
        Always = Visible,
    }
}

namespace NationalInstruments.Core
{
    /// <summary>
    /// Converts between <see cref="PlatformVisibility"/> and the WPF <see cref="System.Windows.Visibility"/>, which have the same values.
    /// </summary>
    public static class PlatformVisibilityExtensions
    {
        /// <summary>
        /// Gets the platform visibility of a WPF visibility.
        /// </summary>
        public static PlatformVisibility ToPlatformVisibility(this System.Windows.Visibility visibility)
        {
            return (PlatformVisibility)visibility;
        }

        /// <summary>
        /// Gets the WPF visibility of a platform visibility.
        /// </summary>
        public static System.Windows.Visibility ToPlatformSpecificVisibility(this PlatformVisibility visibility)
        {
            return (System.Windows.Visibility)visibility;
        }
    }
}
