/*
 * Keeps this border inset by the part of its parent window that lies outside the monitor's working
 * area while that window is maximized, and clears the inset otherwise. It reads the parent window
 * on Loaded, listens to its StateChanged until Unloaded, and recomputes the margin on each state
 * change.
 */
namespace NationalInstruments.Shell
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Interop;
  using System.Windows.Media;
  using NationalInstruments.Core;
  using NationalInstruments.Restricted.Shell;

  internal class StudioWindowWindowOuterBorder : Border
  {
    private StudioWindowWindow _window;

    public StudioWindowWindowOuterBorder()
    {
      this.Loaded += new RoutedEventHandler(this.OnLoaded);
      this.Unloaded += new RoutedEventHandler(this.OnUnloaded);
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      // The cast throws unless the direct visual parent is a StudioWindowWindow.
      _window = (StudioWindowWindow)VisualTreeHelper.GetParent((DependencyObject)this);
      this._window.StateChanged += new EventHandler(this.OnWindowStateChanged);
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
      if (this._window != null)
      {
        // A new delegate for the same method and target removes the one added on load.
        this._window.StateChanged -= new EventHandler(this.OnWindowStateChanged);
      }
    }

    private void OnWindowStateChanged(object sender, EventArgs e)
    {
      // Only the maximized state sets a margin. Leaving that state clears it.
      if (this._window.WindowState == WindowState.Maximized)
      {
        SequentialRect rect = new SequentialRect();
        NativeWindowMethods.GetWindowRect(new WindowInteropHelper((Window)_window).Handle, ref rect);
        PlatformScreen screen = PlatformScreen.ScreenFromVisual((PlatformVisual)_window, PlatformMonitorDefaultBehavior.DefaultToNearest);
        // For example, a window rect with Left -8 on a working area with Left 0 gives a left
        // margin of 8.
        Thickness thickness = new Thickness(
          screen.WorkingArea.Left - rect.Left,
          screen.WorkingArea.Top - rect.Top,
          rect.Right - screen.WorkingArea.Right,
          (double)(rect.Bottom - screen.WorkingArea.Bottom));
        this.Margin = thickness;
      }
      else
      {
        this.ClearValue(FrameworkElement.MarginProperty);
      }
    }
  }
}
