// Stand-in for Divelements SandDock (commercial, not served): a dockable window is content with a title that a dock
// site shows as a tab; closing asks its Closing handlers first and then hides or removes it (CloseMethod).
using System;
using System.Windows;
using System.Windows.Controls;

namespace Divelements.SandDock
{
    public enum WindowCloseMethod
    {
        Remove,
        Hide
    }

    public class CancelEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class DockingRules
    {
        public bool AllowFloat { get; set; }
    }

    public class Window : ContentControl
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title", typeof(string), typeof(Window), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty TabImageProperty = DependencyProperty.Register(
            "TabImage", typeof(object), typeof(Window), new PropertyMetadata(null));

        public Window()
        {
            DockingRules = new DockingRules { AllowFloat = true };
        }

        public event EventHandler<CancelEventArgs> Closing;

        public event EventHandler Closed;

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public object TabImage
        {
            get { return GetValue(TabImageProperty); }
            set { SetValue(TabImageProperty, value); }
        }

        public DockSite DockSite { get; internal set; }

        public DockingRules DockingRules { get; private set; }

        public WindowCloseMethod CloseMethod { get; set; }

        /// <summary>True while the window is shown in its site.</summary>
        public bool IsOpen { get; private set; }

        /// <summary>Shows the window in its dock site, as the selected tab.</summary>
        public virtual void Open()
        {
            if (DockSite != null)
            {
                DockSite.Show(this);
            }
            IsOpen = true;
        }

        /// <summary>Closes the window unless a Closing handler cancels.</summary>
        public void Close()
        {
            if (!RaiseClosing())
            {
                return;
            }
            if (DockSite != null)
            {
                DockSite.Hide(this, CloseMethod == WindowCloseMethod.Remove);
            }
            IsOpen = false;
            Closed?.Invoke(this, EventArgs.Empty);
        }

        private bool RaiseClosing()
        {
            var args = new CancelEventArgs();
            Closing?.Invoke(this, args);
            return !args.Cancel;
        }
    }

    /// <summary>A window of the document area.</summary>
    public class DocumentWindow : Window
    {
        public DocumentWindow(DockSite dockSite, string title)
        {
            Title = title;
            dockSite?.Add(this);
        }
    }

    /// <summary>A tool window; IsPinned tells whether it stays shown (the shell hides an unpinned one when done with it).</summary>
    public class ToolWindow : Window
    {
        public ToolWindow(DockSite dockSite, string title)
        {
            Title = title;
            IsPinned = true;
            dockSite?.Add(this);
        }

        public bool IsPinned { get; set; }
    }

    /// <summary>Keeps the identity of a window for saving and restoring the layout.</summary>
    public static class LayoutSerialization
    {
        public static readonly DependencyProperty GuidProperty = DependencyProperty.RegisterAttached(
            "Guid", typeof(Guid), typeof(LayoutSerialization), new PropertyMetadata(Guid.Empty));

        public static Guid GetGuid(DependencyObject window)
        {
            return (Guid)window.GetValue(GuidProperty);
        }

        public static void SetGuid(DependencyObject window, Guid value)
        {
            window.SetValue(GuidProperty, value);
        }
    }
}
