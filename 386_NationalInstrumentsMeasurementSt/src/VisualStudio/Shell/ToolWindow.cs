using System;
using System.Windows.Forms;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace NationalInstruments.MeasurementStudio.VisualStudio.Shell
{
    /// <summary>
    /// Base class for providing controlled access to a ToolWindow of a Visual Studio package.
    /// </summary>
    public abstract class ToolWindow : ToolWindowPane
    {
        /// <summary>
        /// Passed unchanged to CloseFrame whenever the tool window is disposed.
        /// </summary>
        private const uint FrameCloseOptions = 0x10200;

        private UserControl _control;
        private bool _disposed;

        /// <summary>
        /// Override this method to create the user control that will be displayed in the ToolWindow.
        /// </summary>
        /// <returns>The user control that will be displayed in the ToolWindow.</returns>
        public abstract UserControl CreateControl();

        /// <summary>
        /// Initializes a new instance of the ToolWindow class.
        /// </summary>
        protected ToolWindow() : base(null)
        {
            // This virtual call runs before the derived constructor body, so overrides cannot rely
            // on fields that the derived constructor sets.
            _control = CreateControl();
        }

        #region Disposable Pattern Implementation

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> the method has been called directly or indirectly by a user's code.
        /// Managed and unmanaged resources can be disposed.
        /// <c>false</c> the method has been called by the runtime from inside the finalizer
        /// and you should not reference other objects. Only unmanaged resources can be disposed.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Repeated Dispose calls are ignored.
            if (_disposed)
                return;

            if (disposing)
            {
                // The frame is closed only on explicit disposal, never from a finalizer, because
                // it is a COM object.
                IVsWindowFrame windowFrame = (IVsWindowFrame)Frame;
                if (null != windowFrame)
                    windowFrame.CloseFrame(FrameCloseOptions);
            }

            // Marked before the base dispose, so ThrowIfDisposed and Window treat the object as
            // gone from here on.
            _disposed = true;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Helper for determining whether a method can be called.
        /// </summary>
        /// <exception cref="ObjectDisposedException">
        /// Object is disposed.
        /// </exception>
        protected void ThrowIfDisposed()
        {
            if (_disposed)
                throw new ObjectDisposedException(ToString());
        }

        /// <summary>
        /// Gets a value indicating whether this object is disposed.
        /// </summary>
        protected bool Disposed
        {
            get { return _disposed; }
        }
        #endregion

        /// <summary>
        /// Gets the user control instance for this ToolWindow.
        /// </summary>
        public UserControl Control
        {
            get { return _control; }
        }

        /// <summary>
        /// Gets the user control representing Visual Studio ToolWindow content.
        /// </summary>
        public override IWin32Window Window
        {
            get
            {
                if (Disposed)
                    return null;

                // If CreateControl returned null in the constructor, it is retried on each access
                // until it returns a control.
                if (null == _control)
                    _control = CreateControl();

                return _control;
            }
        }
    }
}
