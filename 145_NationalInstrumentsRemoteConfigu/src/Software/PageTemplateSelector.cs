/*
 * Picks a page or footer template for a page view model by looking up, from the container, a
 * SoftwareDialogPageView resource keyed by the view model's Page value.
 */
using System.Windows;

using sc = System.Windows.Controls;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    internal class PageTemplateSelector : sc.DataTemplateSelector
    {
        public bool ForFooter { get; set; }

        public DataTemplate DefaultTemplate { get; set; }

        /// <summary>
        /// Returns null when the item is not an IPageViewModel, the container is not a
        /// FrameworkElement, or no matching view resource is found.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var vm = item as IPageViewModel;
            if (vm == null)
            {
                return null;
            }

            var element = container as FrameworkElement;
            var pageView = element?.TryFindResource(vm.Page) as SoftwareDialogPageView;
            if (pageView == null)
            {
                return null;
            }

            // DefaultTemplate is used only when the found view lacks the requested template;
            // ForFooter chooses between FooterTemplate and PageTemplate.
            return ForFooter
                ? pageView.FooterTemplate ?? DefaultTemplate
                : pageView.PageTemplate ?? DefaultTemplate;
        }
    }
}
