using System.Windows.Media;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The icon of an alert banner of a category (written new from its callers, the alerts of 341's system diagram
    /// and live system documents): the document alert icon of the category.
    /// </summary>
    public static class AlertCategoryExtensions
    {
        /// <summary>Gets the icon of an alert of the category: error, warning or (status) information.</summary>
        /// <param name="category">The category.</param>
        /// <returns>The icon.</returns>
        public static ImageSource GetIcon(this AlertCategory category)
        {
            switch (category)
            {
                case AlertCategory.Error:
                    return DocumentAlertIcons.Error;
                case AlertCategory.Warning:
                    return DocumentAlertIcons.Warning;
                default:
                    return DocumentAlertIcons.Info;
            }
        }
    }
}
