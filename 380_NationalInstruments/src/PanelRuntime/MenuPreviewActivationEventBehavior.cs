using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using Keyboard = System.Windows.Input.Keyboard;
using MouseAction = System.Windows.Input.MouseAction;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Provides the behavior that occurs a menu preview activation event.
    /// </summary>
    public class MenuPreviewActivationEventBehavior : EventBehaviorManager
    {
        #region Constants
        #pragma warning disable 1591
        public static readonly DependencyProperty BehaviorProperty =
            DependencyProperty.RegisterAttached("Behavior", typeof(MenuPreviewActivationEventBehavior), typeof(MenuPreviewActivationEventBehavior), new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));

        public static readonly DependencyProperty IgnoreSelectionBehaviorProperty =
            DependencyProperty.RegisterAttached("IgnoreSelectionBehavior", typeof(bool), typeof(MenuPreviewActivationEventBehavior));
        #pragma warning restore 1591
        #endregion

        #region Properties
        /// <summary>
        /// Gets the preview menu.
        /// </summary>
        private WindowRuntimeMenu Menu => Target.AsFrameworkElement as WindowRuntimeMenu;
        #endregion

        /// <summary>
        /// Sets the menu preview activation event behavior.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <param name="behavior">The behavior.</param>
        public static void SetBehavior(DependencyObject visual, MenuPreviewActivationEventBehavior behavior)
        {
            visual.SetValue(BehaviorProperty, behavior);
        }

        /// <summary>
        /// Gets the menu preview activation event behavior.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns>Returns the behavior.</returns>
        public static MenuPreviewActivationEventBehavior GetBehavior(DependencyObject visual)
        {
            return visual.GetValue(BehaviorProperty) as MenuPreviewActivationEventBehavior;
        }

        /// <summary>
        /// Sets the ignore selection behavior.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <param name="ignoreSelectionEvent">if set to <c>true</c> [ignore selection event].</param>
        public static void SetIgnoreSelectionBehavior(DependencyObject visual, bool ignoreSelectionEvent)
        {
            visual.SetValue(IgnoreSelectionBehaviorProperty, ignoreSelectionEvent);
        }

        /// <summary>
        /// Gets the ignore selection behavior.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns>true if the selection should be ignored</returns>
        public static bool GetIgnoreSelectionBehavior(DependencyObject visual)
        {
            return (bool)visual.GetValue(IgnoreSelectionBehaviorProperty);
        }

        /// <summary>
        /// Simulates an alt event.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="device">The input device.</param>
        internal void SimulateAltEvent(Key key, KeyboardDevice device)
        {
            // The Alt key itself is not queued; the key passed in is cached so it is replayed as
            // an access key once the menu activation finishes.
            _cacheKeyEventArgs.Add(new KeyEventArgs(Keyboard.PrimaryDevice, PresentationSource.FromVisual(Menu), Environment.TickCount, key));
            // The synthetic Key.System press goes through the same path as a real Alt press, so
            // the engine gets the same activation event.
            var keyArgs = new KeyEventArgs(device, PresentationSource.FromVisual(Menu), Environment.TickCount, Key.System)
            {
                RoutedEvent = UIElement.PreviewKeyDownEvent
            };
            // A null sender is passed because there is no window raising this press.
            ProcessSystemKey(null, keyArgs);
        }

        /// <summary>
        /// Binds to the target.
        /// </summary>
        /// <param name="target">The target.</param>
        protected override void BindToTarget(DependencyObject target)
        {
            base.BindToTarget(target);
            var menu = target as System.Windows.Controls.Menu;
            Log.Assert(1692344670, menu != null, "The target to bind should be a menu.");

            // Mouse presses on the menu ask the engine first, so it can claim the activation
            // before WPF opens the menu.
            menu.PreviewMouseDown += SendMenuPreviewActivationEvent;
            // Key handling hangs off the window, so it is attached only while the menu is visible
            // and removed when it hides.
            menu.IsVisibleChanged += Menu_IsVisibleChanged;
        }

        /// <summary>
        /// Occurs when the visibility of the menu is changed.
        /// </summary>
        private void Menu_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Menu != null)
            {
                if (Menu.IsVisible)
                {
                    RegisterPreviewKeyDown();
                }
                else
                {
                    UnRegisterPreviewKeyDown();
                }
            }
        }

        /// <summary>
        /// Unregisters the preview key down event for this menu.
        /// </summary>
        private void UnRegisterPreviewKeyDown()
        {
            if (Menu != null)
            {
                var window = RootPanel.Window;
                if (window != null)
                {
                    window.PreviewKeyDown -= Window_PreviewKeyDown;
                }
            }
        }

        /// <summary>
        /// Registers the preview key down event for this menu.
        /// </summary>
        private void RegisterPreviewKeyDown()
        {
            if (Menu != null)
            {
                var window = RootPanel.Window;
                if (window != null)
                {
                    // Removing first keeps a single subscription when visibility toggles
                    // repeatedly; WPF ignores removing a handler that was never added.
                    window.PreviewKeyDown -= Window_PreviewKeyDown;
                    window.PreviewKeyDown += Window_PreviewKeyDown;
                }
            }
        }

        /// <summary>
        /// Occurs when a key is pressed.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // While an activation is in progress, keys are swallowed and queued so they can be
            // replayed in order once it ends.
            if (_isBusy)
            {
                e.Handled = true;
                _cacheKeyEventArgs.Add(e);
                return;
            }

            if (e.Key == Key.System)
            {
                ProcessSystemKey(sender, e);
            }
            else if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control) ||
                     (int)e.Key >= (int)Key.F1 && (int)e.Key <= (int)Key.F12)
            {
                bool hasDisplayString;
                ShellKeyGesture.KeyToDisplayString(e.Key, out hasDisplayString);
                if (hasDisplayString)
                {
                    ProcessShortcutKey(sender, e);
                }
                // The queue is cleared on every shortcut candidate, even one not sent, so stale
                // access keys are not replayed later.
                _cacheKeyEventArgs.Clear();
            }
        }

        /// <summary>
        /// Processes the shortcut key.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void ProcessShortcutKey(object sender, KeyEventArgs e)
        {
            // The busy flag makes keys that arrive during the synchronous engine call get queued
            // instead of re-entering here.
            _isBusy = true;
            try
            {
                SendMenuPreviewActivationEvent(sender, e);
            }
            finally
            {
                _isBusy = false;
            }
        }

        /// <summary>
        /// Processes the system key.
        /// </summary>
        private void ProcessSystemKey(object sender, KeyEventArgs e)
        {
            if (e.IsDown)
            {
                _isBusy = true;
                // Alt and F10 only open the menu, so they are not queued; any other system key is
                // an access key to replay.
                if ((e.SystemKey != Key.LeftAlt) &&
                     (e.SystemKey != Key.RightAlt) &&
                     e.SystemKey != Key.F10)
                {
                    _cacheKeyEventArgs.Add(e);
                }
                SendMenuPreviewActivationEvent(sender, e);
                if (!e.Handled)
                {
                    // The replay is deferred to the dispatcher so WPF finishes its own Alt
                    // handling and the menu takes focus first.
                    PlatformDispatcher.Current.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, new Action(() =>
                    {
                        FixMenuItemFocus();
                        foreach (var keyEventArgses in _cacheKeyEventArgs)
                        {
                            var keyString = keyEventArgses.Key.ToString();
                            // Keys longer than one character, such as Key.System, fall back to
                            // SystemKey; anything still longer is skipped because access keys are
                            // single characters.
                            if (keyString.Length > 1)
                            {
                                keyString = keyEventArgses.SystemKey.ToString();
                            }
                            var accessKeyPressedEventArgs = new AccessKeyPressedEventArgs(keyString);
                            if (keyString.Length <= 1)
                            {
                                Menu.RaiseEvent(accessKeyPressedEventArgs);
                                AccessKeyManager.ProcessKey(accessKeyPressedEventArgs.Scope, keyString, false);
                            }
                        }
                        // The queue is cleared and the busy flag reset only after the replay, so
                        // keys pressed meanwhile are also replayed.
                        _cacheKeyEventArgs.Clear();
                        _isBusy = false;
                    }), "ProcessSystemKey");
                }
                else
                {
                    // If the engine handled the activation, queued keys are dropped rather than
                    // passed to the menu.
                    _cacheKeyEventArgs.Clear();
                    _isBusy = false;
                }
            }
            else
            {
                // Key-up of a system key is always marked handled so WPF does not toggle menu mode
                // on release.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Fixes the menu item focus when the system alt key is pressed. Mainly focus the first available menu item.
        /// </summary>
        private void FixMenuItemFocus()
        {
            var menuItems = Menu.Items.OfType<MenuItem>().ToList();
            // First-item focus is given only when the menu has no focus and no submenu is open, so
            // user navigation is left alone.
            if (!Menu.IsKeyboardFocusWithin && menuItems.All(item => !item.IsSubmenuOpen))
            {
                var menuItem = menuItems.FirstOrDefault();
                menuItem?.Focus();
            }
        }

        /// <summary>
        /// Sends the menu preview activation event to labview.
        /// </summary>
        private void SendMenuPreviewActivationEvent(object sender, InputEventArgs e)
        {
            var target = Target;
            var menu = target.AsFrameworkElement as WindowRuntimeMenu;

            Log.Assert(4266362641, menu != null, "menu should not be null.");

            // Once the menu already has keyboard focus it is active, so no new activation event is
            // sent.
            if (menu.IsKeyboardFocusWithin)
            {
                return;
            }

            var controlReference = (uint)RuntimePanel.GetControlReferenceForControl(menu);
            var nativeData = new MenuActivationEventNativeData { Control = controlReference, IsDiscard = false };
            // This is a filter event, so the engine can answer synchronously; a null result leaves
            // the input unhandled.
            var result = SendFilterEvent((uint)CommonEventIndex.ValueChange, nativeData);

            if (result != null)
            {
                // Element 1 of the result is read as whether the engine took over the menu.
                var handleByLabViewMenu = (bool)result[1];
                e.Handled = handleByLabViewMenu;
                // The flag is stored on the menu so later item selections can be suppressed while
                // the engine owns the menu.
                SetIgnoreSelectionBehavior(Menu, e.Handled);
            }
        }

        /// <summary>
        /// This stores the key event args so that we can filter them and send the value to LabVIEW as needed.
        /// </summary>
        private readonly IList<KeyEventArgs> _cacheKeyEventArgs = new List<KeyEventArgs>();

        /// <summary>
        /// This is used to ignore the shortcut keys when processing.
        /// </summary>
        private bool _isBusy;

        /// <summary>
        /// Stores the menu activation event native data.
        /// </summary>
        private struct MenuActivationEventNativeData
        {
            /// <summary>
            /// Stores the control.
            /// </summary>
            public uint Control;

            /// <summary>
            /// true if the shortcut key should be discarded; otherwise false.
            /// </summary>
            public bool IsDiscard;
        }
    }
}
