/*
 * Builds a cascading popup menu from a flat list of items linked by parent ids, nesting a child
 * RingPopupMenu inside each row that has children of its own. The popup opens on a click of the
 * PopupFrom element or when the pointer enters the menu. Closing is delayed by a one-shot 100 ms
 * timer that any re-entry cancels, so moving between the owner, a row and a submenu does not shut
 * the popup. Child menus pass their mouse-enter, mouse-leave and item-click events up to the menu
 * that created them, so the top-level menu tracks hover over the whole tree and raises ItemClick
 * for items at any depth.
 */
#pragma warning disable 109

using System.Windows;
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.Generic;
using System.Linq;
using System.Threading;



namespace NationalInstruments.Controls
{
    /// <summary>Represents a "ring" popup menu started at a given distance from a given parent element.</summary>
    public partial class RingPopupMenu : UserControl, IDisposable
    {
        /// <summary>
        /// Holds the menu only through a weak reference, so the timer's callback does not keep the
        /// menu reachable; once the menu has been collected, the callback does nothing.
        /// </summary>
        private sealed class WeakTimerListener
        {
            private readonly WeakReference _pop;

            public WeakTimerListener(RingPopupMenu pop)
            {
                _pop = new WeakReference(pop);
            }

            /// <summary>
            /// Runs on a thread-pool thread, because System.Threading.Timer invokes its callback
            /// there.
            /// </summary>
            public void PopupTimer_Elapsed(object state)
            {
                RingPopupMenu pop = (RingPopupMenu) _pop.Target;
                if (pop != null)
                    pop.PopupTimer_Elapsed();
            }
        }


        private FrameworkElement _popupFrom;

        /// <summary>Gets or sets the FrameworkElement that is parent to this popup. The events involving the opening and closing of the popup will be attached to this control.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", 
            Justification = "The popup element is owned by the control.")]
        public FrameworkElement PopupFrom
        {
            get { return _popupFrom; }
            set
            {
                // Unhooks the previous element before switching, so it no longer opens or closes
                // this menu; assigning null only detaches.
                if (_popupFrom != null)
                {
                    _popupFrom.MouseLeave -= _popupFrom_MouseLeave;
                    _popupFrom.MouseLeftButtonUp -= _popupFrom_MouseClick;
                }
                _popupFrom = value;

                if (_popupFrom != null)
                {
                    _popupFrom.MouseLeave += _popupFrom_MouseLeave;
                    _popupFrom.MouseLeftButtonUp += _popupFrom_MouseClick;
                }
            }
        }

        /// <summary>
        /// Private backing events; the handlers below raise them after doing this menu's own open
        /// or close work.
        /// </summary>
        event MouseEventHandler _childMouseEnter;

        /// <summary>Occurs when the mouse enters the menu or a child menu.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO: -rlee")]
        public event MouseEventHandler ChildMouseEnter
        {
            add
            {
                _childMouseEnter += value;
            }
            remove
            {
                _childMouseEnter -= value;
            }
        }

        event MouseEventHandler _childMouseLeave;

        /// <summary>Occurs when a mouse move passes off the menu or a child menu.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO: -rlee")]
        public event MouseEventHandler ChildMouseLeave
        {
            add
            {
                _childMouseLeave += value;
            }
            remove
            {
                _childMouseLeave -= value;
            }
        }

        event EventHandler<RingPopupMenuItemClickEventArgs> _itemClick;

        /// <summary>Occurs when an item in the popup is clicked on.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO: -rlee")]
        public event EventHandler<RingPopupMenuItemClickEventArgs> ItemClick
        {
            add
            {
                _itemClick += value;
            }
            remove
            {
                _itemClick -= value;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration",
            Justification = "Grid is owned by user control.")]
        public RingPopupMenu ()
        {
            InitializeComponent();
            _popGrid.MouseEnter += Menu_MouseEnter;
            _popGrid.MouseLeave += Menu_MouseLeave;
            // Both the due time and the period are infinite, so the timer stays idle until a mouse
            // leave arms it.
            _popTimer = new Timer(new WeakTimerListener(this).PopupTimer_Elapsed, null, Timeout.Infinite, Timeout.Infinite);
        }

        private Timer _popTimer;

        private bool _disposed;

        /// <summary>Dispose.</summary>
        public void Dispose()
        {
            // The flag makes repeated calls skip the cleanup and only suppress finalization again.
            if (!_disposed)
            {
                _disposed = true;
                Dispose(true);
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nested menus are disposed only on explicit disposal; the timer is released and nulled in
        /// either case.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                DisposeChildMenus();

            if (_popTimer != null)
            {
                _popTimer.Dispose();
                _popTimer = null;
            }
        }

        /// <summary>Assign the menu items to the popup.</summary>
        /// <remarks>Items without a parent (ParentId == null) form the top level of the menu.</remarks>
        /// <param name="items">The menu items to add to the popup.</param>
        public void SetMenuItems(IEnumerable<RingPopupMenuItem> items)
        {
            SetMenuItems(items, null);
        }

        /// <summary>
        /// Rebuilds one level of the menu and recurses through CreateMenuItem. For example, with
        /// items A (Id 1, ParentId null) and B (Id 2, ParentId 1), a call with null makes row A.
        /// Because A has a child, A gets a nested menu built with parentId 1, and that menu holds
        /// row B.
        /// </summary>
        protected void SetMenuItems(IEnumerable<RingPopupMenuItem> items, int? parentId)
        {
            // Existing child menus are disposed before their rows are cleared, because after Clear
            // they can no longer be reached through _pnlRoot.
            DisposeChildMenus();
            _pnlRoot.Children.Clear();

            // The full list is still passed to each row, so a row can find its own children at any
            // depth.
            IEnumerable<RingPopupMenuItem> immedChildItems = items.Where(p => p.ParentId == parentId);

            foreach (RingPopupMenuItem item in immedChildItems)
                CreateMenuItem(item, items);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration",
            Justification = "Created objects are owned by the control.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope",
            Justification = "TFS_TODO")]
        protected void CreateMenuItem(RingPopupMenuItem item, IEnumerable<RingPopupMenuItem> items)
        {
            // Each row has the shape Border, then Grid, then TextBlocks. DisposeChildMenus relies
            // on this shape to find nested menus.
            Border border = new Border
            {
                Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255)),
                BorderThickness = new Thickness(0)
            };
            border.MouseEnter += Border_MouseEnter;
            border.MouseLeave += Border_MouseLeave;

            Grid grid = new Grid
            {
                VerticalAlignment = System.Windows.VerticalAlignment.Stretch
            };
            border.Child = grid;

            TextBlock text = new TextBlock
            {
                Text = item.Heading,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
                Margin = new Thickness(10, 5, 25, 0)
            };
            grid.Children.Add(text);

            // Only an item that is the parent of another item gets an arrow and a nested menu.
            if (items.Any(p => p.ParentId == item.Id))
            {
                var arrow = new TextBlock
                {
                    Text = "►",
                    HorizontalAlignment = HorizontalAlignment.Right,
                    VerticalAlignment = System.Windows.VerticalAlignment.Stretch
                };
                grid.Children.Add(arrow);

                // The row itself is the child menu's PopupFrom, so clicking the row opens the
                // submenu and leaving the row arms the submenu's close timer.
                RingPopupMenu childMenu = new RingPopupMenu
                {
                    PopupFrom = border,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    VerticalAlignment = System.Windows.VerticalAlignment.Top
                };
                childMenu.SetMenuItems(items, item.Id);
                grid.Children.Add(childMenu);
                // Hover inside the submenu reaches this menu's handlers, which keep this popup
                // open while the pointer is in the submenu.
                childMenu.ChildMouseEnter += new MouseEventHandler(Menu_MouseEnter);
                childMenu.ChildMouseLeave += new MouseEventHandler(Menu_MouseLeave);
                // Clicks bubble up one level at a time. The sender stays the clicked row's Border
                // from the deepest menu.
                childMenu.ItemClick += new EventHandler<RingPopupMenuItemClickEventArgs>(ChildMenu_ItemClick);
            }

            // The click handler reads the item back from Tag.
            border.Tag = item;
            border.MouseLeftButtonUp += Border_MouseLeftButtonUp;
            _pnlRoot.Children.Add(border);
        }

        private void DisposeChildMenus()
        {
            // Walks the Border, Grid shape built by CreateMenuItem; rows without a submenu contain
            // no RingPopupMenu and are skipped.
            foreach (Border border in _pnlRoot.Children.OfType<Border>())
            {
                Grid grid = border.Child as Grid;
                if (grid != null)
                {
                    foreach (RingPopupMenu childMenu in grid.Children.OfType<RingPopupMenu>())
                        childMenu.Dispose();
                }
            }
        }

        private void ChildMenu_ItemClick(object sender, RingPopupMenuItemClickEventArgs args)
        {
            // Re-raises the nested click with its original sender and arguments, and skips it when
            // there is no item.
            if (_itemClick != null && args.Item != null)
                _itemClick(sender, args);
        }

        private void Border_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A row's Tag is set to its item in CreateMenuItem, so a null here means the sender is
            // not a menu row.
            RingPopupMenuItem item = ((Border) sender).Tag as RingPopupMenuItem;

            if (_itemClick != null && item != null)
            {
                RingPopupMenuItemClickEventArgs args = new RingPopupMenuItemClickEventArgs();
                args.Item = item;
                _itemClick(sender, args);
            }
        }

        /// <summary>
        /// Resets the hover highlight; Border_MouseEnter sets the tinted brush.
        /// </summary>
        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            ((Border) sender).Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
        }

        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            ((Border) sender).Background = new SolidColorBrush(Color.FromArgb(255, 229, 242, 246));
        }

        private void Menu_MouseLeave(object sender, MouseEventArgs e)
        {
            // Arms a one-shot close 100 ms from now; a mouse enter within that time cancels it.
            _popTimer.Change(100, Timeout.Infinite);

            if (_childMouseLeave != null)
                _childMouseLeave(sender, e);
        }

        private void Menu_MouseEnter(object sender, MouseEventArgs e)
        {
            // Reached on entry into this menu or, through ChildMouseEnter, any nested menu. It
            // opens the popup and cancels a pending close.
            _popMenu.IsOpen = true;
            _popTimer.Change(Timeout.Infinite, Timeout.Infinite);

            if (_childMouseEnter != null)
                _childMouseEnter(sender, e);
        }

        private void PopupTimer_Elapsed()
        {
            // The timer fires off the UI thread, so the close is posted to the popup's dispatcher.
            _popMenu.Dispatcher.BeginInvoke(() =>
            {
                _popMenu.IsOpen = false;
            });
        }

        private void _popupFrom_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the owner element schedules the same delayed close as leaving the menu, so
            // the pointer can move from the owner into the popup.
            _popTimer.Change(100, Timeout.Infinite);
        }

        private void _popupFrom_MouseClick(object sender, MouseEventArgs e)
        {
            _popMenu.IsOpen = true;
            _popTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }
    }

    /// <summary>
    /// Id is matched against other items' ParentId to build the nesting.
    /// </summary>
    public class RingPopupMenuItem
    {
        public string Heading { get; set; }
        public int Id { get; set; }
        public int? ParentId { get; set; }
        public object Tag { get; set; }
    }
}
