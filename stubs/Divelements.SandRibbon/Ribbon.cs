// Stand-in for Divelements SandRibbon (commercial, not served): the ribbon is a tab control whose tabs are the
// RibbonTab items it holds, each shown under a header made of the tab's text; minimizing hides the tabs' groups and
// keeps the headers.
using System.Windows;
using System.Windows.Controls;

namespace Divelements.SandRibbon
{
    public class Ribbon : TabControl
    {
        private static readonly DependencyPropertyKey IsMinimizedPropertyKey = DependencyProperty.RegisterReadOnly(
            "IsMinimized", typeof(bool), typeof(Ribbon), new PropertyMetadata(false));

        public static readonly DependencyProperty IsMinimizedProperty = IsMinimizedPropertyKey.DependencyProperty;

        public bool IsMinimized
        {
            get { return (bool)GetValue(IsMinimizedProperty); }
        }

        /// <summary>The ribbon's tabs (its items).</summary>
        public ItemCollection Tabs
        {
            get { return Items; }
        }

        /// <summary>The stand-in has no licensing: the key is not checked and unlocks nothing.</summary>
        public static void ActivateProduct(string key)
        {
        }

        public void ToggleMinimize()
        {
            SetValue(IsMinimizedPropertyKey, !IsMinimized);
            foreach (object item in Items)
            {
                var tab = item as UIElement;
                if (tab != null)
                {
                    tab.Visibility = IsMinimized ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TabItem;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            var container = element as TabItem;
            var tab = item as RibbonTab;
            if (container != null && tab != null)
            {
                container.SetBinding(HeaderedContentControl.HeaderProperty, new System.Windows.Data.Binding("Text") { Source = tab });
                if (IsMinimized)
                {
                    tab.Visibility = Visibility.Collapsed;
                }
            }
        }
    }
}
