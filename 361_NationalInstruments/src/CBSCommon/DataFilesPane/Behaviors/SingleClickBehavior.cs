/*
 * Starts an in-place rename when a single left click lands on the only selected list item.
 * OnAttached creates a 500 ms background-priority timer with WaitTimer as its callback, then hooks
 * the mouse-down and preview double-click events. A qualifying click stores the rename as the
 * pending action and starts the timer. A double-click, or another press before the timer fires,
 * stops the timer and clears the action, so only a lone click renames. Detaching only unhooks the
 * handlers; the timer is released by Dispose.
 */
using NationalInstruments.Core;
using NationalInstruments.CBSCommon.DataFilesPane.ViewModel;
using NationalInstruments.CBSCommon.DataFilesPane.Shell;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace NationalInstruments.CBSCommon.DataFilesPane.Behaviors
{
  public class SingleClickBehavior : Behavior<DataFilesPaneListViewItem>, IDisposable
  {
    private PlatformDispatcherTimer _timer;
    private Action _action;

    protected override void OnAttached()
    {
      _timer = new PlatformDispatcherTimer(new TimeSpan(0, 0, 0, 0, 500), PlatformDispatcher.Current, PlatformDispatcherPriority.Background, WaitTimer, false);
      AssociatedObject.MouseLeftButtonDown += AssociatedObject_MouseLeftButtonDown;
      AssociatedObject.PreviewMouseDoubleClick += AssociatedObject_MouseDoubleClick;
      base.OnAttached();
    }

    protected override void OnDetaching()
    {
      AssociatedObject.MouseLeftButtonDown -= AssociatedObject_MouseLeftButtonDown;
      AssociatedObject.PreviewMouseDoubleClick -= AssociatedObject_MouseDoubleClick;
      base.OnDetaching();
    }

    public void Dispose()
    {
      Dispose(disposing: true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        _timer?.Dispose();
      }
    }

    void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // A new press first cancels any pending rename, so a quick second click restarts the wait
      // instead of renaming.
      if (_timer.IsEnabled)
      {
        _timer.Stop();
        _action = null;
      }
      
      var lbi = (DataFilesPaneListViewItem) sender;
      var vm = (DataFilesPaneListViewItemViewModel) lbi.DataContext;

      // Clicks with Ctrl or Shift held never schedule a rename; any pending one was already
      // cancelled above.
      if (System.Windows.Input.Keyboard.IsKeyDown(Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(Key.RightCtrl) ||
          System.Windows.Input.Keyboard.IsKeyDown(Key.LeftShift) || System.Windows.Input.Keyboard.IsKeyDown(Key.RightShift))
      {
        return;
      }
      
      // Rename only when the box is hidden and this item is the sole selection; with two items
      // selected, Count() is 2 and nothing is scheduled.
      if (vm.RenameTextBoxVisible != Visibility.Visible && vm == vm.ParentViewModel.SelectedItems.FirstOrDefault() && vm.ParentViewModel.SelectedItems.Count() == 1)
      {
        _action = () => vm.InitiateRenameFile();
        _timer.Start();
      }
    }

    void AssociatedObject_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      // The preview double-click event cancels the rename that the first click of the pair
      // scheduled.
      _timer.Stop();
      _action = null;
    }

    void WaitTimer(object sender, EventArgs e)
    {
      // Stopping first makes the action run once per scheduled click.
      _timer.Stop();
      _action?.Invoke();
    }
  }
}
