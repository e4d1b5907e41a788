/*
 * Chooses a container style for each system image list entry: ChoiceStyle for selectable choices,
 * TopLevelCategoryStyle for categories with a description, and SecondaryCategoryStyle for the
 * rest.
 */
using sc=System.Windows.Controls;
using System.Windows;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    internal class SystemImageSelectionItemContainerStyleSelector : sc.StyleSelector
    {
        public Style TopLevelCategoryStyle { get; set; }
        public Style SecondaryCategoryStyle { get; set; }
        public Style ChoiceStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            // The direct cast requires every item to be a SystemImageChoice with a non-null
            // SystemImage.
            var details = (SystemImageChoice)item;

            // This is a choice (either SystemImage or CustomInstall)
            if (!string.IsNullOrEmpty(details.SystemImage.Id) || details == SystemImageSelectionPageViewModel.CustomInstallationChoice)
            {
                return ChoiceStyle;
            }
            // This is a top level category
            else if (!string.IsNullOrEmpty(details.Description))
            {
                return TopLevelCategoryStyle;
            }
            // This is a secondary category
            else
            {
                return SecondaryCategoryStyle;
            }
        }
    }
}
