/*
 * A non-visual page control that, while Enabled, starts a client-side timer which repeatedly sends
 * the "AutoRefresh" argument back to the server. Browsers with AJAX callbacks use a repeating
 * setInterval callback, and other browsers use a one-shot setTimeout full postback. When that
 * argument arrives, the Refresh event is raised at most once per instance with the
 * DefaultRefreshItems. On a callback, each listed control that implements
 * IRefreshCallbackEventHandler is asked for its result, and tab-separated timer scripts are
 * appended. The Interval and Enabled values live in view state, and hasRefreshBeenRaised stops
 * OnLoad, postback and callback paths from raising Refresh twice.
 */
using System;
namespace NationalInstruments.UI.WebForms
{
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Web;
    using System.Web.UI;
    using System.Globalization;
    using System.Web.UI.WebControls;
    using System.Collections.Generic;
    using System.Web.UI.HtmlControls;
    using System.Drawing.Design;
    using NationalInstruments.UI.WebForms.Internal;
    using NationalInstruments.Restricted;
    using RefreshEventArgs = NationalInstruments.UI.RefreshEventArgs;
    using RefreshEventHandler = NationalInstruments.UI.RefreshEventHandler;

    /// <summary>
    /// Updates a group of controls on a timed interval.
    /// </summary>
    [ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [DefaultEvent("Refresh"), LicenseProvider(typeof(UI.WebForms.Internal.WebFormsLicenseProvider)), Description("Updates a group of controls on a timed interval."), Designer("NationalInstruments.UI.Internal.Design.WebForms.AutoRefreshDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    public class AutoRefresh : RefreshManager
    {
        #region Private Constants
        /// <summary>
        /// View state key under which Interval is stored.
        /// </summary>
        const string propertyInterval = "Interval";
        /// <summary>
        /// Argument the client timer sends back; RaisePostBackEvent, RaiseCallbackEvent and
        /// GetCallbackResult compare it case-insensitively, and it also forms part of the
        /// startup-script key.
        /// </summary>
        const string postbackEventRefresh = "AutoRefresh";
        /// <summary>
        /// Returned by the Interval getter when view state holds no value, and compared by
        /// ShouldSerializeInterval.
        /// </summary>
        static readonly TimeSpan defaultInterval = TimeSpan.FromSeconds(3);
        /// <summary>
        /// Key object under which Refresh handlers are stored in the Events list.
        /// </summary>
        static readonly object EventRefresh = new object();
        #endregion


        #region Private Fields
        /// <summary>
        /// Set by RaiseInteractiveEvents after the first Refresh; ASP.NET creates control instances
        /// per request, so this limits Refresh to once per request.
        /// </summary>
        bool hasRefreshBeenRaised = false;
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="AutoRefresh"/> class.
        /// </summary>
        public AutoRefresh()
            : base()
        {
            // Validate throws when no license is granted; only the check matters, so the returned
            // license is disposed at once.
            LicenseManager.Validate(typeof(AutoRefresh), this).Dispose();
            this.hasRefreshBeenRaised = false;
        }
        #endregion


        #region Styles

        #endregion


        #region Properties

        #region Behavior Properties
        /// <summary>
        /// Gets or sets the amount of time between each update.
        /// </summary>
        [Category("Behavior")]
        [Description("The amount of time between each update.")]
        [TypeConverter(typeof(FormattedTimeSpanConverter))]
        [Editor("NationalInstruments.Internal.Design.TimeSpanEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
        public TimeSpan Interval
        {
            get
            {
                EnsureNotDisposed();
                // Falls back to defaultInterval (3 s) when nothing is stored.
                return WebControlHelper.GetViewStateValue(ViewState, propertyInterval, defaultInterval);
            }

            set
            {
                EnsureNotDisposed();

                // Only an exact zero is rejected; any other value is stored as given.
                if (value.Equals(TimeSpan.Zero))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("value");
                }

                WebControlHelper.SetViewStateValue(ViewState, propertyInterval, value);
            }
        }
        bool ShouldSerializeInterval()
        {
            return !this.Interval.Equals(defaultInterval);
        }

        void ResetInterval()
        {
            // Clearing the entry rather than writing the default makes the getter fall back to
            // defaultInterval.
            WebControlHelper.ClearViewStateValue(ViewState, propertyInterval);
        }
        #endregion

        #endregion


        #region Events

        /// <summary>
        /// Occurs when the timed interval has elapsed and the Enabled property is 
        /// set to true.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when the timed interval has elapsed and the Enabled property is set to true.")]
        public event RefreshEventHandler Refresh
        {
            add
            {
                EnsureNotDisposed();
                // OnRefresh reads handlers back from Events under the same EventRefresh key.
                Events.AddHandler(EventRefresh, value);
            }

            remove
            {
                Events.RemoveHandler(EventRefresh, value);
            }
        }

        #endregion
        #region Methods

        #region Public Methods

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            EnsureNotDisposed();
            return string.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Raises the PostBackEvent callback.
        /// </summary>
        /// <param name="eventArgument">The event argument encapsulating the postback event sent to the controll.</param>
        protected override void RaisePostBackEvent(string eventArgument)
        {
            // Only the timer's argument raises Refresh; any other postback argument is ignored.
            if (WebControlHelper.EqualsIgnoreCase(eventArgument, postbackEventRefresh))
            {
                RaiseInteractiveEvents(GetRefreshEventArgs());
            }
        }

        /// <summary>
        /// Raises the RaiseCallbackEvent callback.
        /// </summary>
        /// <param name="eventArgument">A string that represents an event argument.</param>
        protected override void RaiseCallbackEvent(string eventArgument)
        {
            // The base stores the argument as CallbackEventArgument, which both the check below
            // and the later GetCallbackResult call read, so this must run first.
            base.RaiseCallbackEvent(eventArgument);

            if (WebControlHelper.EqualsIgnoreCase(this.CallbackEventArgument, postbackEventRefresh))
            {
                // ASP.NET calls RaiseCallbackEvent before GetCallbackResult, so implicit refresh
                // items registered as page services refresh before the Refresh event is raised.
                this.RaiseImplicitEvents();
            }
        }

        /// <summary>
        /// This method is to be implemented when the control uses a callback with postback.
        /// It outputs the client result used in handling callbacks.
        /// </summary>
        /// <returns><see cref="RefreshCallbackResult"/> serialized into a string.</returns>
        protected override string GetCallbackResult()
        {
            string groupResults = string.Empty;
            if (WebControlHelper.EqualsIgnoreCase(CallbackEventArgument, postbackEventRefresh))
            {
                RefreshEventArgs refreshArgs = GetRefreshEventArgs();
                // Captured before the handlers run, so a handler that changes Interval can be
                // detected afterwards.
                TimeSpan timerIntervalBefore = Interval;

                // Let the user change to the args before implicit refresh
                RaiseInteractiveEvents(refreshArgs);

                TimeSpan timerIntervalAfter = Interval;
                bool hasTimerIntervalChanged = timerIntervalAfter != timerIntervalBefore;

                // Uses refreshArgs.RefreshItems after the handlers ran, so handler edits to the
                // list take effect.
                ICollection<RefreshCallbackResult> refreshResults = GetRefreshCallbackResults(refreshArgs.RefreshItems);
                if (refreshResults != null && refreshResults.Count > 0)
                {
                    // With no results, groupResults stays empty but still occupies the first
                    // tab-separated slot.
                    groupResults = ClientScripts.RefreshScripts.BuildRefreshResults(refreshResults);
                }

                // Layout: refresh results first, then optional timer scripts, joined by tabs. For
                // ID "T1": disabled gives "R\tclearInterval(NI.TimerID_T1);"; a changed interval
                // gives "R\tclear…\tNI.TimerID_T1 = window.setInterval(…)"; otherwise just "R".
                List<string> results = new List<string>();
                results.Add(groupResults);

                string clearTimeoutString = GetClearTimeout();

                // A handler that set Enabled to false stops the client timer through the clear
                // script.
                if (!this.Enabled)
                {
                    results.Add(clearTimeoutString);
                }
                else
                {
                    // If the interval changes, we must send down the clear timeout and the set timeout to update the callback
                    if (hasTimerIntervalChanged)
                    {
                        results.Add(clearTimeoutString);
                        results.Add(GetSetTimeout());
                    }
                }

                groupResults = string.Join("\t", results.ToArray());
            }
            else
            {
                // Other callback arguments fall through to the base result.
                groupResults = base.GetCallbackResult();
            }

            return groupResults;
        }

        #endregion

        #region Private Methods

        string GetTimeOutID()
        {
            // Name of the client-side variable holding the timer handle; ID "T1" gives
            // "NI.TimerID_T1".
            return "NI.TimerID_" + ID;
        }

        string GetClearTimeout()
        {
            string clearTimeoutString = null;
            string timeOutID = GetTimeOutID();

            // Must pair with GetSetTimeout: the AJAX path starts the timer with setInterval and
            // the postback path with setTimeout, so each is cleared with its matching function.
            if (BrowserHelper.SupportsAjaxCallbacks(this.Page))
            {
                clearTimeoutString = string.Format(CultureInfo.InvariantCulture, "{0}({1});", "clearInterval", timeOutID);
            }
            else
            {
                clearTimeoutString = string.Format(CultureInfo.InvariantCulture, "{0}({1});", "clearTimeout", timeOutID);
            }

            return clearTimeoutString;
        }

        ICollection<RefreshCallbackResult> GetRefreshCallbackResults(RefreshItemCollection victims)
        {
            ICollection<RefreshCallbackResult> results = new List<RefreshCallbackResult>();
            if (this.Page != null)
            {
                // Duplicate ItemIDs are filtered out so each control is asked once.
                foreach (RefreshItem refreshItem in GetUniqueRefreshItems(victims))
                {
                    // Items whose ID is not found, or whose control lacks
                    // IRefreshCallbackEventHandler, are skipped.
                    object obj = PageControls.FindControl(this.Page, refreshItem.ItemID);
                    IRefreshCallbackEventHandler refreshableControl = obj as IRefreshCallbackEventHandler;
                    if (refreshableControl != null)
                    {
                        results.Add(refreshableControl.RaiseRefreshCallbackEvent());
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Raises the Load callback.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Only attempt to start autorefresh once per page load
            if (Enabled && Page != null && !Page.IsPostBack)
            {
                RaiseInteractiveEvents(this.GetRefreshEventArgs());
            }
        }

        /// <summary>
        /// Raises the PreRender callback.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // The timer script is emitted only while enabled, so a disabled control starts no
            // timer on the rendered page.
            if (Enabled && this.Page != null)
            {
                WebControlHelper.RegisterClientSupportScript(this);

                RegisterScript();
            }
        }

        /// <summary>
        /// Raises the Refresh callback.
        /// </summary>
        /// <param name="e">A RefreshEventArgs that contains the event data.</param>
        protected virtual void OnRefresh(RefreshEventArgs e)
        {
            // Handlers are read from the Events list under EventRefresh; with none attached,
            // nothing happens.
            RefreshEventHandler handler = Events[EventRefresh] as RefreshEventHandler;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Builds the script to set the timer of the autorefresh control. 
        /// </summary>
        /// <returns>The script to update the timer. </returns>
        private string GetSetTimeout()
        {
            string postbackReference = string.Empty;
            string setTimeoutFunctionName = string.Empty;

            // The callback passes the form's unique ID as context and runs asynchronously.
            // setInterval repeats without reloading the page, while the postback reloads it and
            // PreRender registers a fresh one-shot setTimeout.
            if (BrowserHelper.SupportsAjaxCallbacks(this.Page))
            {
                string argument = WebControlHelper.QuoteString(postbackEventRefresh);
                string callbackKey = WebControlHelper.QuoteString(PageControls.GetFormUniqueId(Page));

                postbackReference = Page.ClientScript.GetCallbackEventReference(
                   this,
                   argument,
                   "NI.RefreshManager.ClientCallback",
                   callbackKey,
                   true);

                setTimeoutFunctionName = "setInterval";
            }
            else
            {
                // Issue a client side script call to this control's postback
                // happens only once per client
                PostBackOptions postBackOptions = new PostBackOptions(this, postbackEventRefresh);
                postBackOptions.ClientSubmit = true;

                postbackReference = Page.ClientScript.GetPostBackEventReference(postBackOptions);
                setTimeoutFunctionName = "setTimeout";
            }

            // Example: ID "T1", a 3 s interval, postback path gives "NI.TimerID_T1 =
            // window.setTimeout(\"<reference>\", 3000);". The reference is quoted so the timer
            // evaluates it as a string, and the invariant culture keeps the millisecond number
            // free of locale separators.
            return string.Format(CultureInfo.InvariantCulture, "{0} = window.{1}(\"{2}\", {3});", GetTimeOutID(), setTimeoutFunctionName, postbackReference, Interval.TotalMilliseconds);
        }

        /// <summary>
        /// Registers the startup script that sets the timer of the autorefresh control.
        /// </summary>
        private void RegisterScript()
        {
            if (Enabled && Page != null && Page.ClientScript != null)
            {
                // UniqueID plus the argument keeps the key distinct per instance, e.g.
                // "ctl00$T1-AutoRefresh".
                string key = string.Format(CultureInfo.InvariantCulture, "{0}-{1}", UniqueID, postbackEventRefresh);
                string script = GetSetTimeout();

                // Not registered during an ASP.NET AJAX async postback; the timer variable from
                // the full page load remains on the page.
                if (!IsInAsyncPostBack)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(AutoRefresh),
                         key, script, true);
                }
            }
        }

        void RaiseImplicitEvents()
        {
            if (Page != null)
            {
                // Null entries in the collection are skipped below.
                ICollection<ImplicitRefreshItem> items = PageControls.GetServices<ImplicitRefreshItem>(Page);
                if (items != null)
                {
                    foreach (ImplicitRefreshItem handler in items)
                    {
                        if (handler != null)
                        {
                            handler.Refresh();
                        }
                    }
                }
            }
        }

        void RaiseInteractiveEvents(RefreshEventArgs refreshArgs)
        {
            // Shared guard for OnLoad, RaisePostBackEvent and GetCallbackResult.
            if (!this.hasRefreshBeenRaised)
            {
                this.OnRefresh(refreshArgs);
                // Set only after the handlers return, so if a handler throws, a later path can
                // raise Refresh again.
                this.hasRefreshBeenRaised = true;
            }
        }

        private RefreshEventArgs GetRefreshEventArgs()
        {
            return new RefreshEventArgs(this.DefaultRefreshItems);
        }

        /// <summary>
        /// Keeps the first item for each ItemID in original order; IDs A, B, A yield A, B.
        /// </summary>
        static RefreshItemCollection GetUniqueRefreshItems(RefreshItemCollection list)
        {
            RefreshItemCollection uniqueRefreshItems = new RefreshItemCollection();

            // O(n^2) for uniqueness, but OK because this happens once per event
            foreach (RefreshItem item in list)
            {
                if (!Contains(uniqueRefreshItems, item.ItemID))
                {
                    uniqueRefreshItems.Add(item);
                }
            }

            return uniqueRefreshItems;
        }

        static bool Contains(RefreshItemCollection collection, string itemID)
        {
            bool isFound = false;

            foreach (RefreshItem item in collection)
            {
                // Ordinal, case-sensitive comparison, so "a" and "A" count as different items.
                if (item.ItemID == itemID)
                {
                    isFound = true;
                    break;
                }
            }

            return isFound;
        }
        #endregion

        #endregion
        #region Static Methods

        #endregion
    }
}
