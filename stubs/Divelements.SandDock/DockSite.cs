// Stand-in for Divelements SandDock (commercial, not served): the dock site holds its windows, shows the open ones
// as tabs (WindowTab headers over the selected window's content) and tells which one is active.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Divelements.SandDock.Primitives;

namespace Divelements.SandDock
{
    public class DockSite : ContentControl
    {
        private readonly List<Window> _windows = new List<Window>();
        private readonly TabControl _tabs = new TabControl();

        public DockSite()
        {
            Content = _tabs;
            _tabs.SelectionChanged += (sender, e) =>
            {
                if (e.OriginalSource == _tabs)
                {
                    ActiveWindowChanged?.Invoke(this, EventArgs.Empty);
                }
            };
        }

        /// <summary>Raised when another window's tab is selected.</summary>
        public event EventHandler ActiveWindowChanged;

        /// <summary>The site's windows, open or not.</summary>
        public IEnumerable<Window> Windows
        {
            get { return _windows; }
        }

        /// <summary>The window whose tab is selected.</summary>
        public Window ActiveWindow
        {
            get { return (_tabs.SelectedItem as WindowTab)?.Window; }
        }

        /// <summary>The stand-in has no licensing: the key is not checked and unlocks nothing.</summary>
        public static void ActivateProduct(string key)
        {
        }

        internal void Add(Window window)
        {
            window.DockSite = this;
            if (!_windows.Contains(window))
            {
                _windows.Add(window);
            }
        }

        internal void Show(Window window)
        {
            Add(window);
            var tab = _tabs.Items.OfType<WindowTab>().FirstOrDefault(t => t.Window == window);
            if (tab == null)
            {
                tab = new WindowTab(window);
                _tabs.Items.Add(tab);
            }
            _tabs.SelectedItem = tab;
        }

        internal void Hide(Window window, bool remove)
        {
            var tab = _tabs.Items.OfType<WindowTab>().FirstOrDefault(t => t.Window == window);
            if (tab != null)
            {
                tab.Content = null;
                _tabs.Items.Remove(tab);
            }
            if (remove)
            {
                _windows.Remove(window);
                window.DockSite = null;
            }
        }
    }
}

namespace Divelements.SandDock.Primitives
{
    /// <summary>The tab of a window in its site: its title over its content.</summary>
    public class WindowTab : TabItem
    {
        public WindowTab(Window window)
        {
            Window = window;
            SetBinding(HeaderProperty, new System.Windows.Data.Binding("Title") { Source = window });
            Content = window;
        }

        public Window Window { get; private set; }
    }
}
