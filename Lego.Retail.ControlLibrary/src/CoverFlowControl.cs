// The lobby's carousel, which no part held: written from its callers (105's quick-start, bonus-model and news
// rows, 241's feed reader). It shows a window of no_ofItems_TobePlaced items side by side, starting at SelectedIndex;
// NextItem and PreviousItem move the window one item.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Lego.Retail.ControlLibrary
{
    public class CoverFlowControl : ItemsControl
    {
        public delegate void ItemsChanged();

        /// <summary>
        /// Raised when the containers of the current items have been made.
        /// </summary>
        public event ItemsChanged ItemsLoaded;

        /// <summary>
        /// The item containers in item order.
        /// </summary>
        public List<CoverFlowItem> items = new List<CoverFlowItem>();

        /// <summary>
        /// How many items fit side by side; 0 until the first layout.
        /// </summary>
        public int no_ofItems_TobePlaced;

        public CoverFlowControl()
        {
            FrameworkElementFactory row = new FrameworkElementFactory(typeof(StackPanel));
            row.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            ItemsPanel = new ItemsPanelTemplate(row);
            ItemContainerGenerator.StatusChanged += (s, e) =>
            {
                if (ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                {
                    items.Clear();
                    for (int i = 0; i < Items.Count; i++)
                    {
                        CoverFlowItem container = ItemContainerGenerator.ContainerFromIndex(i) as CoverFlowItem;
                        if (container != null)
                        {
                            items.Add(container);
                        }
                    }
                    SelectedIndex = 0;
                    ShowWindow();
                    if (ItemsLoaded != null)
                    {
                        ItemsLoaded();
                    }
                }
            };
            SizeChanged += (s, e) => ShowWindow();
        }

        /// <summary>
        /// The index of the first item shown.
        /// </summary>
        public int SelectedIndex { get; private set; }

        public void NextItem()
        {
            if (SelectedIndex + no_ofItems_TobePlaced < items.Count)
            {
                SelectedIndex++;
                ShowWindow();
            }
        }

        public void PreviousItem()
        {
            if (SelectedIndex > 0)
            {
                SelectedIndex--;
                ShowWindow();
            }
        }

        /// <summary>
        /// Empties the row and goes back to the first item; the next items made fill it again.
        /// </summary>
        public void ClearItems()
        {
            foreach (CoverFlowItem item in items)
            {
                item.Visibility = Visibility.Collapsed;
            }
            items.Clear();
            SelectedIndex = 0;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new CoverFlowItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is CoverFlowItem;
        }

        private void ShowWindow()
        {
            if (items.Count > 0 && ActualWidth > 0)
            {
                // As many items as the row's width holds, measured on the first item.
                items[0].Visibility = Visibility.Visible;
                items[0].Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                double itemWidth = items[0].DesiredSize.Width;
                no_ofItems_TobePlaced = itemWidth > 0 ? System.Math.Max(1, (int)(ActualWidth / itemWidth)) : items.Count;
            }
            for (int i = 0; i < items.Count; i++)
            {
                bool shown = i >= SelectedIndex && i < SelectedIndex + System.Math.Max(1, no_ofItems_TobePlaced);
                items[i].Visibility = shown ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }

    /// <summary>
    /// The container of one carousel item; its Content is the item.
    /// </summary>
    public class CoverFlowItem : ContentControl
    {
    }
}
