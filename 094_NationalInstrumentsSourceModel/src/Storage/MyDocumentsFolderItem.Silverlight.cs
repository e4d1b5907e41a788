/*
 * Code-behind for the element shown for a FolderItemInfo. Two left-button releases within 400 ms
 * count as a double-click: a file goes to the enclosing MyDocumentsFileControl's
 * FileDoubleClicked, and a folder goes to NavigateToFolder. Once loaded, it walks up the visual
 * tree to its ListBoxItem and listens there; on each double-click it walks up again to find the
 * control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace NationalInstruments.SourceModel.Storage
{
   /// <summary>
    /// FolderItem.
    /// </summary>
    public partial class FolderItem
    {
        /// <summary>
        /// Zero means no earlier click. Every release overwrites this value, so a third quick click
        /// counts as another double-click.
        /// </summary>
        private int _lastClickTime = 0;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FolderItem()
        {
            this.InitializeComponent();
            this.Loaded += FolderItem_Loaded;
        }

        private void FolderItem_Loaded(object sender, RoutedEventArgs e)
        {
            var listBoxItem = FindListBoxItem();
            listBoxItem.MouseLeftButtonUp += HandleMouseLeftButtonUp;
        }

        // Handle double click
        private void HandleMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Environment.TickCount is in milliseconds, so 0.4 * 1000 gives the 400 ms window.
            if ((_lastClickTime) != 0 &&
                (Environment.TickCount - _lastClickTime) < 0.4 * 1000)
            {
                // Double-clicked
                var item = (FolderItemInfo)this.DataContext;
                if (item.IsFile)
                {
                    FindMainPage().FileDoubleClicked(item.Name);
                }
                else
                {
                    FindMainPage().NavigateToFolder(item.Name);
                }
            }
            _lastClickTime = Environment.TickCount;
        }

        /// <summary>
        /// Checks each ancestor up to and including the root, and returns null when none is a
        /// MyDocumentsFileControl.
        /// </summary>
        private MyDocumentsFileControl FindMainPage()
        {
            MyDocumentsFileControl parent1 = null;
            DependencyObject visualParent = VisualTreeHelper.GetParent(this);
            do
            {
                parent1 = visualParent as MyDocumentsFileControl;
                visualParent = VisualTreeHelper.GetParent(visualParent);
            }
            while (visualParent != null && parent1 == null);
            return parent1;
        }

        /// <summary>
        /// Same walk as FindMainPage; returns null when no ancestor is a ListBoxItem.
        /// </summary>
        private ListBoxItem FindListBoxItem()
        {
            ListBoxItem parent = null;
            DependencyObject visualParent = VisualTreeHelper.GetParent(this);
            do
            {
                parent = visualParent as ListBoxItem;
                visualParent = VisualTreeHelper.GetParent(visualParent);
            }
            while (visualParent != null && parent == null);
            return parent;
        }
	}
}
