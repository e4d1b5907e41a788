using System.Windows;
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
    }
}
