/*
 * Shows runtime windows as modeless or modal and raises WindowShown and WindowClosed events.
 * Showing a modal window disables every other enabled runtime window in the application and stores
 * their native handles under that modal window. When the modal window closes, OnWindowClosed
 * removes that entry and re-enables the stored handles that still exist. Each event reports the
 * number of modal windows whose entries are still stored.
 */
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Interop;

namespace NationalInstruments.PanelRuntime.Native
{
   /// <summary>
   /// Window manager for window running inside current process but not PanelDevelopmentEnvironment.exe
   /// 
   /// This class will be used in PanelExecutionWindow when WindowUsage == WindowUsage.Dialog.
   /// </summary>
   [PartNotDiscoverable]
   [Export(typeof(IWindowManager))]
   public class RuntimeWindowManager : IWindowManager
   {
      /// <summary>
      /// Guards only the dictionary; the disable and re-enable passes over native windows run
      /// outside it.
      /// </summary>
      private readonly object _lock = new object();
      private readonly Dictionary<BaseWindow, IList<IntPtr>> _windowToDisabledWindowsDictionary =
         new Dictionary<BaseWindow, IList<IntPtr>>();

      /// <inheritdoc />
      public void ShowModeless(BaseWindow window)
      {
         if (window.IsModal) throw new InvalidOperationException("The window should not be modal!");

         // Removing before adding leaves exactly one handler attached even if the same window is
         // shown twice, so close handling runs once.
         window.Closed -= OnWindowClosed;
         window.Closed += OnWindowClosed;
         window.Show();

         WindowShown?.Invoke(this,
            new BaseWindowShowCloseEventArgs(window, window.IsModal, _windowToDisabledWindowsDictionary.Count));
      }

      /// <inheritdoc />
      public void ShowModal(BaseWindow window)
      {
         if (!window.IsModal) throw new InvalidOperationException("The window should be modal!");

         window.Closed -= OnWindowClosed;
         window.Closed += OnWindowClosed;

         // Runs before Show; the loop skips the modal window itself, so it stays enabled.
         DisableEnabledRuntimeWindows(window);
         window.Show();

         WindowShown?.Invoke(this,
            new BaseWindowShowCloseEventArgs(window, window.IsModal, _windowToDisabledWindowsDictionary.Count));
      }

      /// <inheritdoc />
      public event EventHandler<BaseWindowShowCloseEventArgs> WindowShown;

      /// <inheritdoc />
      public event EventHandler<BaseWindowShowCloseEventArgs> WindowClosed;

      private void OnWindowClosed(object sender, EventArgs eventArgs)
      {
         var window = ((BaseWindow)sender);

         if (window.IsModal)
         {
            EnableDisabledRuntimeWindows(window);
         }

         WindowClosed?.Invoke(this,
            new BaseWindowShowCloseEventArgs(window, window.IsModal, _windowToDisabledWindowsDictionary.Count));
         // The handler detaches itself so a closed window holds no reference back to this manager.
         window.Closed -= OnWindowClosed;
      }

      private void DisableEnabledRuntimeWindows(BaseWindow window)
      {
         var disabledWindows = new List<IntPtr>();
         foreach (var runtimeWindow in Application.Current.FindAllRuntimeWindowsInApplication())
         {
            if (window != runtimeWindow)
            {
               var runtimeWindowHandle = new WindowInteropHelper(runtimeWindow).Handle;
               // Only windows enabled right now are recorded. With windows A and B open, modal M1
               // disables and records A and B; a second modal M2 then records only M1. Closing M2
               // re-enables M1 alone, and A and B stay disabled until M1 closes.
               if (NativeWindowMethods.IsWindowEnabled(runtimeWindowHandle))
               {
                  disabledWindows.Add(runtimeWindowHandle);
                  NativeWindowMethods.EnableWindow(runtimeWindowHandle, false);
               }
            }
         }

         lock (this._lock)
         {
            _windowToDisabledWindowsDictionary[window] = disabledWindows;
         }
      }

      private void EnableDisabledRuntimeWindows(BaseWindow window)
      {
         IList<IntPtr> disabledWindows;

         lock (this._lock)
         {
            // A modal window with no stored entry has nothing to restore.
            if (!_windowToDisabledWindowsDictionary.ContainsKey(window))
            {
               return;
            }

            disabledWindows = _windowToDisabledWindowsDictionary[window];
            // Removed before the WindowClosed event is raised, so that event's count already
            // excludes this window.
            _windowToDisabledWindowsDictionary.Remove(window);
         }

         foreach (var disabledWindow in disabledWindows)
         {
            // A recorded window may have been destroyed while disabled; its stale handle is
            // skipped.
            if (NativeWindowMethods.IsWindow(disabledWindow))
            {
               NativeWindowMethods.EnableWindow(disabledWindow, true);
            }
         }
      }
   }
}
