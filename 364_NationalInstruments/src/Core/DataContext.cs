using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides extensions methods on PlatformVisuals.
    /// </summary>
    public static class DataContext
    {
        /// <summary>
        /// Gets the view's <see cref="FrameworkElement.DataContext"/>
        /// </summary>
        public static object GetDataContext(this FrameworkElement view)
        {
            return view.DataContext;
        }

        /// <summary>
        /// Gets the visual's <see cref="FrameworkElement.DataContext"/>.
        /// </summary>
        public static object GetDataContext(this PlatformVisual visual)
        {
            // Reads through AsFrameworkElement, so the visual must be backed by a
            // FrameworkElement.
            return visual.AsFrameworkElement.DataContext;
        }

        /// <summary>
        /// Sets the view's <see cref="FrameworkElement.DataContext"/>
        /// </summary>
        public static void SetDataContext(this FrameworkElement view, object dataContext)
        {
            view.DataContext = dataContext;
        }

        /// <summary>
        /// Sets the visual's <see cref="FrameworkElement.DataContext"/>.
        /// </summary>
        public static void SetDataContext(this PlatformVisual visual, object dataContext)
        {
            // Setting this replaces the value that the element would otherwise inherit from its
            // parent.
            visual.AsFrameworkElement.DataContext = dataContext;
        }
    }
}
