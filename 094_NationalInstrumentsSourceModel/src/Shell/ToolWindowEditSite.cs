using NationalInstruments.Core;
using System.Windows;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Provides a way to provide information for a tool window site.
    /// </summary>
	public abstract class ToolWindowEditSite
    {
        /// <summary>
        /// Shows this instance.
        /// </summary>
        public abstract void Show();

        /// <summary>
        /// Hides this instance.
        /// </summary>
        public abstract void Hide();

        /// <summary>
        /// Hides if not pinned.
        /// </summary>
        public abstract void HideIfNotPinned();

        /// <summary>
        /// Gets or sets a value indicating whether the tool window is pinned.
        /// </summary>
        /// <value><c>true</c> if pinned; otherwise, <c>false</c>.</value>
        public abstract bool Pinned { get; set; }

        /// <summary>
        /// Gets the visual element that is the root of this tool window.
        /// </summary>
        /// <value>The root visual.</value>
        public abstract FrameworkElement RootVisual { get; }

        /// <summary>
        /// The edit site for the given element.
        /// </summary>
        public static readonly DependencyProperty EditSiteProperty =
            DependencyProperty.RegisterAttached(
                "EditSite",
                typeof(ToolWindowEditSite),
                typeof(ToolWindowEditSite),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Sets the edit site associated with the given element.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="site">The site.</param>
        public static void SetEditSite(DependencyObject target, ToolWindowEditSite site)
        {
            // Stores the site on this element only; readers go through GetEditSite, not GetValue.
            target.SetValue(EditSiteProperty, site);
        }

        /// <summary>
        /// Gets the edit site associated with the given element.
        /// </summary>
        /// <param name="src">The element to find the edit site for.</param>
        /// <returns>The value or null.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "src", Justification = "TODO")]
        public static ToolWindowEditSite GetEditSite(DependencyObject src)
        {
            // Reads through UIElementHelpers.GetPseudoInheritedValue rather than src.GetValue. The
            // as cast gives null when the value found is missing or is not a ToolWindowEditSite,
            // so callers must handle null.
            return UIElementHelpers.GetPseudoInheritedValue(src, EditSiteProperty) as ToolWindowEditSite;
        }
    }
}
