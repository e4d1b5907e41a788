namespace NationalInstruments.UI.WebForms
{
    using NationalInstruments;
    using NationalInstruments.Restricted;
    using NationalInstruments.UI;
    using NationalInstruments.UI.WebForms.Internal;
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// The web server control that is represents a base class from which web server 
    /// controls with a <see cref="NationalInstruments.UI.Image"/> can derive.
    /// </summary>
    [ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4"), 
    Designer("NationalInstruments.UI.Internal.Design.WebForms.DynamicWebImageDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [ControlBuilder(typeof(DynamicWebImageBuilder))]    
    public abstract class DynamicWebImage : WebControl, IServiceProvider, 
       IRefreshCallbackEventHandler, IPostBackEventHandler, IPostBackDataHandler, ICallbackEventHandler
    {
        private static readonly TimeSpan DefaultCacheExpiration = TimeSpan.FromMinutes(20.0);
        private static readonly ImageType DefaultImageType = NationalInstruments.UI.ImageType.Png;
        private static readonly ImageStateManagement DefaultImageStateManagement = NationalInstruments.UI.ImageStateManagement.SessionState;                
        private bool isDisposed;
        private string alternateText;
        private string descriptionUrl;
        private ImageAlign imageAlign;
        private CacheExpirationMode cacheExpirationMode;
        private TimeSpan cacheExpiration;
        private ImageType imageType;
        private ImageStateManagement imageStateManagement;
        private TempImageFile currentTemporaryFile;
        private bool selectable;
        private bool imageToolBarEnabled;
        private string stateId;
        private string callbackEventArgument;
        private bool imageInputClick;
        private int imageInputClickX;
        private int imageInputClickY;
        private ViewStateData viewState;
        private static readonly object EventDrawImage = new object();

        #region Construction and Destruction
        
        /// <summary>
        /// Initializes a new instance of the DynamicWebImage class.
        /// </summary>
        protected DynamicWebImage()
        {           
            this.isDisposed = false;
            this.alternateText = "";
            this.descriptionUrl = "";
            this.imageAlign = ImageAlign.NotSet;
            this.cacheExpirationMode = CacheExpirationMode.Absolute;
            this.cacheExpiration = DefaultCacheExpiration;
            this.imageType = DefaultImageType;
            this.imageStateManagement = DefaultImageStateManagement;
            this.selectable = false;
            this.imageToolBarEnabled = false;
            this.stateId = null;
            this.callbackEventArgument = null;
            this.imageInputClick = false;
            this.imageInputClickX = 0;
            this.imageInputClickY = 0;
            this.viewState = null;

            // These assignments go through the sealed Width and Height setters, so the defaults
            // are validated as positive pixel sizes. DefaultWidth and DefaultHeight are virtual
            // and are read here, before a derived constructor body has run. An override must not
            // depend on fields that its own constructor sets.
            this.Width = DefaultWidth;
            this.Height = DefaultHeight;
        }

        /// <summary>
        /// Releases all resources used by the <see cref="DynamicWebImage">DynamicWebImage</see>.
        /// </summary>
        public sealed override void Dispose()
        {
            try
            {
                // Check to see if Dispose has already been called.
                if (!this.IsDisposed)
                {               
                    // Call the protected overridable Dispose.
                    this.Dispose(true);
                    // Dispose(true) has already released everything, so the finalizer is skipped.
                    // The base Dispose still runs in the finally block, even if the first Dispose
                    // call is repeated or Dispose(true) throws.
                    GC.SuppressFinalize(this);
                }
            }
            finally
            {
                base.Dispose();
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="DynamicWebImage">DynamicWebImage</see> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources;
        /// <b>false</b> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {            
            if (disposing && !this.IsDisposed)
            {
                this.isDisposed = true;

                // Delete the temporary image file created at design time, if any.
                if (this.currentTemporaryFile != null)
                {
                    this.currentTemporaryFile.Dispose();
                    this.currentTemporaryFile = null;
                }
                
                // Unregister the PreLoad event handler.
                if (this.Page != null)
                {
                    // This detaches the handler that OnInit attached. Without it, the page keeps a
                    // reference to a disposed control.
                    this.Page.PreLoad -= new EventHandler(this.OnPreLoad);
                }
            }
        }

        /// <summary>
        /// Releases the unmanaged resources before an instance of the
        /// DynamicWebImage class is reclaimed by garbage collection. 
        /// </summary>
        /// <remarks>As a best practice for clean-up,
        /// call the Dispose method.</remarks>
        ~DynamicWebImage()
        {
            // Called with false, the Dispose method shown does nothing, so the finalizer performs
            // no work here.
            Dispose(false);
        }

        #endregion

        #region IServiceProvider Members  

        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        /// <param name="serviceType">An object that specifies the type of service object to get.</param>
        /// <returns>A service object of type <i>serviceType</i>; otherwise, a null reference.</returns>
        object IServiceProvider.GetService(Type serviceType)
        {
            return this.GetService(serviceType);
        }

        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        /// <param name="serviceType">An object that specifies the type of service object to get.</param>
        /// <returns>A service object of type <i>serviceType</i>; otherwise, a null reference.</returns>
        protected virtual object GetService(Type serviceType)
        {
            object service = null;
            if (serviceType != null)
            {
                Type stateManagementContextType = typeof(StateManagementContext);
                if (stateManagementContextType.IsAssignableFrom(serviceType))
                {
                    // A new StateManagementContext is created on every request for this service
                    // type. It carries this control's id, state id and cache settings.
                    service = StateManagementContext.CreateContext(
                        this.Context,
                        this.ID,
                        this.StateId,
                        this.CacheExpirationMode,
                        this.CacheExpiration);
                }
                else if (serviceType.IsInstanceOfType(this))
                {
                    service = this;
                }
                else if (this.Site != null)
                {
                    service = this.Site.GetService(serviceType);
                }
                
                if (service == null && this.Page != null && this.Page.Site != null)
                {
                    service = this.Page.Site.GetService(serviceType);
                }
            }
                        
            return service;
        }

        #endregion

        #region IPostBackEventHandler Members      
        /// <summary>
        /// Enables a control to handle an event that is raised when the control is posted back to the server. 
        /// </summary>
        /// <param name="eventArgument">A <see cref="T:System.String"></see> that represents an optional event argument to be passed to the event handler.</param>
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            this.RaisePostBackEvent(eventArgument);
        }

        /// <summary>
        /// Raises the <see cref="RaisePostBackEvent"/> event.
        /// </summary>
        /// <param name="eventArgument">A <see cref="T:System.String"></see> that represents an optional event argument to be passed to the event handler.</param>
        protected virtual void RaisePostBackEvent(string eventArgument)
        {
        }

        #endregion 

        #region IPostBackDataHandler Members

        /// <summary>
        /// Processes postback data for an ASP.NET server control. 
        /// </summary>
        /// <param name="postDataKey">The key identifier for the control.</param>
        /// <param name="postCollection">The collection of all incoming name values.</param>
        /// <returns>true if the server control's state changes as a result of the postback; otherwise, false.</returns>
        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            return this.LoadPostData(postDataKey, postCollection);
        }

        /// <summary>
        /// Processes postback data for an ASP.NET server control. 
        /// </summary>
        /// <param name="postDataKey">The key identifier for the control.</param>
        /// <param name="postCollection">The collection of all incoming name values.</param>
        /// <returns>true if the server control's state changes as a result of the postback; otherwise, false.</returns>
        protected virtual bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (postCollection != null && this.UniqueID != null)
            {
                // The browser sends an image-input click as two fields named after the input, for
                // example "ctl00$Graph1.x" = "37" and "ctl00$Graph1.y" = "112". Both must be
                // present, non-empty and parse as integers, or no click is recorded.
                string xNameValue = postCollection[this.GetImageName(XArgumentNameSuffix)];
                string yNameValue = postCollection[this.GetImageName(YArgumentNameSuffix)];
                if (!string.IsNullOrEmpty(xNameValue) && !string.IsNullOrEmpty(yNameValue))
                {
                    int xValue = 0;
                    int yValue = 0;
                    if (int.TryParse(xNameValue, out xValue) && int.TryParse(yNameValue, out yValue))
                    {
                        this.imageInputClick = true;
                        this.imageInputClickX = xValue;
                        this.imageInputClickY = yValue;

                        if (this.Page != null)
                        {
                            // The page will then call RaisePostBackEvent for this control during
                            // the event phase. The click data is stored first so it is available
                            // by then.
                            this.Page.RegisterRequiresRaiseEvent(this);
                        }
                    }
                }
            }

            // This always returns false, so the page never calls RaisePostDataChangedEvent from
            // this path. A click is reported only through RaisePostBackEvent.
            return false;
        }

        /// <summary>
        /// Signals the server control to notify the ASP.NET application that the state of the control has changed.
        /// </summary>
        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            this.RaisePostDataChangedEvent();
        }

        /// <summary>
        /// Signals the server control to notify the ASP.NET application that the state of the control has changed.
        /// </summary>
        protected virtual void RaisePostDataChangedEvent()
        {
        }

        #endregion

        #region ICallbackEventHandler Members

        /// <summary>
        /// Processes a callback event that targets a control.
        /// </summary>
        /// <param name="eventArgument">A <see cref="System.String"></see> that represents an optional event argument to be passed to the event handler.</param>
        void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
        {
            this.RaiseCallbackEvent(eventArgument);
        }

        /// <summary>
        /// Processes a callback event that targets a control.
        /// </summary>
        /// <param name="eventArgument">A <see cref="System.String"></see> that represents an optional event argument to be passed to the event handler.</param>
        protected virtual void RaiseCallbackEvent(string eventArgument)
        {
            // The argument is kept for the rest of the request so that derived controls can read
            // it through CallbackEventArgument.
            this.callbackEventArgument = eventArgument;
        }

        /// <summary>
        /// Returns the results of a callback event that targets a control.
        /// </summary>
        /// <returns>The result of the callback.</returns>
        string ICallbackEventHandler.GetCallbackResult()
        {
            return this.GetCallbackResult();
        }

        /// <summary>
        /// Returns the results of a callback event that targets a control.
        /// </summary>
        /// <returns>The result of the callback.</returns>
        protected virtual string GetCallbackResult()
        {
            // The base control returns no callback payload.
            return string.Empty;
        }

        #endregion

        #region IRefreshCallbackEventHandler Members

        /// <summary>
        /// Handles raising a refresh callback event.
        /// </summary>
        /// <returns></returns>
        RefreshCallbackResult IRefreshCallbackEventHandler.RaiseRefreshCallbackEvent()
        {
            return this.RaiseRefreshCallbackEvent();
        }

        /// <summary>
        /// Handles raising a refresh callback event.
        /// </summary>
        /// <returns></returns>
        protected virtual RefreshCallbackResult RaiseRefreshCallbackEvent()
        {            
            string imageUrl = this.GetImageUrl(true);
            // Refresh callbacks always request a single-use image, since each refresh renders a
            // new picture.
            return RefreshCallbackResult.CreateImageResult(ClientID, imageUrl);
        }

        #endregion

        #region State Management Methods

        /// <summary>
        /// Saves any control state changes that have occurred since the time the Web server control was last posted back the server.
        /// </summary>
        /// <returns>
        /// An <see cref="Object"/> that contains the control state changes of the server control.
        /// </returns>
        protected override object SaveControlState()
        {
            Hashtable state = new Hashtable();
            this.SaveControlStateCore(state);
            return state;
        }

        /// <summary>
        /// Saves the control state data.
        /// </summary>        
        /// <param name="controlState">The control state data.</param>
        internal virtual void SaveControlStateCore(Hashtable controlState)
        {
            if (controlState != null)
            {
                // Reading StateId creates the id if none exists yet. The saved table therefore
                // always carries an id, and the next request reuses it as the key under which the
                // rendered image is stored.
                controlState.Add(StateIdKey, this.StateId);
            }
        }

        /// <summary>
        /// Loads the Web server control state information that was saved by the SaveControlState() method.
        /// </summary>
        /// <param name="savedState">An <see cref="Object"/> that represents the Web server control state to be restored.</param>
        protected override void LoadControlState(object savedState)
        {
            Hashtable state = savedState as Hashtable;
            this.LoadControlStateCore(state);
        }

        /// <summary>
        /// Loads the control state data.
        /// </summary>        
        /// <param name="controlState">The control state data.</param>
        internal virtual void LoadControlStateCore(Hashtable controlState)
        {
            if (controlState != null && controlState.ContainsKey(StateIdKey))
            {
                string stateId = controlState[StateIdKey] as String;
                if (stateId != null)
                {
                    this.stateId = stateId;
                }

                // The entry is removed once it has been read, so the table passed on to other
                // readers holds only the remaining entries. A stored value that is not a string
                // leaves the current id unchanged.
                controlState.Remove(StateIdKey);
            }
        }

        /// <summary>
        /// Marks the starting point to track changes to the view-state of the server control in order to store it into the <see cref="T:System.Web.UI.StateBag"></see> object of the <see cref="P:System.Web.UI.Control.ViewState"></see> property. 
        /// </summary>
        protected override void TrackViewState()
        {
            base.TrackViewState();

            // The snapshot is taken only once, at the start of tracking. SaveViewState compares
            // against it, so only values changed after tracking began are persisted.
            if (this.viewState == null)
            {
                this.viewState = ViewStateData.CaptureState(this);
            }
        }

        /// <summary>
        /// Saves any state that has been modified to the <see cref="T:System.Web.UI.StateBag"></see> object of the <see cref="P:System.Web.UI.Control.ViewState"></see> property. 
        /// </summary>
        /// <returns>
        /// An <see cref="Object"/> that contains the current view state of the control; otherwise,
        /// if there is no view state associated with the control, a null reference (
        /// Nothing in Visual Basic).
        /// </returns>
        protected override object SaveViewState()
        {
            ViewStateData data = ViewStateData.CaptureState(this);
            if (this.viewState != null)
            {
                // Values that still match the tracking snapshot are dropped, which keeps the saved
                // view state limited to changes.
                data.PruneAgainst(this.viewState);
            }

            this.SaveNonPropertyViewState(data);
            return data.ToPair();
        }

        /// <summary>
        /// Save non-property view state to the return value.
        /// </summary>
        /// <param name="data">The data to save.</param>
        internal virtual void SaveNonPropertyViewState(ViewStateData data)
        {            
        }

        /// <summary>
        /// Restores view-state information from a previous request that was saved with the <see cref="M:System.Web.UI.DynamicControl.SaveViewState"></see> method. 
        /// </summary>
        /// <param name="savedState">An <see cref="Object"/> that represents the control state to be restored.</param>
        protected override void LoadViewState(object savedState)
        {
            // Anything FromPair cannot read as a ViewStateData returns null and falls back to the
            // base StateBag handling.
            ViewStateData state = ViewStateData.FromPair(savedState);
            if (state != null)
            {
                // These steps run in a fixed order. Non-property data is applied first, then
                // simple properties, then collection properties. Virtual proxies are processed
                // next, and data that depends on them is applied last. Derived overrides rely on
                // this sequence.
                this.LoadNonPropertyViewState(state);
                state.ApplyState(this);
                this.LoadCollectionPropertiesViewState(state);                            
                this.ProcessVirtualProxies();
                this.LoadViewStatePostProcessedVirtualProxies(state);
            }
            else
            {
                base.LoadViewState(savedState);
            }
        }
        
        internal virtual void LoadNonPropertyViewState(ViewStateData data)
        {       
        }

        internal virtual void LoadCollectionPropertiesViewState(ViewStateData data)
        {            
        }

        internal virtual void LoadViewStatePostProcessedVirtualProxies(ViewStateData data)
        {        
        }
                
        #endregion

        #region Methods that overriden from the Base Class
        /// <summary>Raises the <see cref="M:System.Web.UI.Control.OnInit"></see> event. </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> object.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Proxies are processed at Init and again after view state loads, so they reflect both
            // the markup and the restored state.
            this.ProcessVirtualProxies();

            // Register a PreLoad event handler to raise the OnPreLoad event.
            if (this.Page != null)
            {
                // Control state registration is required for StateId to survive postbacks even
                // when view state is disabled.
                this.Page.RegisterRequiresControlState(this);             
                this.Page.PreLoad += new EventHandler(this.OnPreLoad);
            }
        }

        /// <summary>Raises the <see cref="E:System.Web.UI.Control.PreRender"></see> event. </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> object.</param>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            if (this.Page != null)
            {                
                // Image inputs post their click as "name.x" and "name.y" rather than under the
                // bare name, so the page would not call LoadPostData for this control without this
                // registration. Registering on every PreRender keeps the click coordinates
                // readable on every postback.
                this.Page.RegisterRequiresPostBack(this);
                
                if (this.UsesClientSupport)
                {
                    WebControlHelper.RegisterClientSupportScript(this);
                    if (this.UsesBehaviorSupport)
                    {
                        WebControlHelper.RegisterBehaviorScript(this, this.Context);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the server control content to a provided <see cref="T:System.Web.UI.HtmlTextWriter"></see> object, which writes the content to be rendered on the client. 
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Web.UI.HtmlTextWriter"></see> object that receives the server control content.</param>
        protected override void Render(HtmlTextWriter writer)
        {
            // Since DynamicWebImage can render as a form of input and that input is RecordsPostback and could potentially result in an infinite loop,
            // make sure that the user will be notified if the control is not within the ASP.NET server form
            // The most common case this could happen is with content pages that do not have anything in the <asp:content> tag
            // and the DynamicWebImage is placed in some other part of the document that is outside of the server form.
            if (this.Page != null && this.RenderAsImageInput)
            {
                this.Page.VerifyRenderingInServerForm(this);
            }

            base.Render(writer);
        }

        /// <summary>
        /// Creates an input type=image
        /// </summary>
        /// <param name="writer">The writer to write to.</param>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);

            if (writer != null)
            {
                ScriptManager scriptManager = ScriptManager.GetCurrent(this.Page);
                // During an ASP.NET AJAX asynchronous postback the image is saved as single-use.
                // Otherwise it is saved for repeated use.
                string imageUrl = this.GetImageUrl(scriptManager != null && scriptManager.IsInAsyncPostBack);
                writer.AddAttribute(HtmlTextWriterAttribute.Src, imageUrl);
                writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                if (this.AlternateText.Length > 0)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, this.AlternateText);                    
                }

                if (this.ImageAlign != ImageAlign.NotSet)
                {
                    // The attribute takes the enum member's name, for example ImageAlign.AbsMiddle
                    // is written as "AbsMiddle".
                    writer.AddAttribute(HtmlTextWriterAttribute.Align, Enum.GetName(typeof(ImageAlign), this.ImageAlign));
                }

                if (this.RenderAsImageInput)
                {
                    if (this.UniqueID != null)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
                    }

                    writer.AddAttribute(HtmlTextWriterAttribute.Type, "image");
                }
                else
                {
                    if (this.DescriptionUrl.Length > 0)
                    {                        
                        // The URL is resolved so that app-relative values such as "~/desc.htm"
                        // become client URLs. An empty string writes no attribute.
                        writer.AddAttribute(HtmlTextWriterAttribute.Longdesc, this.ResolveClientUrl(this.DescriptionUrl));                        
                    }

                    ClientCapabilityLevel capabilities = BrowserHelper.GetIEVersion(this.Context);
                    if (!this.Selectable)
                    {
                        // The thresholds are checked independently. A browser at IExplore55 or higher
                        // receives both onselectstart and unselectable.
                        if (capabilities >= ClientCapabilityLevel.IExplore4)
                        {
                            // When making an image unselectable on non-IE browsers, 
                            // they will also disable drag and drop of the image, 
                            // so the IE-only onselectstart attribute is used to 
                            // simulate the unselectable property on IE.
                            writer.AddAttribute("onselectstart", "return false;");
                        }
                        
                        if (capabilities >= ClientCapabilityLevel.IExplore55)
                        {                            
                            // unselectable="on" disallows selecting the image on IE and other browsers that support this attribute.
                            writer.AddAttribute("unselectable", "on");                            
                        }
                    }
                    
                    // The galleryimg attribute is written only for browsers at IExplore6 or higher,
                    // and only while the toolbar is disabled.
                    if (!this.ImageToolBarEnabled && capabilities >= ClientCapabilityLevel.IExplore6)
                    {                        
                        writer.AddAttribute("galleryimg", "no");
                    }
                }
            }
        }

        /// <summary>
        /// Renders the content of the control.
        /// </summary>
        /// <param name="writer">The writer to write to.</param>
        protected override void RenderContents(HtmlTextWriter writer)
        {
        }

        #endregion

        #region Methods to Support Callback
        /// <summary>
        /// Gets a value indicating if the control renders as an input of type image.
        /// </summary>        
        internal virtual bool RenderAsImageInput
        {
            get
            {
                // CallbackEnabled is a false constant, so this evaluates to false for every
                // instance and the control renders as an img tag. Derived classes can override
                // this property.
                return this.Enabled && CallbackEnabled;
            }
        }

        /// <summary>
        /// Gets a value indicating if the control uses behavior and client support scripts.
        /// </summary>
        internal virtual bool UsesClientSupport
        {
            get
            {
                return this.Enabled && this.UsesBehaviorSupport;
            }
        }

        /// <summary>
        /// Gets a value indicating if the control uses behavior support scripts.
        /// </summary>
        internal virtual bool UsesBehaviorSupport
        {
            get
            {
                return this.Enabled && CallbackEnabled;
            }
        }

        /// <summary>
        /// Gets a value indicating if the browser supports rich client interaction with the control.
        /// </summary>
        internal virtual bool SupportsRichClientInteraction
        {
            get
            {
                // Rich client interaction needs the control to be enabled and a browser at IExplore5
                // or higher.
                return this.Enabled && BrowserHelper.GetIEVersion(this.Context) >= ClientCapabilityLevel.IExplore5;
            }
        }

        /// <summary>
        /// Controls whether or not callback is enabled.
        /// </summary>        
        private const bool CallbackEnabled = false;
        #endregion  

        #region Events
        /// <summary>
        /// An event that is occurs when the image is rendered.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when the image is rendered.")]
        [Browsable(false)]
        public event DrawImageEventHandler DrawImage
        {
            add
            {
                this.AddEventHandler(DynamicWebImage.EventDrawImage, value);
            }
            remove
            {
                this.RemoveEventHandler(DynamicWebImage.EventDrawImage, value);
            }
        }
                
        /// <summary>
        /// Raises the DrawImage event.
        /// </summary>
        protected virtual void OnDrawImage(DrawImageEventArgs e)
        {
            // Drawing after disposal throws, in the same way as the property accessors.
            this.ThrowExceptionIfDisposed();

            // Handlers are kept in the control's Events list under a static key. That key is
            // shared by all instances, while the list itself belongs to each instance.
            DrawImageEventHandler handler = this.Events[DynamicWebImage.EventDrawImage] as DrawImageEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        #region Properties

        #region Inherited from WebControl

        /// <summary>
        /// Gets a value indicating the <see cref="HtmlTextWriterTag"/> value that corresponds to this Web server control.
        /// </summary>
        /// <returns>One of the <see cref="T:System.Web.UI.HtmlTextWriterTag"></see> enumeration values.</returns>
        protected override HtmlTextWriterTag TagKey
        {
            get
            {
                // The tag choice must agree with RenderAsImageInput, because the name and
                // type=image attributes are added only for the input form.
                return this.RenderAsImageInput ? HtmlTextWriterTag.Input : HtmlTextWriterTag.Img;
            }
        }

        /// <summary>
        /// Gets a reference to the fonts that are associated with a Web server control.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override FontInfo Font
        {
            get { return base.Font; }
        }
       
        /// <summary>
        /// Gets an empty ControlCollection object.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ControlCollection Controls
        {
            // A new empty collection is returned on every call, so this control never holds child
            // controls.
            get { return new EmptyControlCollection(this); }
        }
        #endregion
                
        /// <summary>
        /// Gets a value indicating whether the dynamic web image control has been disposed.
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

        /// <summary>
        /// Gets or sets a value that indicates if DynamicWebImage caches images with an 
        /// absolute or sliding expiration time interval when the <see cref="ImageStateManagement"/> 
        /// property is set to <see cref="NationalInstruments.UI.ImageStateManagement.ServerCache"/>.
        /// </summary>
        [Category("Behavior")]
        [Themeable(false)]
        [Description("A value that indicates if DynamicWebImage caches images with an absolute or sliding expiration time interval when the ImageStateManagement property is set to ServerCache.")]
        public CacheExpirationMode CacheExpirationMode
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.cacheExpirationMode;
            }
            set
            {
                this.ThrowExceptionIfDisposed();
                // Only defined CacheExpirationMode values are accepted. A cast integer outside the
                // enum throws.
                if (!Enum.IsDefined(typeof(CacheExpirationMode), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(CacheExpirationMode));
                }

                this.cacheExpirationMode = value;
            }
        }

        /// <summary>
        /// Determines whether the CacheExpirationMode should be serialized.
        /// </summary
        /// <returns>true if the CacheExpirationMode should be serialized; otherwise, false.</returns>
        private bool ShouldSerializeCacheExpirationMode()
        {
            // The designer finds these ShouldSerialize and Reset methods by name through
            // reflection. The default each one checks must match the value set in the constructor.
            return (this.CacheExpirationMode != CacheExpirationMode.Absolute);
        }

        /// <summary>
        /// Resets the CacheExpirationMode to its initial value.
        /// </summary>
        private void ResetCacheExpirationMode()
        {
            this.CacheExpirationMode = CacheExpirationMode.Absolute;
        }

        /// <summary>
        /// Gets or sets the alternate text that is displayed in the <see cref="NationalInstruments.UI.WebForms.DynamicWebImage"/> control when the image is unavailable.
        /// </summary>
        [Category("Appearance")]
        [Description("The alternate text that is displayed in the dynamic web image control when the image is unavailable.")]
        [Themeable(false)]
        public string AlternateText
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.alternateText;
            }
            set
            {
                this.ThrowExceptionIfDisposed();
                // Null is rejected. An empty string is the unset value, and no alt attribute is
                // rendered for it.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                this.alternateText = value;
            }
        }

        /// <summary>
        /// Determines whether the AlternateText should be serialized.
        /// </summary
        /// <returns>true if the AlternateText should be serialized; otherwise, false.</returns>
        private bool ShouldSerializeAlternateText()
        {
            return (this.AlternateText != string.Empty);
        }

        /// <summary>
        /// Resets the AlternateText to its initial value.
        /// </summary>
        private void ResetAlternateText()
        {
            this.AlternateText = string.Empty;
        }
    
        /// <summary>
        /// Gets or sets a value that indicates where the dynamically-created 
        /// image is saved.
        /// </summary>
        [Category("Behavior")]
        [Description("A value that specifies where the dynamically-created image is saved.")]
        [Themeable(false)]
        public ImageStateManagement ImageStateManagement
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.imageStateManagement;
            }
            set
            {
                this.ThrowExceptionIfDisposed();
                // Null is rejected here, so the stored value is always an instance that can save
                // images.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                this.imageStateManagement = value;
            }
        }

        /// <summary>
        /// Determines whether the ImageStateManagement should be serialized.
        /// </summary
        /// <returns>true if the ImageStateManagement should be serialized; otherwise, false.</returns>
        private bool ShouldSerializeImageStateManagement()
        {
            return this.ImageStateManagement != DefaultImageStateManagement;
        }

        /// <summary>
        /// Resets the ImageStateManagement to its initial value.
        /// </summary>
        private void ResetImageStateManagement()
        {
            this.ImageStateManagement = DefaultImageStateManagement;
        }

        /// <summary>
        /// The length of time that DynamicWebImage caches the images that it created when the
        /// <see cref="ImageStateManagement"/> property is set to <see cref="NationalInstruments.UI.ImageStateManagement.ServerCache"/>.
        /// </summary>
        [Category("Behavior")]
        [Description("The length of time that DynamicWebImage caches the images that it created when the ImageStateManagement property is set to ServerCache.")]
        [Themeable(false)]
        [TypeConverter(typeof(FormattedTimeSpanConverter))]
        [Editor("NationalInstruments.Internal.Design.TimeSpanEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
        public TimeSpan CacheExpiration
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.cacheExpiration;
            }
            set
            {
                this.ThrowExceptionIfDisposed();
                // No range is enforced here. The value is passed unchanged to the state management
                // context.
                this.cacheExpiration = value;
            }
        }

        /// <summary>
        /// Determines whether the CacheExpiration should be serialized.
        /// </summary
        /// <returns>true if the CacheExpiration should be serialized; otherwise, false.</returns>
        private bool ShouldSerializeCacheExpiration()
        {
            return !this.CacheExpiration.Equals(DefaultCacheExpiration);
        }

        /// <summary>
        /// Resets the CacheExpiration to its initial value.
        /// </summary>
        private void ResetCacheExpiration()
        {
            this.CacheExpiration = DefaultCacheExpiration;
        }

        /// <summary>
        /// Gets or sets the alignment of the image relative to adjacent content.
        /// </summary>        
        [Category("Layout")]
        [Description("The alignment of the image relative to adjacent content.")]
        public ImageAlign ImageAlign
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.imageAlign;
            }
            set
            {
                this.ThrowExceptionIfDisposed();
                // Only defined ImageAlign values are accepted. NotSet means no align attribute is
                // rendered.
                if (!Enum.IsDefined(typeof(ImageAlign), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ImageAlign));
                }

                this.imageAlign = value;
            }
        }

        /// <summary>
        /// Determines whether the ImageAlign should be serialized.
        /// </summary
        /// <returns>true if the ImageAlign should be serialized; otherwise, false.</returns>
        private bool ShouldSerializeImageAlign()
        {
            return (this.ImageAlign != ImageAlign.NotSet);
        }

        /// <summary>
        /// Resets the ImageAlign to its initial value.
        /// </summary>
        private void ResetImageAlign()
        {
            this.ImageAlign = ImageAlign.NotSet;
        }

        /// <summary>
        /// Gets the width value of the <see cref="NationalInstruments.UI.WebForms.DynamicWebImage"/>.
        /// </summary>  
        /// <exception cref="System.ArgumentOutOfRangeException">The specified value is less than or equal to zero.</exception>
        /// <exception cref="System.ArgumentException">The UnitType of value is not Pixel.</exception>            
        [DefaultValue(typeof(Unit), "200px")]
        [Category("Layout")]
        [Description("The width of the control.")]
        public sealed override Unit Width
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return base.Width;
            }
            set
            {
                this.ThrowExceptionIfDisposed();
                // Assigning the current value skips validation. Otherwise the unit must be Pixel
                // and greater than zero, for example "200px" or Unit.Pixel(200).
                if (!base.Width.Equals(value))
                {
                    if (value.Type != UnitType.Pixel)
                    {
                        throw ExceptionBuilder.UnitTypeMustBePixel("value");
                    }
                    if (value.Value <= 0.0)
                    {
                        throw ExceptionBuilderBase.ArgumentOutOfRange("value");
                    }

                    base.Width = value;
                }
            }
        }

        /// <summary>
        /// Gets a value that represents the default <see cref="NationalInstruments.UI.WebForms.DynamicWebImage"/> <see cref="Width"/>
        /// </summary>
        internal virtual Unit DefaultWidth { get { return Unit.Pixel(DefaultWidthInPixels); } }

        /// <summary>
        /// Determines whether the Width should be serialized.
        /// </summary
        /// <returns>true if the Width should be serialized; otherwise, false.</returns>
        private bool ShouldSerializeWidth()
        {
            return !this.Width.Equals(this.DefaultWidth);
        }

        /// <summary>
        /// Resets the Width to its initial value.
        /// </summary>
        private void ResetWidth()
        {
            this.Width = this.DefaultWidth;
        }

        /// <summary>
        /// Gets the height value of the <see cref="NationalInstruments.UI.WebForms.DynamicWebImage"/>.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">The specified value is less than or equal to zero.</exception>
        /// <exception cref="System.ArgumentException">The UnitType of value is not Pixel.</exception>            
        [Category("Layout")]
        [Description("The height of the control.")]
        [DefaultValue(typeof(Unit), "150px")]
        public sealed override Unit Height
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return base.Height;
            }
            set
            {
                this.ThrowExceptionIfDisposed();
                // Follows the same rules as Width. An unchanged value is accepted as is, and a new
                // value must be a positive pixel unit.
                if (!base.Height.Equals(value))
                {
                    if (value.Type != UnitType.Pixel)
                    {
                        throw ExceptionBuilder.UnitTypeMustBePixel("value");
                    }

                    if (value.Value <= 0.0)
                    {
                        throw ExceptionBuilderBase.ArgumentOutOfRange("value");
                    }

                    base.Height = value;
                }             
            }
        }

        /// <summary>
        /// Gets or sets the enabled state of the DynamicWebImage.
        /// </summary>  
        [Bindable(false)]
        public override bool Enabled { get { return base.Enabled; } set { base.Enabled = value; } }

        /// <summary>
        /// Gets or sets the visible state of the DynamicWebImage.
        /// </summary>  
        [Bindable(false)]
        public override bool Visible { get { return base.Visible; } set { base.Visible = value; } }

        /// <summary>
        /// Gets a value that represents the default <see cref="NationalInstruments.UI.WebForms.DynamicWebImage"/> <see cref="Height"/>
        /// </summary>
        internal virtual Unit DefaultHeight { get { return Unit.Pixel(DefaultHeightInPixels); } }

        /// <summary>
        /// Determines whether the Height should be serialized.
        /// </summary
        /// <returns>true if the Height should be serialized; otherwise, false.</returns>
        private bool ShouldSerializeHeight()
        {
            return !this.Height.Equals(this.DefaultHeight);
        }

        /// <summary>
        /// Resets the Height to its initial value.
        /// </summary>
        private void ResetHeight()
        {
            this.Height = this.DefaultHeight;
        }

        /// <summary>
        /// Gets or sets a value that determines whether the image that is sent to the client can be selected.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines whether the image that is sent to the client can be selected.")]
        public bool Selectable
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.selectable;
            }
            set
            {
                this.ThrowExceptionIfDisposed();
                this.selectable = value;
            }
        }

        /// <summary>
        /// Determines whether the Selectable should be serialized.
        /// </summary
        /// <returns>true if the Selectable should be serialized; otherwise, false.</returns>
        private bool ShouldSerializeSelectable()
        {
            return this.Selectable != false;
        }

        /// <summary>
        /// Resets the Selectable to its initial value.
        /// </summary>
        private void ResetSelectable()
        {
            this.Selectable = false;
        }

        
        /// <summary>
        /// Gets or sets a value that determines whether the My Pictures image toolbar is enabled 
        /// for the image.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines whether the My Pictures image toolbar is enabled for the image.")]
        public bool ImageToolBarEnabled 
        { 
            get 
            { 
                this.ThrowExceptionIfDisposed(); 
                return this.imageToolBarEnabled; 
            } 
            set 
            { 
                this.ThrowExceptionIfDisposed(); 
                this.imageToolBarEnabled = value; 
            }
        }

        /// <summary>
        /// Determines whether the ImageToolBarEnabled should be serialized.
        /// </summary
        /// <returns>true if the ImageToolBarEnabled should be serialized; otherwise, false.</returns>
        private bool ShouldSerializeImageToolBarEnabled()
        {
            return this.ImageToolBarEnabled != false;
        }

        /// <summary>
        /// Resets the ImageToolBarEnabled to its initial value.
        /// </summary>
        private void ResetImageToolBarEnabled()
        {
            this.ImageToolBarEnabled = false;
        }

        /// <summary>
        /// Gets or sets a value that determines whether the client renders the specified URI in the 
        /// longdesc attribute of the img HTML tag.
        /// </summary>
        [Category("Accessibility")]
        [Description("A uniform resource identifier (URI) to a resource that contains a long description of the image.")]
        [Themeable(false)]
        [Editor("NationalInstruments.UI.Internal.Design.WebForms.UrlPropertyEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
        [UrlProperty]
        public string DescriptionUrl
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.descriptionUrl;
            }
            set
            {
                this.ThrowExceptionIfDisposed();
                // Null is rejected. An empty string means no longdesc attribute is rendered.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                this.descriptionUrl = value;
            }
        }

        /// <summary>
        /// Determines whether the DescriptionUrl should be serialized.
        /// </summary
        /// <returns>true if the DescriptionUrl should be serialized; otherwise, false.</returns>
        private bool ShouldSerializeDescriptionUrl()
        {
            return (this.DescriptionUrl != string.Empty);
        }

        /// <summary>
        /// Resets the DescriptionUrl to its initial value.
        /// </summary>
        private void ResetDescriptionUrl()
        {
            this.DescriptionUrl = string.Empty;
        }

        /// <summary>
        /// Gets or sets the <see cref="NationalInstruments.UI.ImageType" /> that this <see cref="NationalInstruments.UI.WebForms.DynamicWebImage" /> 
        /// generates.
        /// </summary>
        [Category("Behavior")]
        [Description("The type of the image. Possible types include Windows bitmap, GIF, JPEG, and PNG.")]
        public ImageType ImageType
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.imageType;
            }
            set
            {
                this.ThrowExceptionIfDisposed();
                // Null is rejected, because the type supplies both the saved format and the file
                // extension.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                this.imageType = value;
            }
        }

        /// <summary>
        /// Determines whether the ImageType should be serialized.
        /// </summary
        /// <returns>true if the ImageType should be serialized; otherwise, false.</returns>
        private bool ShouldSerializeImageType()
        {
            return this.ImageType != DefaultImageType;
        }

        /// <summary>
        /// Resets the ImageType to its initial value.
        /// </summary>
        private void ResetImageType()
        {
            this.ImageType = DefaultImageType;
        }
        #endregion

        #region Internal Methods to Support Serialization

        /// <summary>
        /// Processes any VirtualProxies.
        /// </summary>
        internal virtual void ProcessVirtualProxies()
        {
        }

        #endregion

        #region Internal methods used by other custom image controls
        /// <summary>
        /// Returns a <see cref="Image"/> to create a cache file from.
        /// </summary>        
        /// <returns>A <see cref="Image"/> to create a cache file from.</returns>
        internal virtual System.Drawing.Image CreateCacheImage()
        {
            // The bitmap is sized from the truncated pixel width and height.
            return GraphicsInternal.CreateBitmap(this.PixelWidth, this.PixelHeight);
        }
        #endregion

        #region EventHandlers               
        /// <summary>Raises the <see cref="M:DrawImage.OnPreLoad"></see> event. </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> object.</param>
        internal virtual void OnPreLoad(EventArgs e)
        {
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Throws an <see cref="ObjectDisposedException"/> if the 
        /// <see cref="NationalInstruments.UI.WebForms.DynamicWebImage"/> control has been disposed.
        /// </summary>
        protected void ThrowExceptionIfDisposed()
        {
            // The disposed check is skipped at design time, so the designer can still read
            // properties of a disposed control.
            if (!this.DesignMode && this.IsDisposed)
            {
                throw ExceptionBuilderBase.ObjectDisposed(this);
            }
        }
        #endregion

        #region Support Methods, Properties and Helper Classes
        private void OnPreLoad(object sender, EventArgs e)
        {
            this.OnPreLoad(e);
        }

        #region Temporary File
        /// <summary>Represents a temporary file.</summary>
        private class TempImageFile : IDisposable
        {
            private string path;
            private string uri;
            
            /// <summary>
            /// Create an instance of the TempImageFile class.
            /// </summary>            
            /// <param name="path">The temporary file path.</param>
            /// <param name="uri">The temporary file uri.</param>
            private TempImageFile(string path, string uri)
            {
                this.path = path;
                this.uri = uri;
            }

            /// <summary>
            /// Creates a temporary file from the specified 
            /// <see cref="T:System.Drawing.Image"/> and <see cref="T:NationalInstruments.UI.ImageType"/>. 
            /// </summary>                        
            /// <param name="image">The image to create the file from.</param>
            /// <param name="imageType">The image type.</param>
            /// <returns>A <see cref="TempImageFile"/> instance.</returns>
            public static DynamicWebImage.TempImageFile Create(
                System.Drawing.Image image,
                ImageType imageType)
            {
                string guid = WebControlHelper.NewGuidString();
                // The file name is a unique id plus the image type's Name as extension, placed in
                // the system temp folder. The URI is the file: URI of that path.
                string path = System.IO.Path.GetTempPath() + guid + "." + imageType.Name;
                Uri fileUri = new Uri(path);
                string uri = fileUri.AbsoluteUri;

                try
                {
                    using (FileStream fileStream = new FileStream(path, FileMode.Create))
                    {
                        byte[] imageData = imageType.ToBytes(image);
                        fileStream.Write(imageData, 0, imageData.Length);
                    }
                }
                catch
                {
                    // If writing fails, the URL becomes empty but the path is kept. Dispose can
                    // then still delete a partially written file.
                    uri = string.Empty;
                }

                return new DynamicWebImage.TempImageFile(path, uri);
            }

            /// <summary>
            /// Gets the temporary file uri.
            /// </summary>
            public string GetUrl()
            {
                return this.uri;
            }

            /// <summary>
            /// Performs tasks associated with freeing, releasing, or resetting 
            /// unmanaged resources.
            /// </summary>
            public void Dispose()
            {
                this.PerformTask();
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Deletes the file.
            /// </summary>
            private void PerformTask()
            {
                // Deletion errors are swallowed so that Dispose and the finalizer never throw.
                try
                {
                    if (System.IO.File.Exists(this.path))
                    {
                        System.IO.File.Delete(this.path);
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Releases unmanaged resources and performs other 
            /// cleanup operations before the object is reclaimed by garbage collection.
            /// </summary>
            ~TempImageFile()
            {
                // The finalizer also deletes the file, so it is removed even if Dispose is never
                // called.
                this.PerformTask();
            }
        }
        #endregion

        internal void AddEventHandler(object key, Delegate value)
        {
            this.ThrowExceptionIfDisposed();
            this.Events.AddHandler(key, value);
        }

        internal void RemoveEventHandler(object key, Delegate value)
        {
            // Unlike AddEventHandler, removal does not check for disposal, so handlers can be
            // detached after Dispose.
            this.Events.RemoveHandler(key, value);
        }

        /// <summary>
        /// The fractional part is truncated, so a width of 200.7px draws a 200-pixel bitmap.
        /// </summary>
        internal int PixelWidth { get { return (int) this.Width.Value; } }

        internal int PixelHeight { get { return (int) this.Height.Value; } }

        internal string CallbackEventArgument { get { return this.callbackEventArgument; } }

        internal bool ImageInputClick {get { return this.imageInputClick; }}

        internal int ImageInputClickX { get { return this.imageInputClickX; } }

        internal int ImageInputClickY { get { return this.imageInputClickY; } }

        internal string GetImageUrl(bool singleUse)
        {
            string url = string.Empty;
            if (this.Context != null)
            {
                // The runtime path is used whenever there is an HTTP context. The designer path is
                // used only when there is no context and the control is in design mode. With
                // neither, the URL is an empty string.
                url = this.Render(singleUse);
            }
            else if (this.DesignMode)
            {
                url = this.DesignRender();
            }

            return url;
        }
        /// <summary>
        /// Draws the image to cache in the design mode.
        /// </summary>
        /// <returns></returns>
        private string DesignRender()
        {
            // The designer has no state management available, so the image is written to a
            // temporary file. The file: URL is returned for the design surface.
            using (System.Drawing.Image cacheImage = this.CreateCacheImage())
            {
                using (Graphics cacheImageGraphics = Graphics.FromImage(cacheImage))
                {
                    // Draw the image.
                    DrawImageEventArgs e = new DrawImageEventArgs(
                        cacheImageGraphics,
                        new Rectangle(0, 0, this.PixelWidth, this.PixelHeight));
                    this.OnDrawImage(e);

                    if (!this.Enabled)
                    {
                        // Draw the disabled image.
                        GraphicsInternal.DrawImageDisabled(cacheImageGraphics, cacheImage);
                    }

                    // Only one temporary file per control exists at a time. The previous file is
                    // deleted before a new one is created.
                    if (currentTemporaryFile != null)
                    {
                        currentTemporaryFile.Dispose();
                        currentTemporaryFile = null;
                    }

                    currentTemporaryFile = DynamicWebImage.TempImageFile.Create(
                        cacheImage,
                        this.ImageType);
                    return currentTemporaryFile.GetUrl();
                }
            }
        }

        /// <summary>
        /// Renders the image.
        /// </summary>
        /// <param name="singleUse">Indicates whether the contents in the image handler should be removed after it gets served.</param>
        /// <returns>The cache image url.</returns>
        private string Render(bool singleUse)
        {        
            using (System.Drawing.Image cacheImage = this.CreateCacheImage())
            {                
                using (Graphics cacheImageGraphics = Graphics.FromImage(cacheImage))
                {
                    // Draw the image.
                    DrawImageEventArgs e = new DrawImageEventArgs(
                        cacheImageGraphics,
                        new Rectangle(0, 0, this.PixelWidth, this.PixelHeight));
                    // Handlers draw first on a bitmap of exactly PixelWidth by PixelHeight. When
                    // the control is disabled, the disabled effect is applied over their drawing.
                    // The result is then stored through the configured ImageStateManagement, which
                    // returns the URL.
                    this.OnDrawImage(e);

                    if (!this.Enabled)
                    {
                        // Draw the disabled image.
                        GraphicsInternal.DrawImageDisabled(cacheImageGraphics, cacheImage);
                    }
                    
                    // Save the image in the proper state management.
                    ImageStateManagementArgs cacheArgs = new ImageStateManagementArgs(
                        this.Context,
                        this.StateId,
                        cacheImage,
                        this.ImageType,
                        singleUse);
                    // The image is keyed by StateId and is disposed when this method returns.
                    // ImageStateManagement.Save must therefore finish with the bitmap before
                    // returning.
                    return this.ImageStateManagement.Save(this, cacheArgs);
                }
            }
        }

        /// <summary>
        /// Gets the state id associated with this control.
        /// </summary>
        internal string StateId
        {
            get
            {
                // The id is created lazily and then kept in control state. It stays the same
                // across postbacks for as long as the page's control state round-trips.
                if (this.stateId == null)
                {
                    this.stateId = WebControlHelper.NewGuidString();
                }

                return stateId;
            }
        }

        /// <summary>
        /// Gets the name of the image.
        /// </summary>
        /// <param name="imageNameType"></param>
        /// <returns>The image name.</returns>
        private string GetImageName(string imageNameType)
        {
            // The name is built in the invariant culture, for example UniqueID "Graph1" with
            // suffix ".x" gives "Graph1.x".
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}{1}",
                this.UniqueID,
                imageNameType);
        }
        #endregion

        #region Constant Values

        #region DefaultValues
        private const bool DefaultSelectable = false;
        private const string DefaultAlternateText = "";
        private const string DefaultDescriptionUrl = "";
        private const ImageAlign DefaultImageAlign = ImageAlign.NotSet;
        private const CacheExpirationMode DefaultCacheExpirationMode = CacheExpirationMode.Absolute;
        private const bool DefaultImageToolBarEnabled = false;
        private const int DefaultWidthInPixels = 200;
        private const int DefaultHeightInPixels = 150;
        /// <summary>
        /// These strings must stay in step with the DefaultValue attributes on Width and Height and
        /// with the pixel constants above them.
        /// </summary>
        private const string DefaultWidthString = "200px";
        private const string DefaultHeightString = "150px";
        #endregion

        #region State Engine Key
        /// <summary>
        /// The same key is used both to save and to load, so renaming it drops the id carried in
        /// existing control state.
        /// </summary>
        private const string StateIdKey = "StateId";
        #endregion        

        #region Argument Name Suffixes
        /// <summary>
        /// These suffixes match the field names that browsers append to an image input's name when
        /// it is clicked.
        /// </summary>
        private const string XArgumentNameSuffix = ".x";
        private const string YArgumentNameSuffix = ".y";
        #endregion

        #endregion
    }
}
