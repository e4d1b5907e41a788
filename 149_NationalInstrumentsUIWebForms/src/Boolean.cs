using System;
using System.ComponentModel;
using NationalInstruments.Restricted;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;
using System.IO;
using System.Xml;
using System.Web;
using System.Collections.Specialized;
using NationalInstruments.UI.WebForms.Internal;

namespace NationalInstruments.UI.WebForms
{
    /// <summary>
    /// Provides a base class for Boolean controls, including cutomizations specific to Web Forms.
    /// </summary>
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.BooleanDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [DefaultProperty("Value")]
    [DefaultEvent("StateChanged")]
    public abstract class Boolean : ControlBase, IBoolean
    {
        #region Static Fields

        #endregion

        #region Private Fields
        /// <summary>
        /// CausesValidation and ValidationGroup are held in fields, not view state, so a value set
        /// in code applies only to the current request.
        /// </summary>
        bool causesValidation;
        string validationGroup;
        BooleanWebInteractionMode interactionMode;
        BooleanWebInteractionMouseCursors interactionMouseCursors;
        bool didImageInputClick;
        #endregion

        #region Private Constants
        private const bool defaultCausesValidation = false;
        private const string defaultValidationGroup = "";
        #endregion



        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Boolean"/> class.
        /// </summary>
        protected Boolean()
            : base()
        {
            this.causesValidation = defaultCausesValidation;
            this.validationGroup = defaultValidationGroup;
            // DefaultInteractionMode is virtual and called from this constructor. An override
            // therefore runs before the derived constructor body and must not rely on derived
            // fields.
            this.interactionMode = this.DefaultInteractionMode;
            this.interactionMouseCursors = new BooleanWebInteractionMouseCursors();
            this.didImageInputClick = false;
            // Dispose removes this handler using a new delegate. The removal works because
            // delegates for the same target and method compare equal.
            this.PropertyChangedEvents.AddHandler(BooleanManager.PropertyValue, new PropertyChangedNotificationHandler(this.OnValueChangedInternal));
        }

        #endregion

        #region Styles

        #endregion


        #region Properties

        #region Behavior Properties
        /// <summary>
        /// A value indicating whether validation is performed when the Boolean control is clicked.
        /// </summary>
        [Category("Behavior"), Themeable(false), Description("A value indicating whether validation is performed when the Boolean control is clicked.")]
        public bool CausesValidation
        {
            get
            {
                ThrowExceptionIfDisposed();
                return this.causesValidation;
            }

            set
            {
                ThrowExceptionIfDisposed();
                this.causesValidation = value;
            }
        }

        bool ShouldSerializeCausesValidation()
        {
            return this.CausesValidation != defaultCausesValidation;
        }

        void ResetCausesValidation()
        {
            this.CausesValidation = defaultCausesValidation;
        }
        /// <summary>
        /// The group of controls for which the Boolean control causes validation when it posts back to the server.
        /// </summary>
        [Category("Behavior"), Themeable(false), Description("The group of controls for which the Boolean control causes validation when it posts back to the server.")]
        public string ValidationGroup
        {
            get
            {
                ThrowExceptionIfDisposed();
                return this.validationGroup;
            }

            set
            {
                ThrowExceptionIfDisposed();

                // Null is rejected, so ValidationGroup is never null when it is passed to
                // Page.Validate.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                this.validationGroup = value;
            }
        }
        bool ShouldSerializeValidationGroup()
        {
            return this.ValidationGroup != defaultValidationGroup;
        }

        void ResetValidationGroup()
        {
            this.ValidationGroup = defaultValidationGroup;
        }
        #endregion
        #region Appearance Properties
        /// <summary>
        /// Gets or sets the state of the Boolean control. 
        /// </summary>
        [Category("Appearance"), Bindable(true, BindingDirection.TwoWay), Editor("NationalInstruments.UI.Internal.Design.BooleanValueEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor)), Description("The state of the Boolean control."), Themeable(false)]
        public bool Value
        {
            get
            {
                ThrowExceptionIfDisposed();
                return BooleanManager.Value;
            }
            set
            {
                ThrowExceptionIfDisposed();
                BooleanManager.Value = value;
            }
        }

        bool ShouldSerializeValue()
        {
            return this.BooleanManager.ShouldSerializeValue(BooleanManager.PropertyValue);
        }

        void ResetValue()
        {
            this.BooleanManager.ResetValue(BooleanManager.PropertyValue);
        }
        /// <summary>
        /// Gets or sets the off color of the Boolean control.
        /// </summary>
        [Category("Appearance"), Description("The off color of the Boolean control."), RefreshProperties(RefreshProperties.Repaint)]
        public Color OffColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return this.BooleanManager.OffColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                BooleanManager.OffColor = value;
            }
        }
        internal virtual bool ShouldSerializeOffColor()
        {
            return this.BooleanManager.ShouldSerializeValue(BooleanManager.PropertyOffColor);
        }

        internal virtual void ResetOffColor()
        {
            this.BooleanManager.ResetValue(BooleanManager.PropertyOffColor);
        }
        /// <summary>
        /// Gets or sets the on color of the Boolean control.
        /// </summary>
        [Category("Appearance"), Description("The on color of the Boolean control."), RefreshProperties(RefreshProperties.Repaint)]
        public Color OnColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return this.BooleanManager.OnColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                BooleanManager.OnColor = value;
            }
        }
        internal virtual bool ShouldSerializeOnColor()
        {
            return this.BooleanManager.ShouldSerializeValue(BooleanManager.PropertyOnColor);
        }

        internal virtual void ResetOnColor()
        {
            this.BooleanManager.ResetValue(BooleanManager.PropertyOnColor);
        }
        #endregion

        #region Behavior Properties
        /// <summary>
        /// Gets or sets the mouse handling mechanism for the control. 
        /// </summary>
        [Category("Behavior"), Description("The mouse handling mechanism for the control.")]
        [Themeable(false)]
        public BooleanWebInteractionMode InteractionMode
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.interactionMode;
            }

            set
            {
                this.ThrowExceptionIfDisposed();

                // Also rejects integer values cast to the enum that name no member.
                if (!Enum.IsDefined(typeof(BooleanWebInteractionMode), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(BooleanWebInteractionMode));
                }

                this.interactionMode = value;
            }
        }

        bool ShouldSerializeInteractionMode()
        {
            // Compares with the virtual default, so a derived class with a different default
            // serializes correctly.
            return this.InteractionMode != this.DefaultInteractionMode;
        }

        void ResetInteractionMode()
        {
            this.InteractionMode = this.DefaultInteractionMode;
        }

        internal virtual BooleanWebInteractionMode DefaultInteractionMode
        {
            get
            {
                return BooleanWebInteractionMode.Display;
            }
        }
        /// <summary>
        /// Gets or sets the mouse cursors used for different interactions with the Boolean controls. 
        /// </summary>
        [Category("Appearance"), Description("The mouse cursors used for different interactions with the Boolean controls."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BooleanWebInteractionMouseCursors InteractionMouseCursors
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.interactionMouseCursors;
            }
        }
        #endregion

        #endregion


        #region Events

        /// <summary>
        /// Occurs before the value of the Boolean control changes, allowing for the change event to be 
        /// cancelled.
        /// </summary> 
        [Category("Action"), Description("Occurs before the value of the Boolean control changes, allowing for the change event to be cancelled.")]
        public event ActionCancelEventHandler StateChanging
        {
            add
            {
                this.AddEventHandler(BooleanManager.EventStateChanging, value);
            }

            remove
            {
                this.RemoveEventHandler(BooleanManager.EventStateChanging, value);
            }
        }

        /// <summary>
        /// Occurs after the value of the Boolean control has changed. 
        /// </summary>
        [Category("Action"), Description("Occurs after the value of the Boolean control has changed.")]
        public event ActionEventHandler StateChanged
        {
            add
            {
                this.AddEventHandler(BooleanManager.EventStateChanged, value);
            }

            remove
            {
                this.RemoveEventHandler(BooleanManager.EventStateChanged, value);
            }
        }

        event EventHandler IBoolean.ValueChanged
        {
            add
            {
                // Stored under the PropertyValue key, the same key OnValueChangedInternal passes
                // to InvokeEventHandler.
                this.AddEventHandler(BooleanManager.PropertyValue, value);
            }

            remove
            {
                this.RemoveEventHandler(BooleanManager.PropertyValue, value);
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
            this.ThrowExceptionIfDisposed();
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: Value={1}", this.GetType().Name, this.Value);
        }


        #endregion

        #region Protected Methods
        internal override ControlBaseManager CreateManager()
        {
            ThrowExceptionIfDisposed();
            return new BooleanManager(this.Broker);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Boolean control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">A Boolean value indicating whether the method has 
        /// been called directly or indirectly by a user's code. Managed and unmanaged 
        /// resources of the control will be disposed if true.</param>
        protected override void Dispose(bool disposing)
        {
            // The handler is removed only on the first disposing call.
            if (disposing && !this.IsDisposed)
            {
                this.PropertyChangedEvents.RemoveHandler(BooleanManager.PropertyValue, new PropertyChangedNotificationHandler(this.OnValueChangedInternal));
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Raises the StateChanging callback.
        /// </summary>
        /// <param name="e">An ActionCancelEventArgs that contains the event data.</param>
        protected virtual void OnStateChanging(ActionCancelEventArgs e)
        {
            ThrowExceptionIfDisposed();
            ActionCancelEventHandler handler = this.Events[BooleanManager.EventStateChanging] as ActionCancelEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises the StateChanged callback.
        /// </summary>
        /// <param name="e">An ActionEventArgs that contains the event data.</param>
        protected virtual void OnStateChanged(ActionEventArgs e)
        {
            ThrowExceptionIfDisposed();
            ActionEventHandler handler = this.Events[BooleanManager.EventStateChanged] as ActionEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }


        /// <summary>
        /// Raises the PostBackEvent callback.
        /// </summary>
        /// <param name="eventArgument">The event argument encapsulating the postback event sent to the controll.</param>
        protected override void RaisePostBackEvent(string eventArgument)
        {
            // ASP.NET loads post data before it raises postback events, so LoadPostData has
            // already set this flag when an image click toggled the value.
            if(this.ImageInputClick && this.didImageInputClick)
            {
                // Validation runs before StateChanged, so handlers can read Page.IsValid for
                // this group.
                if (this.CausesValidation && this.Page != null)
                {
                    this.Page.Validate(this.ValidationGroup);
                }
                this.OnStateChanged(new ActionEventArgs(Action.OperationComplete));
                return;
            }

            base.RaisePostBackEvent(eventArgument);
        }

        /// <summary>
        /// Loads post data from Request.Form for the Web server control.
        /// </summary>
        /// <param name="postDataKey">The key identifier for the control.</param>
        /// <param name="postCollection">The key/value pair collection submitted with an HTTP POST request.</param>
        /// <returns>Returns true if the server control's state changes as a result of the post back; otherwise, false.</returns>
        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            bool result = base.LoadPostData(postDataKey, postCollection);
            if (postCollection != null)
            {
                // The hidden field registered in OnPreRender carries the browser-side state. Its
                // name must match here, in OnPreRender and in RaiseRefreshCallbackEvent.
                string serializedValue = postCollection[WebControlHelper.GetHiddenFieldId(this)];

                if (serializedValue != null)
                {
                    bool deserializedValue = WebControlHelper.ConvertFromInvariantString<bool>(serializedValue);
                    // Assigned only when it differs, so a post with an unchanged state leaves
                    // Value untouched.
                    if (deserializedValue != this.Value)
                    {
                        this.Value = deserializedValue;
                    }
                }
            }

            // Runs after the hidden field value is applied, so the toggle is relative to the state
            // the browser sent. A hidden field of false plus a click gives Value true.
            if (this.ImageInputClick)
            {
                ActionCancelEventArgs actionArgs = new ActionCancelEventArgs(Action.OperationComplete, false);
                this.OnStateChanging(actionArgs);

                // A cancelled StateChanging leaves Value unchanged and didImageInputClick false,
                // so RaisePostBackEvent falls through to the base.
                if (!actionArgs.Cancel)
                {
                    this.Value = !this.Value;
                    this.didImageInputClick = true;
                    // Returning true reports that the post changed the control's state.
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Raises the callback event.
        /// </summary>
        /// <returns>Returns a RefreshCallbackResult object holding information about the image update.</returns>
        protected override RefreshCallbackResult RaiseRefreshCallbackEvent()
        {
            RefreshCallbackResult result = base.RaiseRefreshCallbackEvent();
            if (result != null && result.Type != RefreshCallbackResultTypes.None)
            {
                string valueKey = WebControlHelper.GetHiddenFieldId(this);
                string serializedValue = this.SerializeValue();

                // Replaces the image result with one that also carries the hidden field name and
                // value, so the browser can keep the field in step with the new image. A null
                // result, or one of type None, is returned unchanged.
                result = RefreshCallbackResult.CreateImageResult(result.ClientID, result.ImageUrl, valueKey, serializedValue);
            }

            return result;
        }

        /// <summary>
        /// Raises the PreRender callback.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (this.Page != null && this.Page.ClientScript != null)
            {
                // Registered on every render, enabled or not, so LoadPostData can read the state
                // back on the next postback.
                ScriptManager.RegisterHiddenField(this, WebControlHelper.GetHiddenFieldId(this), this.SerializeValue());

                if (this.CanUseClientBehavior)
                {
                    // Keyed by client ID, so each control registers a single startup script.
                    ScriptManager.RegisterStartupScript(this, typeof(Boolean), WebControlHelper.GetBehaviorId(this), BehaviorScripts.BooleanScripts.BuildBooleanScript(this), true);
                }
            }
        }

        internal override bool UsesBehaviorSupport
        {
            get
            {
                bool result = base.UsesBehaviorSupport;
                if (!result)
                {
                    result = this.CanUseClientBehavior;
                }
                // A disabled control reports false whatever the base reports.
                return this.Enabled && result;
            }
        }

        internal virtual bool CanUseClientBehavior
        {
            get
            {
                return this.Enabled && this.SupportsRichClientInteraction;
            }
        }

        internal override bool UsesClientSupport
        {
            get
            {
                bool result = base.UsesClientSupport;
                if (!result)
                {
                    // Client support is added only when the page can use browser callbacks.
                    result = this.CanUseClientBehavior && BrowserHelper.SupportsAjaxCallbacks(this.Page);
                }
                return this.Enabled && result;
            }
        }

        /// <summary>
        /// Sends server control content to a provided <see cref="T:System.Web.UI.HtmlTextWriter"/> object, which writes the content to be rendered on the client.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Web.UI.HtmlTextWriter"/> object that receives the server control content.</param>
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);

            if (this.CanUseClientBehavior)
            {
                // The cursor data is written as an xml element after the base output, with an id
                // from GetRepresentativeCursorClientID.
                writer.AddAttribute(HtmlTextWriterAttribute.Id, WebControlHelper.GetXmlFieldId(this));
                writer.RenderBeginTag(HtmlTextWriterTag.Xml);
                this.RenderCursorXml(writer);
                writer.RenderEndTag();
            }
        }

        /// <summary>
        /// Renders the representative Xml for <see cref="InteractionMouseCursors"/>.
        /// </summary>
        /// <param name="writer">An html Writer to send the rendered Xml to.</param>
        void RenderCursorXml(System.IO.TextWriter writer)
        {
            this.RenderCursorXml(writer, string.Empty);
        }

        /// <summary>
        /// Renders the representative Xml for <see cref="InteractionMouseCursors"/>.
        /// </summary>
        /// <param name="writer">An html Writer to send the rendered Xml to.</param>
        /// <param name="clientPath">The client path pointing to where the xml data should reside.</param>
        void RenderCursorXml(System.IO.TextWriter writer, string clientPath)
        {
            // In design mode, or without a page, the element is left empty.
            if (!this.DesignMode && this.Page != null)
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                // No XML declaration is written because the fragment sits inside HTML.
                settings.OmitXmlDeclaration = true;

                using (XmlWriter xWriter = XmlWriter.Create(writer, settings))
                {
                    xWriter.WriteStartElement("Boolean");
                    xWriter.WriteAttributeString("Cursor", this.InteractionMouseCursors.GetInteractionCursor(this.InteractionMode));
                    xWriter.WriteEndElement();

                    xWriter.Close();
                }
            }
        }

        internal override bool RenderAsImageInput
        {
            get
            {
                // Disabled controls and Display mode never render as an image input, so an image
                // click cannot post back.
                return this.Enabled && this.InteractionMode != BooleanWebInteractionMode.Display;
            }
        }
        #endregion

        #region Private Methods
        private string SerializeValue()
        {
            return WebControlHelper.ConvertToInvariantString(this.Value);
        }

        private void OnValueChangedInternal(EventArgs e)
        {
            this.ThrowExceptionIfDisposed();
            this.InvokeEventHandler(BooleanManager.PropertyValue, e);
        }

        private NationalInstruments.Restricted.BooleanManager BooleanManager
        {
            get
            {
                // Null when Manager is not a BooleanManager. CreateManager always supplies a
                // BooleanManager.
                BooleanManager result = this.Manager as BooleanManager;
                return result;
            }
        }
        #endregion
        #endregion
        #region Static Methods

        #endregion
    }
}
