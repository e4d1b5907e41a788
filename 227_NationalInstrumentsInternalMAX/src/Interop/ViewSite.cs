using System;
using System.ComponentModel;

namespace NationalInstruments.Internal.MAX.Interop
{
     /// <summary>
     /// Represents a callback function that receives the results of handling a window message from MAX.  The implementer is expected to
     /// return the result of handling the message.
     /// </summary>
     /// <param name="wParam">The IntPtr value of wParam received from MAX in WndProc.</param>
     /// <param name="lParam">The IntPtr value of lParam received fromM AX in WndProc.</param>
     /// <example>
     /// // Usage for registering a user defined message
     /// public const int WM_USER = 0?0400;
     /// 
     /// // In the view’s constructor or Initialize method:
     /// host.RegisterMessageHandler(WM_USER, UserMessageHandler);
     /// 
     /// private IntPtr UserMessageHandler(IntPtr wParam, IntPtr lParam)
     /// {
     ///        // The return value is the HRESULT of handling the message
     ///        return IntPtr.Zero;
     /// }
     /// </example>
     /// <example>
     /// // Usage for registering a system message:
     /// public const string CF_RTF = ?MAX:CF_RTF?;
     /// 
     /// // In the view’s constructor or Initialize method:
     /// host.RegisterMessageHandler(CF_RTF, WMUserHandler);
     /// 
     /// private IntPtr WMUserHandler(IntPtr wParam, IntPtr lParam)
     /// {
     ///        // The return value is the HRESULT of handling the message
     ///        return IntPtr.Zero;
     ///}
     /// </example>
     /// <seealso cref="IViewSite.RegisterMessageHandler(int,NationalInstruments.Internal.MAX.Interop.ViewMessageHandler)" />
     /// <seealso cref="IViewSite.RegisterMessageHandler(string,NationalInstruments.Internal.MAX.Interop.ViewMessageHandler)" />
     public delegate IntPtr ViewMessageHandler(IntPtr wParam, IntPtr lParam);

     /// <summary>
     /// Provides a hosted view with window message handling and notifications about its lifetime.
     /// </summary>
     public interface IViewSite
     {
          /// <summary>
          /// Registers a message handler for a window message.  MAX allocates some messages in the user message range (0x0400 and beyond).
          /// Messages in the WM_USER to 0xBFFF range are private to a window; windows in MAX's framework will
          /// be ignored.  Messages in the 0xC000 to 0xFFFF range are registered in the global string table so multiple
          /// windows in different processes.
          /// </summary>
          /// <remarks>
          /// Messages in the WM_USER to 0xBFFF range are private to a window; windows in MAX's framework will be ignored.
          /// </remarks>
          /// <param name="message">The message id requested.</param>
          /// <param name="handler">The handler for the message.</param>
          void RegisterMessageHandler(int message, ViewMessageHandler handler);

          /// <summary>
          /// Removes a handler for a window message.
          /// </summary>
          /// <param name="message">Identifies the message to clear.</param>
          void UnregisterMessageHandler(int message);

          /// <summary>
          /// Registers a message handler for a window message.  MAX allocates some messages in the user message range (0x0400 and beyond).
          /// Messages in the WM_USER to 0xBFFF range are private to a window; windows in MAX's framework will
          /// be ignored.
          /// </summary>
          /// <remarks>
          /// Messages in the WM_USER to 0xBFFF range are private to a window; windows in MAX's framework will be ignored.
          /// </remarks>
          /// <param name="registeredMessageString">The registered message string requested.</param>
          /// <param name="handler">The handler for the message.</param>
          void RegisterMessageHandler(string registeredMessageString, ViewMessageHandler handler);

          /// <summary>
          /// Removes a handler for a registered window message.
          /// </summary>
          /// <param name="registeredMessageString">Identifies the message to clear.</param>
          void UnregisterMessageHandler(string registeredMessageString);

          /// <summary>
          /// Raised when a view needs to be refreshed for preview.
          /// </summary>
          event EventHandler RefreshRequested;

          /// <summary>
          /// Raised when a view is activated (displayed).
          /// </summary>
          event EventHandler Activated;

          /// <summary>
          /// Raised when a view is deactivated (hidden) and may be canceled.
          /// </summary>
          event ViewCancelEventHandler Deactivating;

          /// <summary>
          /// Raised when a view has been deactivated (hidden) and cannot be canceled.
          /// </summary>
          event EventHandler Deactivated;

          /// <summary>
          ///  Raised after a view has been destroyed and is no longer needed.
          /// </summary>
          event EventHandler Destroyed;

          /// <summary>
          /// Raised when a view has been docked.
          /// </summary>
          event EventHandler ViewDocked;

          /// <summary>
          /// Raised when a view has been undocked.
          /// </summary>
          event EventHandler ViewUndocked;

          /// <summary>
          /// Raised when a floating view is attempting to close.
          /// </summary>
          event ViewCancelEventHandler FloatingViewClosing;
     }

     /// <summary>
     /// Every handler gets the same args instance in turn. The value of Cancel after the last
     /// handler decides the outcome, so a handler that sets it to false overrides an earlier
     /// cancel.
     /// </summary>
     public delegate void ViewCancelEventHandler(object sender, ViewCancelEventArgs e);

     /// <summary>
     /// Setting Cancel to true makes NotifyDeactivating or NotifyFloatingViewClosing return false,
     /// which refuses that step. Activated, Deactivated, Destroyed, ViewDocked and ViewUndocked use
     /// plain EventArgs and cannot be refused.
     /// </summary>
     public class ViewCancelEventArgs : CancelEventArgs
     {
          /// <summary>
          /// Cancel starts as false. If no handler changes it, the step goes ahead.
          /// </summary>
          public ViewCancelEventArgs()
          {
          }
     }
}
