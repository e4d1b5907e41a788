/*
 * Hosts a WPF view made by an IViewFactory inside a child Win32 window of a native parent, and
 * acts as that view's IViewSite. The constructor creates the HwndSource. Initialize then wraps the
 * native item pointer, asks the factory for the view and makes it the window's root visual. The
 * native side drives the view's lifetime through the Notify methods, which raise private events
 * that views subscribe to through the explicit IViewSite event accessors. Messages reaching the
 * child window go through ProcessMessage, which raises RefreshRequested for the shared refresh
 * message and otherwise dispatches to handlers kept in a per-instance dictionary keyed by message
 * id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using NationalInstruments.Internal.MAX.Interop;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Globalization;

namespace NationalInstruments.Internal.MAX.Hosting
{
     public class ViewHost : IViewSite, IDisposable
     {
          /// <summary>
          /// Win32 class style that makes the window receive double-click messages; without it a
          /// double click arrives only as two single clicks.
          /// </summary>
          private const int CsDblClks = 0x0008;
          /// <summary>
          /// WS_CHILD makes the window a child clipped to the parent handle given in the
          /// constructor, and WS_VISIBLE shows it as soon as it is created.
          /// </summary>
          private const int WsChild = 0x40000000;
          private const int WsVisible = 0x10000000;

          /// <summary>
          /// The child starts at zero size at the parent's origin, so it shows nothing until
          /// something resizes it.
          /// </summary>
          public ViewHost(IntPtr parentHwnd)
          {
               // Created before the HwndSource because ProcessMessage reads this dictionary, and
               // the hook below can run as soon as the window exists.
               _messageHandlers = new Dictionary<int, ViewMessageHandler>();
               HwndSourceParameters hwndSourceParameters = new HwndSourceParameters
               {
                    ParentWindow = parentHwnd,
                    HwndSourceHook = this.ProcessMessage,
                    WindowName = "WPF MAX View",
                    WindowClassStyle = CsDblClks,
                    WindowStyle = WsChild | WsVisible,
                    ExtendedWindowStyle = 0,
                    PositionX = 0,
                    PositionY = 0,
                    Width = 0,
                    Height = 0,
                    UsesPerPixelOpacity = false
               };
               _hwndSource = new HwndSource(hwndSourceParameters);
               // Paints the system window color behind the visual tree, so areas the view does not
               // cover match native windows.
               _hwndSource.CompositionTarget.BackgroundColor = System.Windows.SystemColors.WindowColor;
          }

          /// <inheritdoc/>
          public Visual RootVisual
          {
               get
               {
                    // Null until Initialize assigns a root visual.
                    return (_hwndSource.RootVisual as Visual);
               }
          }

          /// <inheritdoc/>
          public IntPtr Handle
          {
               // Reads through _hwndSource, which Dispose sets to null, so this is only meaningful
               // while IsDisposed is false.
               get { return _hwndSource.Handle; }
          }

          /// <inheritdoc/>
          public bool IsDisposed
          {
               // Covers both this host's own Dispose, which nulls the field, and an HwndSource
               // disposed by other means.
               get { return _hwndSource == null || _hwndSource.IsDisposed; }
          }

          /// <inheritdoc/>
          public void Dispose()
          {
               // The disposing overload is called with true so the window and handler table are
               // released, and SuppressFinalize tells the GC no finalization is needed.
               this.Dispose(true);
               GC.SuppressFinalize(this);
          }

          /// <inheritdoc/>
          public bool Initialize(IViewFactory factory, IntPtr itemIUnknown)
          {
               // Declared outside the try so the catch block can release the wrapper if it was
               // created before the cast failed.
               object item = null;
               try
               {
                    // Returns a new runtime callable wrapper for the COM item rather than a shared
                    // one, so releasing it in the catch below does not affect other wrappers of
                    // the same object.
                    item = Marshal.GetUniqueObjectForIUnknown(itemIUnknown);
                    // The factory receives this host as the site, so the view can register message
                    // handlers and subscribe to lifecycle events while it is being built.
                    var view = factory.CreateView(item, this);
                    // The factory returns a UIElement, which is a Visual, so this attaches the
                    // view itself; a null view leaves the window empty.
                    _hwndSource.RootVisual = view as Visual;
                    var control = view as Control;
                    if (control != null)
                    {
                         // Only views derived from Control get a font size: a UI culture of ja-JP
                         // yields "ja" and sets FontSize to 12, while en-US leaves the view's own
                         // size.
                         CultureInfo cultureInfo = Thread.CurrentThread.CurrentUICulture;
                         switch (cultureInfo.TwoLetterISOLanguageName)
                         {
                              case "ja":
                              case "ko":
                              case "zh":
                                   control.FontSize = 12;
                                   break;
                         }
                    }
                    // True means the view was created and attached; exceptions other than
                    // InvalidCastException are not caught here and reach the caller.
                    return true;
               }
               catch (InvalidCastException)
               {
                    // The item is still null when the cast failed inside
                    // GetUniqueObjectForIUnknown, so there is no wrapper to release.
                    if (item != null)
                    {
                         // Decrements the wrapper's reference count so the failed attempt does not
                         // keep the native item alive.
                         Marshal.ReleaseComObject(item);
                    }
                    return false;
               }
          }

          /// <inheritdoc/>
          public void NotifyActivated()
          {
               // The field is null while nobody is subscribed, because removing the last handler
               // leaves null.
               if (_viewActivated != null)
               {
                    _viewActivated(this, new EventArgs());
               }
          }

          /// <inheritdoc/>
          public bool NotifyDeactivating()
          {
               if (_viewDeactivating != null)
               {
                    // All subscribers share one args object, so the value of Cancel after the last
                    // one runs decides; if it is true the method returns false and the caller
                    // should keep the view active.
                    ViewCancelEventArgs e = new ViewCancelEventArgs();
                    _viewDeactivating(this, e);
                    return !e.Cancel;
               }
               // With no subscribers, deactivation is always allowed.
               return true;
          }

          /// <inheritdoc/>
          public void NotifyDeactivated()
          {
               if (_viewDeactivated != null)
               {
                    _viewDeactivated(this, new EventArgs());
               }
          }

          /// <inheritdoc/>
          public void NotifyDestroyed()
          {
               if (_viewDestroyed != null)
               {
                    _viewDestroyed(this, new EventArgs());
               }
          }

          /// <inheritdoc/>
          public void NotifyViewDocked()
          {
               if (_viewDocked != null)
               {
                    _viewDocked(this, new EventArgs());
               }
          }

          /// <inheritdoc/>
          public void NotifyViewUndocked()
          {
               if (_viewUndocked != null)
               {
                    _viewUndocked(this, new EventArgs());
               }
          }

          /// <inheritdoc/>
          public bool NotifyFloatingViewClosing()
          {
               if (_floatingViewClosing != null)
               {
                    var cancelEventArg = new ViewCancelEventArgs();
                    _floatingViewClosing(this, cancelEventArg);
                    // Same rule as NotifyDeactivating: false only when Cancel is true after all
                    // subscribers run, which lets a view keep its floating window open.
                    return !cancelEventArg.Cancel;
               }
               return true;
          }

          /// <summary>
          /// 0x0400, the first id of the window-private message range usable with the int overload
          /// of RegisterMessageHandler.
          /// </summary>
          public static readonly int WmUser = 1024;
          /// <summary>
          /// RegisterWindowMessage gives the same id in 0xC000 to 0xFFFF for the same string
          /// throughout the session and 0 on failure; SetLastError keeps the Win32 error code for
          /// Marshal.GetLastWin32Error.
          /// </summary>
          [DllImport("User32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
          private static extern uint RegisterWindowMessage([MarshalAs(UnmanagedType.LPTStr)] string messageString);

          /// <summary>
          /// Setting handled to true stops WPF from processing the message further and makes result
          /// the window procedure's return value.
          /// </summary>
          private IntPtr ProcessMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
          {
               IntPtr result = IntPtr.Zero;
               // By default each message is left to WPF unless a branch below claims it.
               handled = false;

               // The zero test keeps a failed registration from matching message 0. The refresh
               // message is checked first, so a dictionary handler registered for the same id is
               // never reached.
               if (MaxRefreshMessage != 0 && msg == MaxRefreshMessage)
               {
                    // With no RefreshRequested subscriber, handled stays false and the dictionary
                    // is not consulted either.
                    if (_refreshRequested != null)
                    {
                         handled = true;
                         _refreshRequested(this, new EventArgs());
                    }
               }
               else
               {
                    ViewMessageHandler messageHandler;
                    // One handler per id, whose return value becomes the message result; a handler
                    // returning IntPtr.Zero answers the message with 0.
                    if (_messageHandlers.TryGetValue(msg, out messageHandler))
                    {
                         handled = true;
                         result = messageHandler(wParam, lParam);
                    }
               }
               return result;
          }

          void IViewSite.RegisterMessageHandler(int message, ViewMessageHandler handler)
          {
               // Indexer assignment replaces any handler already stored for the id instead of
               // throwing.
               _messageHandlers[message] = handler;
          }
          void IViewSite.UnregisterMessageHandler(int message)
          {
               // Remove changes nothing when the id has no handler.
               _messageHandlers.Remove(message);
          }

          void IViewSite.RegisterMessageHandler(string registeredMessageString, ViewMessageHandler handler)
          {
               // Registering a string again yields the id it already has, so both overloads for
               // one string map to the same dictionary key.
               var registeredMessageValue = RegisterWindowMessage(registeredMessageString);
               // A result of 0 means Windows could not register the string; throwing keeps a
               // handler from being stored under id 0.
               if (registeredMessageValue == 0)
               {
                    throw new ArgumentException("Could not register the window message " + registeredMessageString);
               }
               ((IViewSite)this).RegisterMessageHandler((int)registeredMessageValue, handler);
          }
          void IViewSite.UnregisterMessageHandler(string registeredMessageString)
          {
               // The id is found by registering the string again, which returns its existing id
               // rather than a new one.
               var registeredMessageValue = RegisterWindowMessage(registeredMessageString);
               if (registeredMessageValue == 0)
               {
                    throw new ArgumentException("Could not register the window message " + registeredMessageString);
               }
               ((IViewSite)this).UnregisterMessageHandler((int)registeredMessageValue);
          }

          /// <summary>
          /// Each explicit IViewSite event forwards to a private event of the same name, so views
          /// subscribe only through IViewSite while the host raises them through the Notify
          /// methods.
          /// </summary>
          event EventHandler IViewSite.RefreshRequested
          {
               add
               {
                    this.RefreshRequested += value;
               }
               remove
               {
                    this.RefreshRequested -= value;
               }
          }

          event EventHandler IViewSite.Activated
          {
               add
               {
                    this.Activated += value;
               }
               remove
               {
                    this.Activated -= value;
               }
          }

          event ViewCancelEventHandler IViewSite.Deactivating
          {
               add
               {
                    this.Deactivating += value;
               }
               remove
               {
                    this.Deactivating -= value;
               }
          }

          event EventHandler IViewSite.Deactivated
          {
               add
               {
                    this.Deactivated += value;
               }
               remove
               {
                    this.Deactivated -= value;
               }
          }

          event EventHandler IViewSite.Destroyed
          {
               add
               {
                    Destroyed += value;
               }
               remove
               {
                    Destroyed -= value;
               }
          }

          event EventHandler IViewSite.ViewDocked
          {
               add
               {
                    this.ViewDocked += value;
               }
               remove
               {
                    this.ViewDocked -= value;
               }
          }

          event EventHandler IViewSite.ViewUndocked
          {
               add
               {
                    this.ViewUndocked += value;
               }
               remove
               {
                    this.ViewUndocked -= value;
               }
          }

          event ViewCancelEventHandler IViewSite.FloatingViewClosing
          {
               add
               {
                    this.FloatingViewClosing += value;
               }
               remove
               {
                    this.FloatingViewClosing -= value;
               }
          }

          /// <summary>
          /// Maps window message ids to view handlers; filled through the IViewSite register
          /// methods and read by ProcessMessage on every message.
          /// </summary>
          private Dictionary<int, ViewMessageHandler> _messageHandlers;
          private System.Windows.Interop.HwndSource _hwndSource;
          /// <summary>
          /// Registered once when the class is first used; 0 if registration failed, which
          /// ProcessMessage treats as having no refresh message.
          /// </summary>
          private static readonly int MaxRefreshMessage = (int)RegisterWindowMessage("NI:MAX:RefreshViewWindows");

          #region Events
          /// <summary>
          /// With disposing false nothing is released; with true the window is destroyed and the
          /// handlers are dropped, after which IsDisposed returns true.
          /// </summary>
          void Dispose(bool disposing)
          {
               if (disposing)
               {
                    // Disposing the HwndSource destroys the child window, so ProcessMessage stops
                    // receiving messages.
                    _hwndSource.Dispose();
                    _hwndSource = null;
                    // Clearing drops the references to view handlers so this host no longer keeps
                    // them reachable.
                    _messageHandlers.Clear();
                    _messageHandlers = null;
               }
          }
          // This attempts to workaround the known WPF limitation that you cannot mix GDI and Direct3D/WPF in one window.
          // Sending this window message to a MAX view window will cause it to render.  This is used in situations where 
          // WPF refuses to render, such as a background (tab view) over a floating panel in the docking manager.
          private EventHandler _refreshRequested;
          /// <summary>
          /// Lock-free subscription: read the current delegate, build the combined list, and let
          /// CompareExchange store it only if the field still holds what was read; if another
          /// thread changed it meanwhile, the loop retries with the newer value, so no concurrent
          /// subscription is lost.
          /// </summary>
          private event EventHandler RefreshRequested
          {
               add
               {
                    EventHandler handler = this._refreshRequested;
                    EventHandler comparand;
                    do
                    {
                         comparand = handler;
                         EventHandler value2 = (EventHandler)Delegate.Combine(comparand, value);
                         handler = Interlocked.CompareExchange<EventHandler>(ref this._refreshRequested, value2, comparand);
                    }
                    while (handler != comparand);
               }
               // Delegate.Remove returns the list unchanged if value is not in it, and null once
               // the last handler is removed.
               remove
               {
                    EventHandler handler = this._refreshRequested;
                    EventHandler comparand;
                    do
                    {
                         comparand = handler;
                         EventHandler value2 = (EventHandler)Delegate.Remove(comparand, value);
                         handler = Interlocked.CompareExchange<EventHandler>(ref this._refreshRequested, value2, comparand);
                    }
                    while (handler != comparand);
               }
          }

          /// <summary>
          /// Raised by NotifyActivated.
          /// </summary>
          private EventHandler _viewActivated;
          /// <summary>
          /// Same compare-and-swap subscription as RefreshRequested.
          /// </summary>
          private event EventHandler Activated
          {
               add
               {
                    EventHandler handler = this._viewActivated;
                    EventHandler comparand;
                    do
                    {
                         comparand = handler;
                         EventHandler value2 = (EventHandler)Delegate.Combine(comparand, value);
                         handler = Interlocked.CompareExchange<EventHandler>(ref this._viewActivated, value2, comparand);
                    }
                    while (handler != comparand);
               }
               remove
               {
                    EventHandler handler = this._viewActivated;
                    EventHandler comparand;
                    do
                    {
                         comparand = handler;
                         EventHandler value2 = (EventHandler)Delegate.Remove(comparand, value);
                         handler = Interlocked.CompareExchange<EventHandler>(ref this._viewActivated, value2, comparand);
                    }
                    while (handler != comparand);
               }
          }

          /// <summary>
          /// Raised by NotifyDeactivating, whose result depends on the Cancel value subscribers
          /// leave.
          /// </summary>
          private ViewCancelEventHandler _viewDeactivating;
          /// <summary>
          /// Same compare-and-swap subscription as RefreshRequested, on the cancelable delegate
          /// type.
          /// </summary>
          private event ViewCancelEventHandler Deactivating
          {
               add
               {
                    ViewCancelEventHandler handler = this._viewDeactivating;
                    ViewCancelEventHandler comparand;
                    do
                    {
                         comparand = handler;
                         ViewCancelEventHandler value2 = (ViewCancelEventHandler)Delegate.Combine(comparand, value);
                         handler = Interlocked.CompareExchange<ViewCancelEventHandler>(ref this._viewDeactivating, value2, comparand);
                    }
                    while (handler != comparand);
               }
               remove
               {
                    ViewCancelEventHandler handler = this._viewDeactivating;
                    ViewCancelEventHandler comparand;
                    do
                    {
                         comparand = handler;
                         ViewCancelEventHandler value2 = (ViewCancelEventHandler)Delegate.Remove(comparand, value);
                         handler = Interlocked.CompareExchange<ViewCancelEventHandler>(ref this._viewDeactivating, value2, comparand);
                    }
                    while (handler != comparand);
               }
          }

          /// <summary>
          /// Raised by NotifyDeactivated.
          /// </summary>
          private EventHandler _viewDeactivated;
          /// <summary>
          /// Same compare-and-swap subscription as RefreshRequested.
          /// </summary>
          private event EventHandler Deactivated
          {
               add
               {
                    EventHandler handler = this._viewDeactivated;
                    EventHandler comparand;
                    do
                    {
                         comparand = handler;
                         EventHandler value2 = (EventHandler)Delegate.Combine(comparand, value);
                         handler = Interlocked.CompareExchange<EventHandler>(ref this._viewDeactivated, value2, comparand);
                    }
                    while (handler != comparand);
               }
               remove
               {
                    EventHandler handler = this._viewDeactivated;
                    EventHandler comparand;
                    do
                    {
                         comparand = handler;
                         EventHandler value2 = (EventHandler)Delegate.Remove(comparand, value);
                         handler = Interlocked.CompareExchange<EventHandler>(ref this._viewDeactivated, value2, comparand);
                    }
                    while (handler != comparand);
               }
          }

          /// <summary>
          /// Raised by NotifyDestroyed.
          /// </summary>
          private EventHandler _viewDestroyed;
          /// <summary>
          /// Same compare-and-swap subscription as RefreshRequested.
          /// </summary>
          private event EventHandler Destroyed
          {
               add
               {
                    EventHandler handler = this._viewDestroyed;
                    EventHandler comparand;
                    do
                    {
                         comparand = handler;
                         EventHandler value2 = (EventHandler)Delegate.Combine(comparand, value);
                         handler = Interlocked.CompareExchange<EventHandler>(ref this._viewDestroyed, value2, comparand);
                    }
                    while (handler != comparand);
               }
               remove
               {
                    EventHandler handler = this._viewDestroyed;
                    EventHandler comparand;
                    do
                    {
                         comparand = handler;
                         EventHandler value2 = (EventHandler)Delegate.Remove(comparand, value);
                         handler = Interlocked.CompareExchange<EventHandler>(ref this._viewDestroyed, value2, comparand);
                    }
                    while (handler != comparand);
               }
          }

          /// <summary>
          /// Raised by NotifyViewDocked.
          /// </summary>
          private EventHandler _viewDocked;
          /// <summary>
          /// Same compare-and-swap subscription as RefreshRequested.
          /// </summary>
          private event EventHandler ViewDocked
          {
               add
               {
                    EventHandler handler = this._viewDocked;
                    EventHandler comparand;
                    do
                    {
                         comparand = handler;
                         EventHandler value2 = (EventHandler)Delegate.Combine(comparand, value);
                         handler = Interlocked.CompareExchange<EventHandler>(ref this._viewDocked, value2, comparand);
                    }
                    while (handler != comparand);
               }
               remove
               {
                    EventHandler handler = this._viewDocked;
                    EventHandler comparand;
                    do
                    {
                         comparand = handler;
                         EventHandler value2 = (EventHandler)Delegate.Remove(comparand, value);
                         handler = Interlocked.CompareExchange<EventHandler>(ref this._viewDocked, value2, comparand);
                    }
                    while (handler != comparand);
               }
          }

          /// <summary>
          /// Raised by NotifyViewUndocked.
          /// </summary>
          private EventHandler _viewUndocked;
          /// <summary>
          /// Same compare-and-swap subscription as RefreshRequested.
          /// </summary>
          private event EventHandler ViewUndocked
          {
               add
               {
                    EventHandler handler = this._viewUndocked;
                    EventHandler comparand;
                    do
                    {
                         comparand = handler;
                         EventHandler value2 = (EventHandler)Delegate.Combine(comparand, value);
                         handler = Interlocked.CompareExchange<EventHandler>(ref this._viewUndocked, value2, comparand);
                    }
                    while (handler != comparand);
               }
               remove
               {
                    EventHandler handler = this._viewUndocked;
                    EventHandler comparand;
                    do
                    {
                         comparand = handler;
                         EventHandler value2 = (EventHandler)Delegate.Remove(comparand, value);
                         handler = Interlocked.CompareExchange<EventHandler>(ref this._viewUndocked, value2, comparand);
                    }
                    while (handler != comparand);
               }
          }

          /// <summary>
          /// Raised by NotifyFloatingViewClosing, whose result depends on the Cancel value
          /// subscribers leave.
          /// </summary>
          private ViewCancelEventHandler _floatingViewClosing;
          /// <summary>
          /// Same compare-and-swap subscription as RefreshRequested, on the cancelable delegate
          /// type.
          /// </summary>
          private event ViewCancelEventHandler FloatingViewClosing
          {
               add
               {
                    ViewCancelEventHandler handler = this._floatingViewClosing;
                    ViewCancelEventHandler comparand;
                    do
                    {
                         comparand = handler;
                         ViewCancelEventHandler value2 = (ViewCancelEventHandler)Delegate.Combine(comparand, value);
                         handler = Interlocked.CompareExchange<ViewCancelEventHandler>(ref this._floatingViewClosing, value2, comparand);
                    }
                    while (handler != comparand);
               }
               remove
               {
                    ViewCancelEventHandler handler = this._floatingViewClosing;
                    ViewCancelEventHandler comparand;
                    do
                    {
                         comparand = handler;
                         ViewCancelEventHandler value2 = (ViewCancelEventHandler)Delegate.Remove(comparand, value);
                         handler = Interlocked.CompareExchange<ViewCancelEventHandler>(ref this._floatingViewClosing, value2, comparand);
                    }
                    while (handler != comparand);
               }
          }
          #endregion
     }
}
