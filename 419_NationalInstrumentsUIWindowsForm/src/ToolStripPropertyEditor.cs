using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
	/// <summary>
	/// Represents a <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor"/> displayed within a <see cref="System.Windows.Forms.ToolStrip"/>.
	/// </summary>
	[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
	[DefaultProperty("Source"), DefaultEvent("SourceValueChanged")]
	[ToolboxItem(true)]
	[Description("Represents a ToolStripPropertyEditor displayed within a ToolStrip.")]
	[LicenseProvider(typeof(NationalInstruments.UI.WindowsForms.Internal.WindowsFormsLicenseProvider))]
	public class ToolStripPropertyEditor : ToolStripControlHost
	{
		const bool IsEvalBuild = false;

		private PropertyEditor m_control;
		private bool m_disposed = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor"/> class.
		/// </summary>
		public ToolStripPropertyEditor() : base(new PropertyEditor())
		{
			// The base constructor always receives a PropertyEditor, so this cast never yields
			// null here.
			m_control = Control as PropertyEditor;
			Initialize();
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor"/> class
		/// with an Object and a PropertyName.
		/// </summary>
		/// <param name="obj">An Object that contains the property.</param>
		/// <param name="propertyName">A value that indicates the name of a property.</param>
		public ToolStripPropertyEditor(object obj, string propertyName) : base(new PropertyEditor(obj, propertyName))
		{
			m_control = Control as PropertyEditor;
			Initialize();
		}
		private void Initialize()
		{
			// Validation throws when no licence is granted, which stops construction; the returned
			// licence is not kept, so it is disposed at once.
			System.ComponentModel.LicenseManager.Validate(typeof(NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor), this).Dispose();
			// Fixed size, so the ToolStrip does not resize the item from the hosted editor's
			// preferred size.
			AutoSize = false;
			// Set after the base constructor, so this is the starting render mode for toolbar use;
			// whether it differs from the editor's own default is decided by the editor's
			// ShouldSerializeRenderMode.
			m_control.RenderMode = PropertyEditorRenderMode.Professional;
			m_disposed = false;
		}

		/// <summary>
		/// Gets or sets the <see cref="System.ComponentModel.ISite"/> associated with the <see cref="T:System.Windows.Forms.Control"></see>.
		/// </summary>
		/// <value></value>
		/// <returns>
		/// The <see cref="System.ComponentModel.ISite"/> of the <see cref="T:System.Windows.Forms.Control"/>.
		/// </returns>
		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				// Hooking is redone only on a real change of site, so assigning the same site
				// twice does not add ComponentRemoved twice.
				if (Site != value)
				{
					// Unhooks from the old site's change service before base.Site changes, because
					// GetService resolves through the current site; after the assignment the old
					// service can no longer be reached.
					if (Site != null && DesignMode)
					{
						IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
						if (service != null)
						{
							service.ComponentRemoved -= new ComponentEventHandler(OnComponentRemoved);
						}
					}
					base.Site = value;
					// DesignMode is read after the new site is set, so it reflects the new site;
					// setting Site to null leaves nothing subscribed.
					if (DesignMode)
					{
						IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
						if (service != null)
						{
							service.ComponentRemoved += new ComponentEventHandler(OnComponentRemoved);
						}
					}
				}
			}
		}
		/// <summary>
		/// Raised for every component removed from the designer; only a removal of the object this
		/// editor is bound to has any effect.
		/// </summary>
		private void OnComponentRemoved(object sender, ComponentEventArgs e)
		{
			// Clears the binding when the designer deletes the bound component, so the serialized
			// Source never refers to a component that is gone from the design surface.
			if (e.Component == Source.Object)
			{
				Source = PropertyEditorSource.Empty;
			}
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">
		/// True to release both managed and unmanaged resources; false to release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// Cleanup runs once; a second Dispose skips unhooking and goes straight to the base.
			if (disposing && !IsDisposed)
			{
				// They seem to be ok with having it happen twice, at least this is how the designer are in 2008
				if (Site != null)
				{
					// Implement workaround suggested by Microsoft for bugs in VS2008 SP1 toolstrip designer
					// http://connect.microsoft.com/VisualStudio/feedback/ViewFeedback.aspx?FeedbackID=308040
					m_disposed = true;

					// Disconnect the parent ToolStripDropDown non-weak event because events in a VSTA plugin are not properly unregistered.
					// If an editor is hosted in a ToolStrip in a ComboBox drop down and the designer is disposed of that, a non-weak event in the parent
					// ApplicationContext (the ToolStripDropDown still registered for the OnApplicationIdle event) will keep the parent from being freed.
					ToolStripDropDown dropDown = this.Parent as ToolStripDropDown;
					if (dropDown != null)
					{
						// Pairs with the subscription in OnParentChanged; without it the parent
						// drop-down keeps a delegate to this item and neither can be collected.
						dropDown.Closing -= new ToolStripDropDownClosingEventHandler(OnParentClosing);
					}

					IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
					if (service != null)
					{
						// Pairs with the subscription made in the Site setter; the designer's
						// change service outlives this item and would otherwise keep it alive.
						service.ComponentRemoved -= new ComponentEventHandler(OnComponentRemoved);
					}
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Gets the <see cref="NationalInstruments.UI.WindowsForms.PropertyEditor"/> that the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor"/> represents.
		/// </summary>
		/// <value>
		/// A <see cref="NationalInstruments.UI.WindowsForms.PropertyEditor"/>.
		/// </value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PropertyEditor PropertyEditor
		{
			get { return m_control; }
		}
		/// <summary>
		/// ShouldSerialize and Reset pairs are found by name by the designer; each defers to the
		/// hosted editor so the default values stay defined in one place.
		/// </summary>
		private bool ShouldSerializeRenderMode()
		{
			return m_control.ShouldSerializeRenderMode();
		}
		private void ResetRenderMode()
		{
			m_control.ResetRenderMode();
		}
		private bool ShouldSerializeBorderStyle()
		{
			return m_control.ShouldSerializeBorderStyle();
		}
		private void ResetBorderStyle()
		{
			m_control.ResetBorderStyle();
		}
		/// <summary>
		/// PropertyTextAlign is the toolbar name for the editor's TextAlign, so these pair with
		/// ShouldSerializeTextAlign and ResetTextAlign.
		/// </summary>
		private bool ShouldSerializePropertyTextAlign()
		{
			return m_control.ShouldSerializeTextAlign();
		}
		private void ResetPropertyTextAlign()
		{
			m_control.ResetTextAlign();
		}
		private bool ShouldSerializeInteractionMode()
		{
			return m_control.ShouldSerializeInteractionMode();
		}
		private void ResetInteractionMode()
		{
			m_control.ResetInteractionMode();
		}
		private bool ShouldSerializeDisplayMode()
		{
			return m_control.ShouldSerializeDisplayMode();
		}
		private void ResetDisplayMode()
		{
			m_control.ResetDisplayMode();
		}
		private bool ShouldSerializeSource()
		{
			return m_control.ShouldSerializeSource();
		}
		private void ResetSource()
		{
			m_control.ResetSource();
		}
		/// <summary>
		/// Gets or sets the Renderer that is used to render the HTML formatted text of the control.
		/// </summary>
		/// <value>
		/// A PropertyEditorRenderMode that specifies the renderer that is used to render the HTML formatted text of the control.
		/// </value>
		/// <remarks>Set this property to a member of the <see cref="NationalInstruments.UI.WindowsForms.PropertyEditorRenderMode"/> enumeration.</remarks>
		[Category("Appearance")]
		[Description("The style used to draw the ToolStripPropertyEditor.")]
		public PropertyEditorRenderMode RenderMode
		{
			get { return m_control.RenderMode; }
			set { m_control.RenderMode = value; }
		}
		/// <summary>
		/// Gets or sets the border style of the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor"/>.
		/// </summary>
		/// <value>A BorderStyle that represents the border style for the control.</value>
		[Category("Appearance")]
		[Description("The style used to draw the border of the control.")]
		public BorderStyle BorderStyle
		{
			get { return m_control.BorderStyle; }
			set { m_control.BorderStyle = value; }
		}
		/// <summary>
		/// Gets or sets the alignment of the text in the PropertyName and FormattedPropertyValue.
		/// </summary>
		/// <value>A HorizontalAlignment that represents the text alignment.</value>
		/// <remarks>Set this property to a member of the <see cref="System.Windows.Forms.HorizontalAlignment"/> enumeration.</remarks>
		[Category("Appearance")]
		[Description("A HorizontalAlignment that specifies the text alignment of the control.")]
		public HorizontalAlignment PropertyTextAlign
		{
			get { return m_control.TextAlign; }
			set { m_control.TextAlign = value; }
		}
		/// <summary>
		/// Gets or sets the interaction modes enabled on the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor"/>.
		/// </summary>
		/// <value>A PropertyEditorInteractionMode.</value>
		[Category("Behavior")]
		[Description("The interactions supported by the control.")]
		public PropertyEditorInteractionMode InteractionMode
		{
			get { return m_control.InteractionMode; }
			set { m_control.InteractionMode = value; }
		}
		/// <summary>
		/// Gets or sets the display mode of the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor"/>.
		/// </summary>
		/// <value>A PropertyEditorDisplayMode.</value>
		[Category("Appearance")]
		[Description("A PropertyEditorDisplayMode that represents the mode used to display the control.")]
		public PropertyEditorDisplayMode DisplayMode
		{
			get { return m_control.DisplayMode; }
			set { m_control.DisplayMode = value; }
		}
		/// <summary>
		/// Gets or sets the source that this control is bound to.
		/// </summary>
		/// <value>
		/// A PropertyEditorSource that represents the source that this control is bound to.
		/// </value>
		[Category("Behavior")]
		[Description("The source that represents the property to be edited at run time.")]
		public PropertyEditorSource Source
		{
			get { return m_control.Source; }
			set { m_control.Source = value; }
		}
		/// <summary>
		/// Gets or sets the value for the current source.
		/// </summary>
		/// <value>
		/// An Object that represents the value for the current source.
		/// </value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SourceValue
		{
			get { return m_control.SourceValue; }
			set { m_control.SourceValue = value; }
		}
		/// <summary>
		/// Gets the result of applying the property types default formatting on the <see cref="NationalInstruments.UI.WindowsForms.PropertyEditor.SourceValue"/> passed into a string.
		/// </summary>
		/// <value>
		/// The result of applying the property types default formatting on the <see cref="NationalInstruments.UI.WindowsForms.PropertyEditor.SourceValue"/> passed into a string.
		/// </value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FormattedSourceValue
		{
			get
			{
				return m_control.FormattedSourceValue;
			}
		}
		/// <summary>
		/// This method causes an editor appropriate for the PropertyType of the Source to be opened,
		/// based on the DisplayMode.
		/// </summary>
		/// <remarks>The method has no effect if either no source is specified or the PropertyType is unknown.</remarks>
		public void EditValue()
		{
			m_control.EditValue();
		}
		/// <summary>
		/// Gets a value a value indicating whether an editor is active.
		/// </summary>
		/// <value>
		/// <b>True</b> if an editor is active for the PropertyType of the Source; otherwise, <b>false</b>.
		/// </value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsEditingValue
		{
			get { return m_control.IsEditingValue; }
		}

		/// <summary>
		/// Subscribes events from the hosted <see cref="T:System.Windows.Forms.Control"></see> to be re-raised by the <see cref="T:System.Windows.Forms.ToolStripControlHost"></see>.
		/// </summary>
		/// <param name="control">The hosted <see cref="T:System.Windows.Forms.Control"></see> to subscribe events from.</param>
		/// <remarks>
		/// This method identifies all common events between the <see cref="T:System.Windows.Forms.ToolStripControlHost"></see> and its hosted <see cref="T:System.Windows.Forms.Control"></see>
		/// and adds a common Handler to re-raise the event.
		/// </remarks>
		protected override void OnSubscribeControlEvents(Control control)
		{
			// Handlers are attached before the disposed check can matter only when the item is
			// still live; a disposed item outside the designer throws here instead of subscribing.
			ThrowExceptionIfDisposed();
			base.OnSubscribeControlEvents(control);
			PropertyEditor c = control as PropertyEditor;
			if (c != null)
			{
				c.RenderModeChanged += new EventHandler(c_RenderModeChanged);
				c.BorderStyleChanged += new EventHandler(c_BorderStyleChanged);
				c.TextAlignChanged += new EventHandler(c_TextAlignChanged);
				c.InteractionModeChanged += new EventHandler(c_InteractionModeChanged);
				c.DisplayModeChanged += new EventHandler(c_DisplayModeChanged);
				c.SourceChanged += new EventHandler(c_SourceChanged);
				c.SourceValueChanged += new EventHandler(c_SourceValueChanged);
				// SourceValueWarning has its own delegate type, so it is forwarded through
				// OnSourceValueWarning rather than the EventHandler helper.
				c.SourceValueWarning += new PropertyEditorSourceValueWarningEventHandler(c_SourceValueWarning);
			}
		}
		/// <summary>
		/// Unsubscribes events from the hosted <see cref="T:System.Windows.Forms.Control"></see> raised by the <see cref="T:System.Windows.Forms.ToolStripControlHost"></see>.
		/// </summary>
		/// <param name="control">The hosted <see cref="T:System.Windows.Forms.Control"></see> to unsubscribe events from.</param>
		/// <remarks>
		/// This method identifies all common events between the <see cref="T:System.Windows.Forms.ToolStripControlHost"></see> and its hosted <see cref="T:System.Windows.Forms.Control"></see>
		/// and removes the common Handler.
		/// </remarks>
		protected override void OnUnsubscribeControlEvents(Control control)
		{
			// Must detach exactly the handlers added in OnSubscribeControlEvents, or the old
			// editor keeps re-raising events through this item after a control swap.
			base.OnUnsubscribeControlEvents(control);
			PropertyEditor c = control as PropertyEditor;
			if (c != null)
			{
				c.RenderModeChanged -= new EventHandler(c_RenderModeChanged);
				c.BorderStyleChanged -= new EventHandler(c_BorderStyleChanged);
				c.TextAlignChanged -= new EventHandler(c_TextAlignChanged);
				c.InteractionModeChanged -= new EventHandler(c_InteractionModeChanged);
				c.DisplayModeChanged -= new EventHandler(c_DisplayModeChanged);
				c.SourceChanged -= new EventHandler(c_SourceChanged);
				c.SourceValueChanged -= new EventHandler(c_SourceValueChanged);
				c.SourceValueWarning -= new PropertyEditorSourceValueWarningEventHandler(c_SourceValueWarning);
			}
		}

		/// <summary>
		/// Raises the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor.RenderModeChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event arguments.</param>
		protected virtual void OnRenderModeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			OnEventHandler(RenderModeChangedEventKey, e);
		}
		private void c_RenderModeChanged(object sender, EventArgs e)
		{
			OnRenderModeChanged(e);
		}
		/// <summary>
		/// Raises the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor.BorderStyleChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event arguments.</param>
		protected virtual void OnBorderStyleChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			OnEventHandler(BorderStyleChangedEventKey, e);
		}
		private void c_BorderStyleChanged(object sender, EventArgs e)
		{
			OnBorderStyleChanged(e);
		}
		private void c_TextAlignChanged(object sender, EventArgs e)
		{
			OnPropertyTextAlignChanged(e);
		}
		/// <summary>
		/// Raises the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor.PropertyTextAlignChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event arguments.</param>
		protected virtual void OnPropertyTextAlignChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			OnEventHandler(PropertyTextAlignChangedEventKey, e);
		}
		/// <summary>
		/// Raises the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor.InteractionModeChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event arguments.</param>
		protected virtual void OnInteractionModeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			OnEventHandler(InteractionModeChangedEventKey, e);
		}
		private void c_InteractionModeChanged(object sender, EventArgs e)
		{
			OnInteractionModeChanged(e);
		}
		/// <summary>
		/// Raises the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor.DisplayModeChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event arguments.</param>
		protected virtual void OnDisplayModeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			OnEventHandler(DisplayModeChangedEventKey, e);
		}
		private void c_DisplayModeChanged(object sender, EventArgs e)
		{
			OnDisplayModeChanged(e);
		}
		/// <summary>
		/// Raises the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor.SourceChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event arguments.</param>
		protected virtual void OnSourceChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			OnEventHandler(SourceChangedEventKey, e);
		}
		private void c_SourceChanged(object sender, EventArgs e)
		{
			OnSourceChanged(e);
		}
		/// <summary>
		/// Raises the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor.SourceValueChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event arguments.</param>
		protected virtual void OnSourceValueChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			OnEventHandler(SourceValueChangedEventKey, e);
		}
		private void c_SourceValueChanged(object sender, EventArgs e)
		{
			OnSourceValueChanged(e);
		}
		/// <summary>
		/// Raises the <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor.SourceValueWarning"/> event.
		/// </summary>
		/// <param name="e">A <see cref="NationalInstruments.UI.WindowsForms.PropertyEditorSourceValueWarningEventArgs"/> that contains the event data.</param>
		protected virtual void OnSourceValueWarning(PropertyEditorSourceValueWarningEventArgs e)
		{
			ThrowExceptionIfDisposed();
			// Cast to the warning handler type; a plain EventHandler cast in OnEventHandler would
			// fail for this key.
			PropertyEditorSourceValueWarningEventHandler handler = (PropertyEditorSourceValueWarningEventHandler)Events[SourceValueWarningEventKey];
			if (handler != null)
				handler(this, e);
		}
		private void c_SourceValueWarning(object sender, PropertyEditorSourceValueWarningEventArgs e)
		{
			OnSourceValueWarning(e);
		}
		/// <summary>
		/// Only for keys whose delegate is an EventHandler; a key holding another delegate type
		/// makes the cast throw.
		/// </summary>
		private void OnEventHandler(object eventKey, EventArgs e)
		{
			// Events returns null for a key with no subscribers, so nothing is raised when no
			// handler was added.
			EventHandler handler = (EventHandler)Events[eventKey];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Each key is a unique object used only for identity in the Events list; sharing one
		/// between events would merge their subscribers.
		/// </summary>
		private static readonly object RenderModeChangedEventKey = new object();
		/// <summary>
		/// Occurs when the value of <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor.RenderMode"/> changes.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the value of RenderMode changes.")]
		public event EventHandler RenderModeChanged
		{
			add { this.AddEventHandler(RenderModeChangedEventKey, value); }
			remove { this.RemoveEventHandler(RenderModeChangedEventKey, value); }
		}
		private static readonly object BorderStyleChangedEventKey = new object();
		/// <summary>
		/// Occurs when the value of <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor.BorderStyle"/> changes.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the value of BorderStyle changes.")]
		public event EventHandler BorderStyleChanged
		{
			add { this.AddEventHandler(BorderStyleChangedEventKey, value); }
			remove { this.RemoveEventHandler(BorderStyleChangedEventKey, value); }
		}
		private static readonly object PropertyTextAlignChangedEventKey = new object();
		/// <summary>
		/// Occurs when the value of <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor.PropertyTextAlign"/> changes.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the value of PropertyTextAlign changes.")]
		public event EventHandler PropertyTextAlignChanged
		{
			add { this.AddEventHandler(PropertyTextAlignChangedEventKey, value); }
			remove { this.RemoveEventHandler(PropertyTextAlignChangedEventKey, value); }
		}
		private static readonly object InteractionModeChangedEventKey = new object();
		/// <summary>
		/// Occurs when the value of <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor.InteractionMode"/> changes.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the value of InteractionMode changes.")]
		public event EventHandler InteractionModeChanged
		{
			add { this.AddEventHandler(InteractionModeChangedEventKey, value); }
			remove { this.RemoveEventHandler(InteractionModeChangedEventKey, value); }
		}
		private static readonly object DisplayModeChangedEventKey = new object();
		/// <summary>
		/// Occurs when the value of <see cref="NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor.DisplayMode"/> changes.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the value of DisplayMode changes.")]
		public event EventHandler DisplayModeChanged
		{
			add { this.AddEventHandler(DisplayModeChangedEventKey, value); }
			remove { this.RemoveEventHandler(DisplayModeChangedEventKey, value); }
		}
		private static readonly object SourceChangedEventKey = new object();
		/// <summary>
		/// Occurs when the value of <see cref="NationalInstruments.UI.WindowsForms.PropertyEditor.Source"/> changes.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the value of Source changes.")]
		public event EventHandler SourceChanged
		{
			add { this.AddEventHandler(SourceChangedEventKey, value); }
			remove { this.RemoveEventHandler(SourceChangedEventKey, value); }
		}
		private static readonly object SourceValueChangedEventKey = new object();
		/// <summary>
		/// Occurs when the value of <see cref="NationalInstruments.UI.WindowsForms.PropertyEditor.SourceValue"/> changes.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the value of SourceValue changes.")]
		public event EventHandler SourceValueChanged
		{
			add { this.AddEventHandler(SourceValueChangedEventKey, value); }
			remove { this.RemoveEventHandler(SourceValueChangedEventKey, value); }
		}
		private static readonly object SourceValueWarningEventKey = new object();
		/// <summary>
		/// Occurs when the SourceValue changes to a value that cannot be converted to its corresponding string representation.
		/// </summary>
		[Category("Property Changed")]
		[Description("Occurs when the SourceValue changes to a value that cannot be converted to its corresponding string representation.")]
		public event PropertyEditorSourceValueWarningEventHandler SourceValueWarning
		{
			add { this.AddEventHandler(SourceValueWarningEventKey, value); }
			remove { this.RemoveEventHandler(SourceValueWarningEventKey, value); }
		}
		private void AddEventHandler(object eventKey, Delegate value)
		{
			Events.AddHandler(eventKey, value);
		}
		private void RemoveEventHandler(object eventKey, Delegate value)
		{
			Events.RemoveHandler(eventKey, value);
		}

		/// <summary>
		/// Raises the ParentChanged event.
		/// </summary>
		/// <param name="oldParent">The original parent of the object.</param>
		/// <param name="newParent">The new parent of the object.</param>
		/// <remarks>This method is called whenever the parent of the object is changed.</remarks>
		protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
		{
			ThrowExceptionIfDisposed();
			base.OnParentChanged(oldParent, newParent);
			// Moves the Closing subscription from the old parent to the new one, so at most one
			// drop-down is ever hooked; parents that are plain ToolStrips are ignored.
			ToolStripDropDown oldDropDown = oldParent as ToolStripDropDown;
			if (oldDropDown != null)
				oldDropDown.Closing -= OnParentClosing;
			ToolStripDropDown newDropDown = newParent as ToolStripDropDown;
			if (newDropDown != null)
				newDropDown.Closing += OnParentClosing;
		}
		private void OnParentClosing(object sender, ToolStripDropDownClosingEventArgs e)
		{
			// Keeps the hosting drop-down open while an editor is active, since a click inside the
			// editor's own popup would otherwise close the drop-down and end the edit.
			if (PropertyEditor.IsEditingValue)
			{
				e.Cancel = true;
			}
		}
		
		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		/// <remarks>The ToString method returns the object's fully qualified type name and textual representation of the Source.</remarks>
		public override string ToString()
		{
			ThrowExceptionIfDisposed();
			// An empty Source prints "None" for both parts instead of reading Object and
			// PropertyName; the separator follows the current culture's list separator, for
			// example a comma or a semicolon.
			return String.Format(CultureInfo.CurrentCulture, "{0}: Object={1}{2}PropertyName={3}", GetType().Name, Source == PropertyEditorSource.Empty ? "None" : Source.Object.ToString(),
			                     CultureInfo.CurrentCulture.TextInfo.ListSeparator, Source == PropertyEditorSource.Empty ? "None" : Source.PropertyName);
		}
		/// <summary>
		/// Throws ObjectDisposed exception object if property accessed
		/// after control has been disposed.
		/// </summary>
		protected void ThrowExceptionIfDisposed()
		{
			// Throws only when disposed outside the designer and not via the designer path in
			// Dispose: m_disposed is set only when disposed while sited, so a sited (designer)
			// item that the designer disposes more than once keeps answering instead of throwing
			// ObjectDisposedException.
			if (!m_disposed && !DesignMode && IsDisposed)
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ObjectDisposed(this);
		}
	}
}
