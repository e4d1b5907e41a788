using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new: the edit site of a visual as its callers ask for it (318's array viewer commands).
    public static partial class DesignerExtensions
    {
        /// <summary>
        /// Gets the edit site a visual stands in (<see cref="DocumentEditSite.GetEditSite"/>), or null.
        /// </summary>
        /// <param name="obj">The visual.</param>
        /// <returns>The edit site, or null.</returns>
        public static DocumentEditSite GetEditSite(this DependencyObject obj)
        {
            return DocumentEditSite.GetEditSite(obj);
        }

        /// <summary>Gets the edit site a control stands in, or null. (A control converts to both a dependency object and a
        /// <see cref="PlatformVisual"/>, which convert to each other: this form takes a control's static calls, as 351's
        /// palette and trigger controls make them.)</summary>
        /// <param name="control">The control.</param>
        /// <returns>The edit site, or null.</returns>
        public static DocumentEditSite GetEditSite(this Control control)
        {
            return DocumentEditSite.GetEditSite(control);
        }

        /// <summary>Gets the edit site a visual stands in, or null.</summary>
        /// <param name="visual">The visual.</param>
        /// <returns>The edit site, or null.</returns>
        public static DocumentEditSite GetEditSite(this PlatformVisual visual)
        {
            return DocumentEditSite.GetEditSite(visual.Visual);
        }

        /// <summary>Gets the edit site a command context was built for (<see cref="ShellCommands.GetEditSite"/>), or null.</summary>
        /// <param name="context">The command context.</param>
        /// <returns>The edit site, or null.</returns>
        public static DocumentEditSite GetEditSite(this ICommandVisualFactoryContext context)
        {
            return ShellCommands.GetEditSite(context);
        }
    }
}
