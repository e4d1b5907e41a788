using System;
using System.Web.UI;
using System.ComponentModel;
using System.ComponentModel.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI.WebForms.Internal;
namespace NationalInstruments.UI.WebForms
{
    /// <summary>
    /// The base class for refresh manager web controls.
    /// <b>Note:</b> This class should not be used directly. Instead derive from it to add rich client support. 
    /// </summary>

    [DefaultProperty("Enabled"), PersistChildren(false), NonVisualControl, ParseChildren(true), Themeable(false)]
    public abstract class RefreshManager : Control, IPostBackEventHandler, ICallbackEventHandler
    {
        #region Private Fields


        bool isDisposed;
        RefreshItemCollection defaultRefreshItems;
        string callbackEventArgument;
        #endregion

        #region Private Constants

        /// <summary>
        /// Refresh managers start disabled, so AutoRefresh registers no timer until Enabled is set.
        /// </summary>
        private const bool defaultEnabled = false;
        private const string propertyEnabled = "Enabled";
        #endregion



        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <b>RefreshManager</b> class.
        /// </summary>
        internal RefreshManager()
            : base()
        {
            // The constructor is internal, so only types in this assembly can derive from this
            // class.
            this.isDisposed = false;
            this.defaultRefreshItems = new RefreshItemCollection();
            this.callbackEventArgument = null;
        }
        #endregion
        #region Styles

        #endregion


        #region Properties

        #region Behavior Properties
        /// <summary>
        /// Gets or sets a value indicating if the refresh manager control is enabled.
        /// </summary>
        [Category("Behavior")]
        [Description("A value indicating if the refresh manager control is enabled.")]
        public bool Enabled
        {
            get
            {
                EnsureNotDisposed();
                // Kept in view state so the setting persists across postbacks and can be changed
                // by handlers.
                return WebControlHelper.GetViewStateValue(this.ViewState, RefreshManager.propertyEnabled, defaultEnabled);
            }

            set
            {
                EnsureNotDisposed();
                WebControlHelper.SetViewStateValue(this.ViewState, RefreshManager.propertyEnabled, value);
            }
        }
        bool ShouldSerializeEnabled()
        {
            return this.Enabled != defaultEnabled;
        }

        void ResetEnabled()
        {
            WebControlHelper.ClearViewStateValue(this.ViewState, RefreshManager.propertyEnabled);
        }
        /// <summary>
        /// Gets the collection of controls that are updated by default when the Refresh 
        /// event of refresh manager-derived controls is raised.
        /// </summary>
        [Category("Behavior"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), MergableProperty(false), Description("Gets the collection of controls that are updated by default when the Refresh event of refresh manager-derived controls is raised."), Themeable(false)]
        public RefreshItemCollection DefaultRefreshItems
        {
            get
            {
                EnsureNotDisposed();
                // Created in the constructor and never replaced, so it is never null and its state
                // is saved through SaveViewState.
                return this.defaultRefreshItems;
            }
        }
        #endregion

        #region WebControl Properties
        /// <summary>
        /// Gets or sets a value that specifies whether built-in theming features are 
        /// enabled on the control.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(false)]
        public override bool EnableTheming
        {
            get
            {
                // Hidden from the designer and the editor while behaving like the base property.
                return base.EnableTheming;
            }

            set
            {
                base.EnableTheming = value;
            }
        }
        /// <summary>
        /// Gets or sets a value that specifies the skin identifier to use to set the 
        /// skin for the control.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue("")]
        public override string SkinID
        {
            get
            {
                return base.SkinID;
            }

            set
            {
                base.SkinID = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the control is visible on the page.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }

            set
            {
                base.Visible = value;
            }
        }
        #endregion
        #endregion


        #region Events


        #endregion
        #region Methods

        #region Public Methods

        /// <summary>
        /// Releases all resources used by the RefreshManager.
        /// </summary>
        public sealed override void Dispose()
        {
            // Dispose(true) runs only once, but base.Dispose always runs, even when Dispose(true)
            // throws.
            try
            {
                if (!this.IsDisposed)
                {
                    this.Dispose(true);
                    GC.SuppressFinalize(this);
                }
            }
            finally
            {
                base.Dispose();
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the RefreshManager and optionally 
        /// releases the managed resources. 
        /// </summary>
        /// <param name="disposing">A Boolean value indicating whether the method has 
        /// been called directly or indirectly by a user's code. Managed and unmanaged 
        /// resources of the control will be disposed if true.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path marks the object as disposed. The finalizer path changes
            // nothing.
            if (disposing)
            {
                if (!this.IsDisposed)
                {
                    this.isDisposed = true;
                }
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="RefreshManager"/> class.
        /// </summary>
        ~RefreshManager()
        {
            // Dispose(false) does no work in this class.
            this.Dispose(false);
        }

        #endregion

        #region IPostBackEventHandler Interface

        /// <summary>
        /// The interface members forward to protected virtual methods, so derived classes can
        /// override them without making them public.
        /// </summary>
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            this.RaisePostBackEvent(eventArgument);
        }
        #endregion

        #region ICallbackEventHandler Members

        void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
        {
            this.RaiseCallbackEvent(eventArgument);
        }

        string ICallbackEventHandler.GetCallbackResult()
        {
            return this.GetCallbackResult();
        }
        #endregion


        #region Protected Methods
        /// <summary>
        /// Raises the PostBackEvent callback.
        /// </summary>
        /// <param name="eventArgument">The event argument encapsulating the postback event sent to the controll.</param>
        protected virtual void RaisePostBackEvent(string eventArgument)
        {
        }

        /// <summary>
        /// Raises the callback event.
        /// </summary>
        /// <param name="eventArgument">A string that represents an event argument to 
        /// pass to the event handler.</param>
        protected virtual void RaiseCallbackEvent(string eventArgument)
        {
            // Stored for GetCallbackResult, which ASP.NET calls after this method. Overrides must
            // call the base before reading CallbackEventArgument.
            this.callbackEventArgument = eventArgument;
        }

        /// <summary>
        /// When overridden in a derived class, returns the results of a callback event 
        /// to the RefreshManager derived control that initiates the callback. 
        /// </summary>
        /// <returns>
        /// The results of the callback.
        /// </returns>
        protected virtual string GetCallbackResult()
        {
            return string.Empty;
        }

        /// <summary>
        /// Saves the current state of the control and its child controls.
        /// </summary>
        /// <returns>
        /// An object that represents the state of the control and its child controls.
        /// </returns>
        protected override object SaveViewState()
        {
            // State is a Pair of the base state and the refresh-item state. It is null when both
            // parts are null, so nothing extra is saved. LoadViewState must unpack the same shape.
            object result = null;
            object baseState = base.SaveViewState();
            object refreshItemsState = ((IStateManager)this.DefaultRefreshItems).SaveViewState();
            if (baseState != null || refreshItemsState != null)
            {
                result = new Pair(baseState, refreshItemsState);
            }

            return result;
        }

        /// <summary>
        /// Restores the saved control state and applies it to the control.
        /// </summary>
        /// <param name="savedState">An object that represents the control state saved by 
        /// the <see cref="SaveViewState"/> method.</param>
        protected override void LoadViewState(object savedState)
        {
            if (savedState != null)
            {
                Pair statePair = savedState as Pair;
                // State that is not a Pair is ignored entirely, including its base part.
                if (statePair != null)
                {
                    base.LoadViewState(statePair.First);
                    ((IStateManager)this.DefaultRefreshItems).LoadViewState(statePair.Second);
                }
            }
            else
            {
                base.LoadViewState(null);
            }
        }

        /// <summary>
        /// Causes the control to track changes to its view state managed have been 
        /// saved to the state bag.
        /// </summary>
        protected override void TrackViewState()
        {
            // The items are tracked together with the control, so changes made after tracking
            // starts are saved with the view state.
            base.TrackViewState();
            ((IStateManager)this.DefaultRefreshItems).TrackViewState();
        }

        /// <summary>
        /// Creates a new <see cref="ControlCollection"/> object to hold the child controls of the RefreshManager.
        /// Does not allow child controls to be added to the controlcollection.
        /// </summary>
        /// <returns>
        /// Returns a new <see cref="ControlCollection"/> instance for keeping track of RefreshManager derived control's child controls.
        /// </returns>
        protected override ControlCollection CreateControlCollection()
        {
            // Child controls cannot be added, which matches PersistChildren(false) and
            // NonVisualControl on the class.
            return new EmptyControlCollection(this);
        }
        #endregion

        #region Private Methods
        internal bool IsInAsyncPostBack
        {
            get
            {
                // Without a ScriptManager on the page this is false.
                ScriptManager scriptManager = ScriptManager.GetCurrent(this.Page);
                if (scriptManager == null || !scriptManager.IsInAsyncPostBack)
                {
                    return false;
                }
                return true;
            }
        }

        internal string CallbackEventArgument
        {
            get
            {
                return this.callbackEventArgument;
            }
        }
        #endregion

        /// <summary>
        /// Throws an exception if the object has been disposed.
        /// </summary>
        internal void EnsureNotDisposed()
        {
            // In design mode a disposed control does not throw, so designer access keeps working.
            if (!this.DesignMode && this.IsDisposed)
            {
                throw ExceptionBuilderBase.ObjectDisposed(this);
            }
        }

        /// <summary>
        /// Gets a value indicating wheter <b>this</b> has been disposed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDisposed
        {
            get
            {
                return this.isDisposed;
            }
        }
        #endregion

        #region Static Methods

        #endregion

    }
}
