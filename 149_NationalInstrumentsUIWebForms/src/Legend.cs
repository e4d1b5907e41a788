/*
 * Implements a server-side web legend control that shows the items of another object, such as a
 * graph's plots or cursors, by delegating all appearance, layout, scrolling and drawing state to a
 * manager object obtained from the base class. During the page lifecycle, placeholder item sources
 * are resolved to real sources on load, script and a hidden field are registered in pre-render,
 * and an XML island describing the callback or postback hooks is written after the base rendering.
 * Client clicks arrive either as an asynchronous callback argument or as hidden-field post data;
 * both paths parse the same XML and turn each Click element into a click on the manager. The last
 * horizontal and vertical scroll bar ranges are written to view state, held as strings on load,
 * and reapplied to the axis that matches the current layout mode.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms.Internal;

namespace NationalInstruments.UI.WebForms
{
	[ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
	[Description("A Web Forms legend control to display symbols and descriptions of another object, such as the plots or cursors of a graph.")]
	[Designer("NationalInstruments.UI.Internal.Design.WebForms.LegendDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
	[DefaultProperty("Items"), DefaultEvent("ItemsChanged"), LicenseProvider(typeof(NationalInstruments.UI.WebForms.Internal.WebFormsLicenseProvider))]
	public class Legend : ControlBase, NationalInstruments.UI.ILegend
	{
		/// <summary>
		/// Wrapper over the manager's item list, created once in the constructor and returned by
		/// Items; Dispose disposes every entry in it.
		/// </summary>
		private LegendItemCollection items;
		/// <summary>
		/// Key under which the Items collection is restored from view state.
		/// </summary>
		private const string PropertyItems = "Items";
		private const int DefaultWidth_PX = 92;
		private const int DefaultHeight_PX = 108;
		/// <summary>
		/// Keys for the four scroll bar ranges saved in view state; each range is kept as an
		/// invariant string until it can be applied.
		/// </summary>
		private const string NonPropertyLastHSScrollBarViewRange = "HorizontalScrollBarViewRange";
		private const string NonPropertyLastHSScrollBarDataRange = "HorizontalScrollBarDataRange";
		/// <summary>
		/// Filled only by LoadNonPropertyViewState and left null when the key pair is absent or the
		/// stored string is the serialized empty range.
		/// </summary>
		private string savedViewState_lastHSScrollBarViewRange;
		private string savedViewState_lastHSScrollBarDataRange;
		private const string NonPropertyLastVSScrollBarViewRange = "VerticalScrollBarViewRange";
		private const string NonPropertyLastVSScrollBarDataRange = "VerticalScrollBarDataRange";
		private string savedViewState_lastVSScrollBarViewRange;
		private string savedViewState_lastVSScrollBarDataRange;
		/// <summary>
		/// Used both as the XML element name a client sends for a click and as the postback
		/// argument when callbacks are unavailable.
		/// </summary>
		private const string Click = "Click";
		/// <summary>
		/// Shared default instance; ShouldSerializeScrollBarStyle compares against this exact
		/// object.
		/// </summary>
		private static readonly ScrollBarStyle DefaultScrollBarStyle = NationalInstruments.UI.ScrollBarStyle.Flat;

		public Legend()
		{
			// Throws when no valid license is available; the returned license is disposed at once
			// because only the check is needed.
			LicenseManager.Validate(typeof(Legend), this).Dispose();
			// Must run after the base class has created the manager, since the collection wraps
			// the manager's own item list.
			this.items = new LegendItemCollection(this.LegendManager.Items);
			this.savedViewState_lastHSScrollBarViewRange = null;
			this.savedViewState_lastHSScrollBarDataRange = null;
			this.savedViewState_lastVSScrollBarViewRange = null;
			this.savedViewState_lastVSScrollBarDataRange = null;
			// Goes through the property setter so the default style is stored in the manager like
			// any user-set value.
			this.ScrollBarStyle = DefaultScrollBarStyle;
			// These three subscriptions forward manager events to this control's public events and
			// are removed again in CleanupRegisteredEvents.
			this.LegendManager.BeforeDrawItem += this.LegendManager_BeforeDrawItem;
			this.LegendManager.AfterDrawItem += this.LegendManager_AfterDrawItem;
			this.LegendManager.ItemsChanged += this.LegendManager_ItemsChanged;
		}

		[global::System.ComponentModel.Category("Appearance"), global::System.ComponentModel.Description("The layout for the legend items.")]
		public LegendItemLayoutMode ItemLayoutMode
		{
			get
			{
				this.ThrowExceptionIfDisposed();
				return this.LegendManager.ItemLayoutMode;
			}
			set
			{
				this.ThrowExceptionIfDisposed();
				// Rejects numeric casts outside the enum, such as (LegendItemLayoutMode)99, before
				// the manager sees them.
				if (!Enum.IsDefined(typeof(LegendItemLayoutMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(LegendItemLayoutMode));
				}
				this.LegendManager.ItemLayoutMode = value;
			}
		}

		/// <summary>
		/// Designers find ShouldSerializeX and ResetX by name; each pair here defers to the
		/// manager's record of whether the value differs from its default.
		/// </summary>
		private bool ShouldSerializeItemLayoutMode()
		{
			return this.LegendManager.ShouldSerializeValue(LegendManager.PropertyItemLayoutMode);
		}

		private void ResetItemLayoutMode()
		{
			this.LegendManager.ResetValue(LegendManager.PropertyItemLayoutMode);
		}

		[global::System.ComponentModel.Description("The background color of the scroll bar."), global::System.ComponentModel.Category("ScrollBars"), global::System.ComponentModel.AmbientValue(typeof(global::System.Drawing.Color), "")]
		public global::System.Drawing.Color ScrollBarBackColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return LegendManager.ScrollBarBackColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				LegendManager.ScrollBarBackColor = value;
			}
		}

		private bool ShouldSerializeScrollBarBackColor()
		{
			return LegendManager.ShouldSerializeValue(LegendManager.PropertyScrollBarBackColor);
		}

		private void ResetScrollBarBackColor()
		{
			LegendManager.ResetValue(LegendManager.PropertyScrollBarBackColor);
		}

		[global::System.ComponentModel.Description("The foreground color of the scroll bar."), global::System.ComponentModel.Category("ScrollBars"), global::System.ComponentModel.AmbientValue(typeof(global::System.Drawing.Color), "")]
		public global::System.Drawing.Color ScrollBarForeColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return LegendManager.ScrollBarForeColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				LegendManager.ScrollBarForeColor = value;
			}
		}

		private bool ShouldSerializeScrollBarForeColor()
		{
			return LegendManager.ShouldSerializeValue(LegendManager.PropertyScrollBarForeColor);
		}

		private void ResetScrollBarForeColor()
		{
			LegendManager.ResetValue(LegendManager.PropertyScrollBarForeColor);
		}

		[global::System.ComponentModel.Description("The scroll bar style."), global::System.ComponentModel.Category("ScrollBars")]
		public ScrollBarStyle ScrollBarStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return LegendManager.ScrollBarStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// The style is a reference type, so a null value is rejected here rather than
				// passed to the manager.
				if ((object)value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				LegendManager.ScrollBarStyle=value;
			}
		}

		private bool ShouldSerializeScrollBarStyle()
		{
			// Compares by reference, so a style object equal in look to the default but a
			// different instance still counts as changed and is serialized.
			return !global::System.Object.ReferenceEquals(this.ScrollBarStyle, global::NationalInstruments.UI.WebForms.Legend.DefaultScrollBarStyle);
		}

		private void ResetScrollBarStyle()
		{
			this.ScrollBarStyle = global::NationalInstruments.UI.WebForms.Legend.DefaultScrollBarStyle;
		}

		[global::System.ComponentModel.Description("The scroll mode of the horizontal scroll bar."), global::System.ComponentModel.Category("ScrollBars")]
		public ScrollMode HorizontalScrollMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return LegendManager.HorizontalScrollMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(ScrollMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ScrollMode));
				}
				LegendManager.HorizontalScrollMode=value;
			}
		}

		private bool ShouldSerializeHorizontalScrollMode()
		{
			return LegendManager.ShouldSerializeValue(LegendManager.PropertyHorizontalScrollMode);
		}

		private void ResetHorizontalScrollMode()
		{
			LegendManager.ResetValue(LegendManager.PropertyHorizontalScrollMode);
		}

		[global::System.ComponentModel.Description("The scroll mode of the vertical scroll bar."), global::System.ComponentModel.Category("ScrollBars")]
		public global::NationalInstruments.UI.ScrollMode VerticalScrollMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return LegendManager.VerticalScrollMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(global::NationalInstruments.UI.ScrollMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(global::NationalInstruments.UI.ScrollMode));
				}
				LegendManager.VerticalScrollMode=value;
			}
		}

		private bool ShouldSerializeVerticalScrollMode()
		{
			return LegendManager.ShouldSerializeValue(LegendManager.PropertyVerticalScrollMode);
		}

		private void ResetVerticalScrollMode()
		{
			LegendManager.ResetValue(LegendManager.PropertyVerticalScrollMode);
		}

		private void CleanupRegisteredEvents()
		{
			this.LegendManager.AfterDrawItem -= this.LegendManager_AfterDrawItem;
			this.LegendManager.BeforeDrawItem -= this.LegendManager_BeforeDrawItem;
			this.LegendManager.ItemsChanged -= this.LegendManager_ItemsChanged;
		}

		protected override void Dispose(bool disposing)
		{
			// The IsDisposed check keeps handlers from being detached and items disposed twice
			// when Dispose is called again.
			if (disposing && !base.IsDisposed)
			{
				this.CleanupRegisteredEvents();
				// Walks from the last item to the first while disposing each one.
				for (int i = this.items.Count - 1; i >= 0; i--)
				{
					this.items[i].Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public override string ToString()
		{
			// Returns only the runtime type name, for example "Legend" or the name of a derived
			// class.
			return string.Format(CultureInfo.CurrentCulture, "{0}", new object[]
			{
				base.GetType().Name
			});
		}

		// Properties
		[global::System.Web.UI.Themeable(false)]
		[global::System.ComponentModel.Category("Appearance"), global::System.Web.UI.PersistenceMode(PersistenceMode.InnerProperty)]
		[global::System.ComponentModel.MergableProperty(false), global::System.ComponentModel.Description("The collection of legend items in the legend.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LegendItemCollection Items
		{
			get
			{
				// The getter only returns the existing collection; callers change its contents
				// rather than replacing it.
				this.ThrowExceptionIfDisposed();
				return this.items;
			}
		}

		[global::System.ComponentModel.Category("Appearance")]
		[global::System.ComponentModel.Description("The size of the symbols in the legend control.")]
		public Size ItemSize
		{
			get
			{
				ThrowExceptionIfDisposed();
				return LegendManager.ItemSize;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Zero is allowed in either dimension; for example Size(0, 5) is accepted while
				// Size(-1, 5) throws.
				if (value.Width < 0 || value.Height < 0)
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				LegendManager.ItemSize=value;
			}
		}

		private bool ShouldSerializeItemSize()
		{
			return LegendManager.ShouldSerializeValue(LegendManager.PropertyItemSize);
		}

		private void ResetItemSize()
		{
			LegendManager.ResetValue(LegendManager.PropertyItemSize);
		}

		// Events
		[global::System.ComponentModel.Category("Appearance"), global::System.ComponentModel.Description("Occurs before a legend item is drawn.")]
		public event BeforeDrawLegendItemEventHandler BeforeDrawItem
		{
			add
			{
				// Handlers are stored in the base Events list under the manager's key, which is
				// the same key OnBeforeDrawItem reads back.
				this.AddEventHandler(LegendManager.EventBeforeDrawItem, value);
			}
			remove
			{
				this.RemoveEventHandler(LegendManager.EventBeforeDrawItem, value);
			}
		}

		protected virtual void OnBeforeDrawItem(BeforeDrawLegendItemEventArgs e)
		{
			this.ThrowExceptionIfDisposed();
			var handler = Events[LegendManager.EventBeforeDrawItem] as BeforeDrawLegendItemEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private void LegendManager_BeforeDrawItem(object sender, NationalInstruments.Restricted.ControlElementDrawEventArgs args)
		{
			// The item is null when the drawn element's object is not a LegendItem; the current
			// cancel flag is passed in so handlers see it.
			BeforeDrawLegendItemEventArgs e = new BeforeDrawLegendItemEventArgs(args.Element.Object as LegendItem, args.Graphics, args.Bounds, args.Cancel);
			OnBeforeDrawItem(e);
			// Copies the handlers' decision back so the manager can skip drawing the item when
			// Cancel was set.
			args.Cancel = e.Cancel;
		}

		[global::System.ComponentModel.Category("Appearance"), global::System.ComponentModel.Description("Occurs after a legend item is drawn.")]
		public event AfterDrawLegendItemEventHandler AfterDrawItem
		{
			add
			{
				this.AddEventHandler(global::NationalInstruments.Restricted.LegendManager.EventAfterDrawItem, value);
			}
			remove
			{
				this.RemoveEventHandler(global::NationalInstruments.Restricted.LegendManager.EventAfterDrawItem, value);
			}
		}

		// Methods
		protected virtual void OnAfterDrawItem(AfterDrawLegendItemEventArgs e)
		{
			var handler = Events[LegendManager.EventAfterDrawItem] as AfterDrawLegendItemEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private void LegendManager_AfterDrawItem(object sender, NationalInstruments.Restricted.ControlElementDrawEventArgs args)
		{
			// Unlike the before-draw path there is no cancel flag to pass back, since the item has
			// already been drawn.
			AfterDrawLegendItemEventArgs e = new AfterDrawLegendItemEventArgs(args.Element.Object as LegendItem, args.Graphics, args.Bounds);
			OnAfterDrawItem(e);
		}

		[global::System.ComponentModel.Description("Occurs when the content of the Items collection changes."), global::System.ComponentModel.Category("Behavior")]
		public event global::System.ComponentModel.CollectionChangeEventHandler ItemsChanged
		{
			add
			{
				this.AddEventHandler(global::NationalInstruments.Restricted.LegendManager.EventItemsChanged, value);
			}
			remove
			{
				this.RemoveEventHandler(global::NationalInstruments.Restricted.LegendManager.EventItemsChanged, value);
			}
		}

		protected virtual void OnItemsChanged(global::System.ComponentModel.CollectionChangeEventArgs e)
		{
			ThrowExceptionIfDisposed();
			var handler = Events[LegendManager.EventItemsChanged] as global::System.ComponentModel.CollectionChangeEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private void LegendManager_ItemsChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs args)
		{
			// Translates the manager's element into the LegendItem it wraps, so subscribers see
			// legend items rather than internal elements.
			OnItemsChanged(new CollectionChangeEventArgs(args.Action, (args.Element as ControlElement).Object as LegendItem));
		}

		protected override void OnLoad(global::System.EventArgs e)
		{
			base.OnLoad(e);
			// Resolves placeholder item sources once the page and its controls exist, so that
			// owner controls can be found by id.
			this.ProcessVirtualProxies();
		}

		protected override void Render(HtmlTextWriter writer)
		{
			// In the designer OnLoad does not provide this step, so placeholders are resolved here
			// before drawing.
			if (this.DesignMode)
			{
				this.ProcessVirtualProxies();
			}
			base.Render(writer);
			// The XML island follows the control's own markup and carries its hidden-field id and
			// script hooks for the client behavior.
			if (this.CanUseClientBehavior)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Id, WebControlHelper.GetXmlFieldId(this));
				writer.RenderBeginTag(HtmlTextWriterTag.Xml);
				this.RenderLegendData(writer);
				writer.RenderEndTag();
			}
		}

		private void RenderLegendData(TextWriter writer)
		{
			// The initial render passes an empty image URL; only the callback response fills it
			// in.
			RenderLegendData(writer, string.Empty);
		}

		private void RenderLegendData(TextWriter writer, string imageUrl)
		{
			// Writes nothing in design mode or without a page, so GetLegendDataString then returns
			// an empty string.
			if (!this.DesignMode && this.Page != null)
			{
				XmlWriterSettings settings = new XmlWriterSettings();
				// No XML declaration is written, so the fragment can sit inside the surrounding
				// xml tag or be returned as a callback result.
				settings.OmitXmlDeclaration = true;
				using (XmlWriter xWriter = XmlWriter.Create(writer, settings))
				{
					xWriter.WriteStartElement("Legend");
					// The element carries the hidden field id, the script that sends data back to
					// the server, and the image URL, all as attributes of one empty Legend
					// element.
					xWriter.WriteAttributeString("PostBackField", WebControlHelper.GetHiddenFieldId(this));
					xWriter.WriteAttributeString("ServerCallback", this.GetScriptForCallback());
					xWriter.WriteAttributeString("ImageUrl", imageUrl);
					xWriter.WriteEndElement();
					xWriter.Close();
				}
			}
		}

		private string GetLegendDataString(string imageUrl)
		{
			// Renders the same Legend element into a string so it can be returned as a callback
			// result.
			StringBuilder sb = new StringBuilder();
			using (StringWriter sw = new StringWriter(sb, CultureInfo.CurrentCulture))
			{
				this.RenderLegendData(sw, imageUrl);
				sw.Close();
			}
			return sb.ToString();
		}

        internal override void LoadCollectionPropertiesViewState(ViewStateData data)
        {
            // The base class restores its own collections first; a null data object leaves Items
            // unchanged.
            base.LoadCollectionPropertiesViewState(data);
            if (data != null)
            {
                // Collection: Items
                ViewStateData.LoadViewStateData<LegendItem>(data.NonPropertyData, Legend.PropertyItems, Items);
            }
        }

        internal override void ProcessVirtualProxies()
        {
            this.ResolveVirtualProxiesInItems();
        }

        private void ResolveVirtualProxiesInItems()
        {
            // Without a page no owner control can be looked up, so items keep their placeholder
            // sources.
            if (this.Page != null)
            {
                foreach (LegendItem item in this.Items)
                {
                    ResolveVirtualProxyInStandAloneObject(this.Page, item);
                }
            }
        }

        private static void ResolveVirtualProxyInStandAloneObject(Page page, LegendItem item)
        {
            // Only sources marked as placeholders are handled; items with real sources, or null
            // items, are skipped.
            if (page != null && item != null && VirtualProxyDescriptor.IsVirtualProxyObject(item.Source))
            {
                VirtualProxyDescriptor proxy = VirtualProxyDescriptor.GetDescriptor(item.Source);
                ILegendItemSource source = ResolveLegendItemSource(page, proxy);
                // When no real source can be found the placeholder stays in place, so a later call
                // can try again.
                if (source != null)
                {
                    // The placeholder is replaced first and disposed afterwards, so the item never
                    // points at a disposed source.
                    var oldSource = item.Source;
                    item.Source = source;
                    IDisposable disposable = oldSource as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
        }

        private static ILegendItemSource ResolveLegendItemSource(Page page, VirtualProxyDescriptor proxy)
        {
            ILegendItemSource source = null;
            if (page != null && proxy != null)
            {
                // Try to find the control that owns the legend item source.
                Control associatedControl = PageControls.FindControl(page, proxy.OwnerId);
                if (associatedControl != null)
                {
                    // Get the legend item source provider from the control.
                    ILegendItemSourceProvider provider = GetLegendItemSourceProvider(associatedControl);
                    if (provider != null)
                    {
                        // The provider decides which real source matches the placeholder; it may
                        // return null, which the caller treats as unresolved.
                        source = provider.GetLegendItemSource(proxy);
                    }
                }
            }
            return source;
        }

        private static ILegendItemSourceProvider GetLegendItemSourceProvider(object obj)
        {
            ILegendItemSourceProvider provider = null;
            // A control that does not implement IServiceProvider, or that offers no such service,
            // yields null and leaves the item unresolved.
            IServiceProvider serviceProvider = obj as IServiceProvider;
            if (serviceProvider != null)
            {
                provider = serviceProvider.GetService(typeof(ILegendItemSourceProvider)) as ILegendItemSourceProvider;
            }
            return provider;
        }

        // Properties	
        internal override System.Web.UI.WebControls.Unit DefaultWidth
        {
            get
            {
                // Default size of 92 by 108 pixels, used when no width or height is set.
                return System.Web.UI.WebControls.Unit.Pixel(Legend.DefaultWidth_PX);
            }
        }

        internal override System.Web.UI.WebControls.Unit DefaultHeight
        {
            get
            {
                return System.Web.UI.WebControls.Unit.Pixel(Legend.DefaultHeight_PX);
            }
        }

        // Methods
        internal override NationalInstruments.Restricted.ControlBaseManager CreateManager()
        {
            this.ThrowExceptionIfDisposed();
            // Called by the base class to create the manager that every property and event here
            // delegates to.
            return new NationalInstruments.Restricted.LegendManager(this.Broker);
        }

        // Properties
        private NationalInstruments.Restricted.LegendManager LegendManager
        {
            get
            {
                // Returns null if the base class holds a manager of another type; the members
                // above assume it is always a LegendManager.
                var legendManager = this.Manager as NationalInstruments.Restricted.LegendManager;
                return legendManager;
            }
        }

        // Methods
        protected override string GetCallbackResult()
        {
            string result = string.Empty;
            // Only arguments recognized as remote-method data from the client behavior are handled
            // here; any other callback goes to the base class.
            if (BehaviorScripts.IsRemoteMethodResult(this.CallbackEventArgument))
            {
                // Client clicks are applied before the image URL is requested, so the returned
                // legend data reflects the state after the click.
                this.ProcessLegendData(this.CallbackEventArgument);
                string imageUrl = this.GetImageUrl(true);
                result = this.GetLegendDataString(imageUrl);
            }
            else
            {
                result = base.GetCallbackResult();
            }
            return result;
        }

        private void ProcessLegendData(string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                try
                {
                    XmlDocument document = new XmlDocument();
                    // With no resolver, external entities and DTDs in client-sent XML are not
                    // fetched.
                    document.XmlResolver = null;
                    document.LoadXml(data);
                    // Each direct child element of the root is one client action; text and comment
                    // nodes are skipped.
                    foreach (XmlNode node in document.DocumentElement.ChildNodes)
                    {
                        XmlElement element = node as XmlElement;
                        if (element != null)
                        {
                            ProcessClientElement(element);
                        }
                    }
                }
                catch (XmlException)
                {
                }
                catch (FormatException)
                {
                }
                catch (OverflowException)
                {
                }
            }
        }

        /// <summary>
        /// Processes an element sent by the client.
        /// </summary>
        /// <param name="xmlElement">The element to process.</param>
        /// <returns>false if the element is not recognized; otherwise true.</returns>
        internal bool ProcessClientElement(XmlElement xmlElement)
        {
            // Starts as true, so a null element is also reported as recognized; only an element
            // with a name other than Click returns false.
            bool result = true;
            if (xmlElement != null)
            {
                string name = xmlElement.Name;
                if (name == Click)
                {
                    this.OnClick(xmlElement);
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        private void OnClick(XmlElement element)
        {
            // A click without both coordinates is ignored, though ProcessClientElement still
            // reports it as recognized.
            if (element.HasAttribute("X") && element.HasAttribute("Y"))
            {
                // XmlConvert parses with invariant rules, so <Click X="10" Y="20"/> becomes
                // PerformClick(10, 20) whatever the server culture; text like "ten" throws
                // FormatException, caught by ProcessLegendData.
                int x = XmlConvert.ToInt32(element.Attributes["X"].Value);
                int y = XmlConvert.ToInt32(element.Attributes["Y"].Value);
                this.LegendManager.PerformClick(x, y);
            }
        }

        // Methods
        protected override void OnPreRender(global::System.EventArgs e)
        {
            base.OnPreRender(e);
            // Script, hidden field and startup code are registered only when client behavior is
            // allowed and the page has a script manager to take them.
            if ((this.CanUseClientBehavior && (this.Page != null)) && (this.Page.ClientScript != null))
            {
                // This hidden field is how clicks travel back on a normal postback; its id matches
                // the PostBackField attribute written in the XML island.
                ScriptManager.RegisterHiddenField(this, WebControlHelper.GetHiddenFieldId(this), string.Empty);
                ScriptManager.RegisterClientScriptResource(this, typeof(Legend), BehaviorScripts.GetBehaviorScriptPath(this.Context));
                ScriptManager.RegisterStartupScript(
					this, 
					typeof(Legend), 
					WebControlHelper.GetBehaviorName(this),
					BehaviorScripts.LegendScripts.BuildLegendScript(this), true);
            }
        }

        protected override bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            // The base result is returned unchanged, so client clicks processed here never raise a
            // data-changed notification by themselves.
            bool changed = base.LoadPostData(postDataKey, postCollection);
            if (postCollection != null)
            {
                string postBackClientHiddenFieldVar = postCollection[WebControlHelper.GetHiddenFieldId(this)];
                // An empty field means the client sent no actions, and parsing is skipped.
                if ((postBackClientHiddenFieldVar != null) && (postBackClientHiddenFieldVar.Length > 0))
                {
                    this.ProcessLegendData(postBackClientHiddenFieldVar);
                }
            }
            return changed;
        }

        internal virtual bool CanUseClientBehavior
        {
            get
            {
                // Client behavior needs the control to be enabled and the browser to support rich
                // client interaction.
                return this.Enabled && this.SupportsRichClientInteraction;
            }
        }

        internal override bool UsesBehaviorSupport
        {
            get
            {
                // Either the base class or this control's client behavior can request support, but
                // a disabled control never does.
                bool returnValue = base.UsesBehaviorSupport;
                if (!returnValue)
                {
                    returnValue = this.CanUseClientBehavior;
                }
                return this.Enabled && returnValue;
            }
        }

        internal override bool UsesClientSupport
        {
            get
            {
                bool returnValue = base.UsesClientSupport;
                if (!returnValue)
                {
                    // Client support additionally needs a browser that can make asynchronous
                    // callbacks.
                    returnValue = this.CanUseClientBehavior && BrowserHelper.SupportsAjaxCallbacks(this.Page);
                }
                return this.Enabled && returnValue;
            }
        }

        private string GetScriptForCallback()
        {
            string script = string.Empty;
            // Picks the transport the client script uses to send legend data: an asynchronous
            // callback when the browser supports it, otherwise a full postback.
            if (BrowserHelper.SupportsAjaxCallbacks(this.Page))
            {
                // The quoted client id is passed as callback context so the response can be
                // matched to this control on the client.
                string callbackContext = WebControlHelper.QuoteString(this.ClientID);

                // The client expression this.GetRemoteMethodData() supplies the callback argument,
                // which GetCallbackResult later reads.
                script = this.Page.ClientScript.GetCallbackEventReference(
                    this,
                    "this.GetRemoteMethodData()",
                    BehaviorScripts.LegendScripts.BuildCallbackHandler(this),
                    callbackContext
                    );
            }
            else
            {
                // The postback carries Click as its argument and submits the form from script; the
                // click details travel in the hidden field.
                PostBackOptions options = new System.Web.UI.PostBackOptions(this, Click);
                options.ClientSubmit = true;
                script = this.Page.ClientScript.GetPostBackEventReference(options);
            }
            return script;
        }

        internal override void SaveNonPropertyViewState(ViewStateData data)
        {
            // Writes all four ranges regardless of layout mode; restoring picks one pair based on
            // the layout mode at that time.
            base.SaveNonPropertyViewState(data);

            // Save last scroll bar ranges.
            string hsViewRange    = WebControlHelper.ConvertToInvariantString<Range>(this.LegendManager.HorizontalScrollBarViewRange);
            string hsDataRange    = WebControlHelper.ConvertToInvariantString<Range>(this.LegendManager.HorizontalScrollBarDataRange);
            string vsViewRange    = WebControlHelper.ConvertToInvariantString<Range>(this.LegendManager.VerticalScrollBarViewRange);
            string vsDataRange    = WebControlHelper.ConvertToInvariantString<Range>(this.LegendManager.VerticalScrollBarDataRange);
            data.NonPropertyData.Add(NonPropertyLastHSScrollBarViewRange, hsViewRange);
            data.NonPropertyData.Add(NonPropertyLastHSScrollBarDataRange, hsDataRange);
            data.NonPropertyData.Add(NonPropertyLastVSScrollBarViewRange, vsViewRange);
            data.NonPropertyData.Add(NonPropertyLastVSScrollBarDataRange, vsDataRange);
        }

        internal override void ProcessStatePostEventLock()
        {
            // Runs after view state and post data are loaded, so the saved strings from
            // LoadNonPropertyViewState are available here.
            base.ProcessStatePostEventLock();

            // Restore scroll bar ranges.
            switch (this.ItemLayoutMode)
            {
                case LegendItemLayoutMode.Vertical:
                    // vertical scroll
                    if (this.savedViewState_lastVSScrollBarViewRange != null && this.savedViewState_lastVSScrollBarDataRange != null)
                    {
                        // The data range is passed before the view range, which is the order the
                        // manager's setter takes.
                        this.LegendManager.SetVerticalScrollBarDataAndViewRange(
                            WebControlHelper.ConvertFromInvariantString<Range>(this.savedViewState_lastVSScrollBarDataRange),
                            WebControlHelper.ConvertFromInvariantString<Range>(this.savedViewState_lastVSScrollBarViewRange));
                    }
                    break;
                case LegendItemLayoutMode.Horizontal:
                    // horizontal scroll
                    if (this.savedViewState_lastHSScrollBarViewRange != null && this.savedViewState_lastHSScrollBarDataRange != null)
                    {
                        this.LegendManager.SetHorizontalScrollBarDataAndViewRange(
                            WebControlHelper.ConvertFromInvariantString<Range>(this.savedViewState_lastHSScrollBarDataRange),
                            WebControlHelper.ConvertFromInvariantString<Range>(this.savedViewState_lastHSScrollBarViewRange));
                    }
                    break;
            }
        }

        internal override void LoadNonPropertyViewState(ViewStateData data)
        {
            base.LoadNonPropertyViewState(data);

            // Load Last Scroll Bar Ranges.
            string emptyRange = WebControlHelper.ConvertToInvariantString<Range>(Range.Empty);
            // Ranges are read only as a pair; if either key is missing, that axis keeps its
            // previous saved strings.
            if (data.NonPropertyData.ContainsKey(NonPropertyLastHSScrollBarViewRange) && data.NonPropertyData.ContainsKey(NonPropertyLastHSScrollBarDataRange))
            {
                this.savedViewState_lastHSScrollBarViewRange = data.NonPropertyData[NonPropertyLastHSScrollBarViewRange] as string;
                this.savedViewState_lastHSScrollBarDataRange = data.NonPropertyData[NonPropertyLastHSScrollBarDataRange] as string;
                // Consumed keys are removed from the shared data so later processing of that
                // dictionary does not see them.
                data.NonPropertyData.Remove(NonPropertyLastHSScrollBarViewRange);
                data.NonPropertyData.Remove(NonPropertyLastHSScrollBarDataRange);

                if (this.savedViewState_lastHSScrollBarViewRange == emptyRange)
                    this.savedViewState_lastHSScrollBarViewRange = null;

                if (this.savedViewState_lastHSScrollBarDataRange == emptyRange)
                    this.savedViewState_lastHSScrollBarDataRange = null;
            }

            // Same pairing, removal and empty-range rules as the horizontal ranges above.
            if (data.NonPropertyData.ContainsKey(NonPropertyLastVSScrollBarViewRange) && data.NonPropertyData.ContainsKey(NonPropertyLastVSScrollBarDataRange))
            {
                this.savedViewState_lastVSScrollBarViewRange = data.NonPropertyData[NonPropertyLastVSScrollBarViewRange] as string;
                this.savedViewState_lastVSScrollBarDataRange = data.NonPropertyData[NonPropertyLastVSScrollBarDataRange] as string;
                data.NonPropertyData.Remove(NonPropertyLastVSScrollBarViewRange);
                data.NonPropertyData.Remove(NonPropertyLastVSScrollBarDataRange);

                if (this.savedViewState_lastVSScrollBarViewRange == emptyRange)
                    this.savedViewState_lastVSScrollBarViewRange = null;

                if (this.savedViewState_lastVSScrollBarDataRange == emptyRange)
                    this.savedViewState_lastVSScrollBarDataRange = null;
            }
        }
    }
}
