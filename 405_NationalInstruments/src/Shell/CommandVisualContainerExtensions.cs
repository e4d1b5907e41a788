using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Helpers of the visuals the command layout factories make, which may wrap a command's visual in a container
    /// (a content control or a decorator).
    /// </summary>
    public static class CommandVisualContainerExtensions
    {
        /// <summary>
        /// Gets the visual a container wraps: a content control's content or a decorator's child; a visual that wraps
        /// no visual is returned as it is.
        /// </summary>
        /// <param name="visual">The container, or the visual itself.</param>
        /// <returns>The wrapped visual.</returns>
        public static PlatformVisual GetVisualFromContainer(this PlatformVisual visual)
        {
            DependencyObject inner = null;
            if (visual.Visual is ContentControl contentControl)
            {
                inner = contentControl.Content as DependencyObject;
            }
            else if (visual.Visual is System.Windows.Controls.Decorator decorator)
            {
                inner = decorator.Child;
            }
            return inner != null ? new PlatformVisual(inner) : visual;
        }
    }
}
