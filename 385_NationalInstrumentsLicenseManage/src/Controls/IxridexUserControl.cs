using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using NationalInstruments.LicenseManagement.UI.Common;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Base User Control class used for all Ixridex User Control implementations.
    /// </summary>
    [ToolboxItem(false)]
    public class IxridexUserControl : XtraUserControl
    {
        /// <summary>
        /// The list of objects created on construction that will be disposed of at destruction.
        /// </summary>
        private readonly List<IDisposable> toDispose = new List<IDisposable>();

        static IxridexUserControl()
        {
            // The static constructor runs once per application domain before the first instance of
            // any derived control, keeping application-wide setup ahead of every panel.
            ControlUtils.PerformApplicationInitialization();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IxridexUserControl" /> class.
        /// </summary>
        public IxridexUserControl()
        {
            // This runs on every instance, on the thread creating the control, so each UI thread
            // is prepared before the control builds its children.
            ControlUtils.PerformUIThreadInitialization();
        }

        /// <summary>
        /// Clean up any resources being used (including running the disposal action set up in construction).
        /// </summary>
        /// <param name="disposing">True is disposing is occurring; otherwise false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var disposeObject in this.toDispose)
                {
                    // Items are disposed in registration order; an exception from one leaves the
                    // rest undisposed and the list uncleared.
                    disposeObject.Dispose();
                }

                // Clearing the list means a repeated Dispose call does not dispose the same
                // objects twice.
                this.toDispose.Clear();
            }

            base.Dispose(disposing);
        }

        #region Protected Methods
        /// <summary>
        /// Calls the specified action when the control is disposed.
        /// </summary>
        /// <param name="action">The action to call on dispose.</param>
        protected void CallOnDispose(Action action)
        {
            // The action is wrapped so it runs together with the other registered disposables, in
            // the same order.
            this.toDispose.Add(new DisposableAction(action));
        }

        /// <summary>
        /// Disposes of an object when the control is disposed.
        /// </summary>
        /// <param name="obj">The object to dispose.</param>
        protected void DisposeObjectOnDispose(IDisposable obj)
        {
            this.toDispose.Add(obj);
        }
        #endregion Protected Methods
    }
}
