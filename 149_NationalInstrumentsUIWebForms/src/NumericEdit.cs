using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using NationalInstruments.Restricted;
using NationalInstruments.UI.WebForms.Internal;

namespace NationalInstruments.UI.WebForms
{
	/// <summary>
	/// Represents a Measurement Studio Web Forms numeric edit control to display and edit numeric values.
	/// </summary>
	[ValidationProperty("Value")]
	[Designer("NationalInstruments.UI.Internal.Design.WebForms.NumericEditDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[DefaultEvent("AfterChangeValue")]
	[ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
	[DefaultProperty("Value")]
	[PersistChildren(false)]
	[ParseChildren(true)]
	[Description("A Measurement Studio Web Forms numeric edit control to display and edit numeric values.")]
	[LicenseProvider(typeof(WebFormsLicenseProvider))]
	public class NumericEdit : WebControl, INumericControl, IRefreshCallbackEventHandler, IPostBackDataHandler, ICallbackEventHandler
	{
		#region Fields

		private const bool DefaultAutoPostBack = false;
		private const bool DefaultCausesValidation = false;
		private const double DefaultCoercionInterval = 1.0;
		private const double DefaultCoercionIntervalBase = 0.0;
		private const NumericEditWebInteractionMode DefaultInteractionMode = NumericEditWebInteractionMode.Editable;
		private const HorizontalAlign DefaultTextAlign = HorizontalAlign.NotSet;
		private const NumericOutOfRangeMode DefaultOutOfRangeMode = default(NumericOutOfRangeMode);
		private const string DefaultValidationGroup = "";
		private const double DefaultValue = 0.0;
		private const string DefaultWidth = "100px";
		private const Action ClientChangeAction = default(Action);

		private const string s_htmlAttributeType = "text";
		private const string s_htmlOnFocus = "onfocus";
		private const string s_htmlOnKeyPress = "onkeypress";
		private const string s_htmlReadOnly = "readonly";
		private const string s_htmlTextAlignLeft = "left";
		private const string s_htmlTextAlignRight = "right";
		private const string s_htmlTextAlignCenter = "center";
		private const string s_htmlTextAlignJustify = "justify";
		private const string s_onKeyPressGetEndIfAutoPost = "return NI.NumericEdit.OnKeyPress();";
		private const string s_onKeyPressWithClientCallback = "return NI.NumericEdit.OnKeyPress();";
		private const string s_onCallbackSuccessJSHandler = "NI.NumericEdit.ClientCallback";

		private static readonly NumericCoercionMode DefaultCoercionMode = NumericCoercionMode.None;
		private static readonly NumericFormatMode DefaultFormatMode = NumericFormatMode.CreateSimpleDoubleMode();
		private static readonly Range DefaultRange = NationalInstruments.UI.Range.All;
		private static readonly Unit DefaultWidthUnit = Unit.Pixel(100);
		private static readonly object AfterChangeValueEventKey = new object();
		private static readonly object BeforeChangeValueEventKey = new object();

		private bool isDisposed;
		private NumericControl numericControl;
		private bool autoPostBack;
		private bool causesValidation;
		private string validationGroup;
		private NumericFormatMode formatMode;
		private NumericEditWebInteractionMode interactionMode;
		private HorizontalAlign textAlign;
		private string callbackEventArgument;
		private double? lastBeforeChangeValue;
		private ViewStateData changes;
		private NumericEditWebInteractionMouseCursors interactionMouseCursors;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="NumericEdit"/> class.
		/// </summary>
		public NumericEdit()
		{
			// License validation runs first, so an unlicensed use throws before any state is set.
			// The returned license is disposed immediately.
			LicenseManager.Validate(typeof(NumericEdit), this).Dispose();
			isDisposed = false;
			numericControl = new NumericControl(this, true);
			autoPostBack = DefaultAutoPostBack;
			causesValidation = DefaultCausesValidation;
			validationGroup = DefaultValidationGroup;
			formatMode = DefaultFormatMode;
			interactionMode = DefaultInteractionMode;
			textAlign = DefaultTextAlign;
			callbackEventArgument = null;
			lastBeforeChangeValue = null;
			changes = null;
			interactionMouseCursors = new NumericEditWebInteractionMouseCursors();
			// These defaults go through the public setters, so the same range and null checks
			// apply to them as to user values.
			CoercionInterval = DefaultCoercionInterval;
			CoercionIntervalBase = DefaultCoercionIntervalBase;
			CoercionMode = DefaultCoercionMode;
			OutOfRangeMode = DefaultOutOfRangeMode;
			Range = DefaultRange;
			// Value is set with Action.Code, so this default is not clamped to Range.
			Value = DefaultValue;
			Width = DefaultWidthUnit;
		}

		/// <summary>
		/// Releases the resources used by this WebControl when it is finalized.
		/// </summary>
		~NumericEdit()
		{
			Dispose(false);
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Gets a value indicating whether the NumericEdit is disposed.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDisposed
		{
			get { return isDisposed; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether an automatic postback to the server occurs whenever the user changes the text in the numeric edit control and then hits Enter or tabs out of the control.
		/// </summary>
		[Category("Behavior")]
		[Themeable(false)]
		[Description("A value indicating whether an automatic postback to the server occurs whenever the user changes the text in the numeric edit control and then hits Enter or tabs out of the control.")]
		public bool AutoPostBack
		{
			get { ThrowIfControlDisposed(); return autoPostBack; }
			set { ThrowIfControlDisposed(); autoPostBack = value; }
		}

		private bool ShouldSerializeAutoPostBack()
		{
			return AutoPostBack;
		}

		private void ResetAutoPostBack()
		{
			AutoPostBack = DefaultAutoPostBack;
		}

		/// <summary>
		/// Gets or sets a value indicating whether validation is performed when text is entered interactively in the numeric edit control.
		/// </summary>
		[Category("Behavior")]
		[Themeable(false)]
		[Description("A value indicating whether validation is performed when text is entered interactively in the numeric edit control.")]
		public bool CausesValidation
		{
			get { ThrowIfControlDisposed(); return causesValidation; }
			set { ThrowIfControlDisposed(); causesValidation = value; }
		}

		private bool ShouldSerializeCausesValidation()
		{
			return CausesValidation;
		}

		private void ResetCausesValidation()
		{
			CausesValidation = DefaultCausesValidation;
		}

		/// <summary>
		/// Gets or sets the group of controls for which the numeric edit control causes validation when it posts back to the server.
		/// </summary>
		[Category("Behavior")]
		[Themeable(false)]
		[Description("The group of controls for which the numeric edit control causes validation when it posts back to the server.")]
		public string ValidationGroup
		{
			get { ThrowIfControlDisposed(); return validationGroup; }
			set
			{
				ThrowIfControlDisposed();
				// An empty string is allowed and is the default. Null is rejected.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				validationGroup = value;
			}
		}

		private bool ShouldSerializeValidationGroup()
		{
			return ValidationGroup != DefaultValidationGroup;
		}

		private void ResetValidationGroup()
		{
			ValidationGroup = DefaultValidationGroup;
		}

		/// <summary>
		/// Gets or sets the interval used for coercing the value.
		/// </summary>
		[Category("Behavior")]
		[Themeable(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("The interval used for coercing the value.")]
		public double CoercionInterval
		{
			get { ThrowIfControlDisposed(); return NumericControl.CoercionInterval; }
			set
			{
				ThrowIfControlDisposed();
				// Zero, infinities and NaN are all rejected here.
				if (value == 0.0 || double.IsInfinity(value) || double.IsNaN(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				NumericControl.CoercionInterval = value;
			}
		}

		private bool ShouldSerializeCoercionInterval()
		{
			return CoercionInterval != DefaultCoercionInterval;
		}

		private void ResetCoercionInterval()
		{
			CoercionInterval = DefaultCoercionInterval;
		}

		/// <summary>
		/// Gets or sets the base of the interval used for coercing the value.
		/// </summary>
		[Category("Behavior")]
		[Themeable(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("The base of the interval used for coercing the value.")]
		public double CoercionIntervalBase
		{
			get { ThrowIfControlDisposed(); return NumericControl.CoercionIntervalBase; }
			set
			{
				ThrowIfControlDisposed();
				// Only infinities are rejected. Zero is valid here and is the default base.
				if (double.IsInfinity(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				NumericControl.CoercionIntervalBase = value;
			}
		}

		private bool ShouldSerializeCoercionIntervalBase()
		{
			return CoercionIntervalBase != DefaultCoercionIntervalBase;
		}

		private void ResetCoercionIntervalBase()
		{
			CoercionIntervalBase = DefaultCoercionIntervalBase;
		}

		/// <summary>
		/// Gets or sets the mode used to coerce the value of the control.
		/// </summary>
		[Category("Behavior")]
		[TypeConverter("NationalInstruments.UI.Converters.NumericEditCoercionModeConverter, NationalInstruments.UI, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
		[Themeable(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("The mode used to coerce the value of the control.")]
		public NumericCoercionMode CoercionMode
		{
			get { ThrowIfControlDisposed(); return NumericControl.CoercionMode; }
			set
			{
				ThrowIfControlDisposed();
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				NumericControl.CoercionMode = value;
			}
		}

		private bool ShouldSerializeCoercionMode()
		{
			// A different instance with the same settings as the default still counts as changed,
			// because this compares references.
			return !ReferenceEquals(CoercionMode, DefaultCoercionMode);
		}

		private void ResetCoercionMode()
		{
			CoercionMode = DefaultCoercionMode;
		}

		/// <summary>
		/// Gets or sets the mode used to format the value of the control.
		/// </summary>
		[Description("The mode used to format the value of the control.")]
		[Category("Behavior")]
		public NumericFormatMode FormatMode
		{
			get { ThrowIfControlDisposed(); return formatMode; }
			set
			{
				ThrowIfControlDisposed();
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				formatMode = value;
			}
		}

		private bool ShouldSerializeFormatMode()
		{
			return !FormatMode.Equals(DefaultFormatMode);
		}

		private void ResetFormatMode()
		{
			FormatMode = DefaultFormatMode;
		}

		/// <summary>
		/// Gets the <seealso cref="Value"/> formatted based upon the <seealso cref="FormatMode"/> property's value. This property is read-only.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FormattedValue
		{
			get { ThrowIfControlDisposed(); return GetFormattedValue(); }
		}

		/// <summary>
		/// Gets or sets a value indicating the interaction modes supported by the control.
		/// </summary>
		[Category("Behavior")]
		[Themeable(false)]
		[Description("The user interactions that are supported by the control.")]
		public NumericEditWebInteractionMode InteractionMode
		{
			get { ThrowIfControlDisposed(); return interactionMode; }
			set
			{
				ThrowIfControlDisposed();
				// Values that are not named members of the enum are rejected, even though the cast
				// to the enum type would accept them.
				if (!Enum.IsDefined(typeof(NumericEditWebInteractionMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NumericEditWebInteractionMode));
				}
				interactionMode = value;
			}
		}

		private bool ShouldSerializeInteractionMode()
		{
			return InteractionMode != DefaultInteractionMode;
		}

		private void ResetInteractionMode()
		{
			InteractionMode = DefaultInteractionMode;
		}

		/// <summary>
		/// Gets or sets the horizontal alignment of the text in the numeric edit.
		/// </summary>
		[Category("Appearance")]
		[Description("The horizontal alignment of the text in the numeric edit.")]
		public HorizontalAlign TextAlign
		{
			get { ThrowIfControlDisposed(); return textAlign; }
			set
			{
				ThrowIfControlDisposed();
				if (!Enum.IsDefined(typeof(HorizontalAlign), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(HorizontalAlign));
				}
				textAlign = value;
			}
		}

		private bool ShouldSerializeTextAlign()
		{
			return TextAlign != DefaultTextAlign;
		}

		private void ResetTextAlign()
		{
			TextAlign = DefaultTextAlign;
		}

		/// <summary>
		/// Gets or sets the behavior of the control when the value is out of range.
		/// </summary>
		[Category("Behavior")]
		[Themeable(false)]
		[Description("The behavior of the control when the value is out of range.")]
		public NumericOutOfRangeMode OutOfRangeMode
		{
			get { ThrowIfControlDisposed(); return NumericControl.OutOfRangeMode; }
			set
			{
				ThrowIfControlDisposed();
				if (!Enum.IsDefined(typeof(NumericOutOfRangeMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NumericOutOfRangeMode));
				}
				NumericControl.OutOfRangeMode = value;
			}
		}

		private bool ShouldSerializeOutOfRangeMode()
		{
			return OutOfRangeMode != DefaultOutOfRangeMode;
		}

		private void ResetOutOfRangeMode()
		{
			OutOfRangeMode = DefaultOutOfRangeMode;
		}

		/// <summary>
		/// Gets or sets the minimum and maximum <seealso cref="Value"/>s.
		/// </summary>
		[Category("Behavior")]
		[Themeable(false)]
		[Editor("NationalInstruments.UI.Internal.Design.RangeWithInfinityEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("The minimum and maximum values of the control.")]
		public Range Range
		{
			get { ThrowIfControlDisposed(); return NumericControl.Range; }
			set
			{
				ThrowIfControlDisposed();
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("Range");
				}
				if (value == NationalInstruments.UI.Range.Empty)
				{
					// Range.Empty is rejected as well as null, so the range always has bounds to
					// clamp against. The default is Range.All.
					throw ExceptionBuilderBase.InvalidArgument("Range", String.Format(CultureInfo.CurrentCulture, "{0} must not be {1}.", "Range", "Range.Empty"));
				}
				NumericControl.Range = value;
			}
		}

		private bool ShouldSerializeRange()
		{
			return !Range.Equals(DefaultRange);
		}

		private void ResetRange()
		{
			Range = DefaultRange;
		}

		/// <summary>
		/// Gets or sets a double precision floating point values within the control's <seealso cref="Range"/>.
		/// </summary>
		[Category("Appearance")]
		[Bindable(true, BindingDirection.TwoWay)]
		[Themeable(false)]
		[Description("The value of the control.")]
		public double Value
		{
			get { ThrowIfControlDisposed(); return NumericControl.Value; }
			set { ThrowIfControlDisposed();  SetValue(value, Action.Code); }
		}

		private bool ShouldSerializeValue()
		{
			return Value != DefaultValue;
		}

		private void ResetValue()
		{
			Value = DefaultValue;
		}

		/// <summary>
		/// Overrides the <see cref="WebControl.Width"/> property and gets or sets the width of the control.
		/// </summary>
		[Category("Layout")]
		[Description("A unit that represents the width of the numeric edit. Overrides the WebControl.Width property.")]
		[DefaultValue(typeof(Unit), DefaultWidth)]
		public override Unit Width
		{
			get { return base.Width; }
			set { base.Width = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control is enabled.
		/// </summary>
		[Bindable(false)]
		public override bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control is visible.
		/// </summary>
		[Bindable(false)]
		public override bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		/// <summary>
		/// Gets the mouse cursors to use while interacting with the numeric edit control. This property is read-only.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[Description("The mouse cursors used for different interactions with the numeric edit control.")]
		public NumericEditWebInteractionMouseCursors InteractionMouseCursors
		{
			get
			{
				ThrowIfControlDisposed();
				return interactionMouseCursors;
			}
		}
		#endregion Public Properties

		#region Events

		/// <summary>
		/// Occurs after the numeric edit value has changed.
		/// </summary>
		[Category("Action")]
		[Description("Occurs after the numeric edit value has changed.")]
		public event AfterChangeNumericValueEventHandler AfterChangeValue
		{
			add
			{
				ThrowIfControlDisposed();
				Events.AddHandler(AfterChangeValueEventKey, value);
			}
			remove
			{
				// Removing a handler does not check for disposal, so handlers can still be
				// detached after Dispose. Adding one after disposal throws.
				Events.RemoveHandler(AfterChangeValueEventKey, value);
			}
		}

		/// <summary>
		/// Raises the <seealso cref="AfterChangeValue"/> event.
		/// </summary>
		/// <param name="e">An <see cref="AfterChangeNumericValueEventArgs"/> that contains the event data.</param>
		protected virtual void OnAfterChangeValue(AfterChangeNumericValueEventArgs e)
		{
			var eventHandler = Events[AfterChangeValueEventKey] as AfterChangeNumericValueEventHandler;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		/// <summary>
		/// Occurs before the numeric edit value changes, allowing the change event to be cancelled.
		/// </summary>
		[Category("Action")]
		[Description("Occurs before the numeric edit value changes, allowing the change event to be cancelled.")]
		public event BeforeChangeNumericValueEventHandler BeforeChangeValue
		{
			add
			{
				ThrowIfControlDisposed();
				Events.AddHandler(BeforeChangeValueEventKey, value);
			}
			remove
			{
				Events.RemoveHandler(BeforeChangeValueEventKey, value);
			}
		}

		/// <summary>
		/// Raises the <seealso cref="BeforeChangeValue"/> event.
		/// </summary>
		/// <param name="e">A <see cref="BeforeChangeNumericValueEventArgs"/> that contains the event data.</param>
		protected virtual void OnBeforeChangeValue(BeforeChangeNumericValueEventArgs e)
		{
			var eventHandler = Events[BeforeChangeValueEventKey] as BeforeChangeNumericValueEventHandler;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		#endregion Events

		#region Public Methods

		/// <summary>
		/// Releases the all resources used by this WebControl.
		/// </summary>
		public sealed override void Dispose()
		{
			try
			{
				// Only the first call runs Dispose(true) and suppresses finalization. The finally
				// block makes sure base.Dispose runs on every call, even if Dispose(true) throws.
				if (!IsDisposed)
				{
					Dispose(true);
					GC.SuppressFinalize(this);
				}
			}
			finally 
			{
				base.Dispose();
			}
		}

		/// <summary>
		/// Returns a string that represents the control and its value.
		/// </summary>
		/// <returns>A string containing the type name and the value of the control.</returns>
		public override string ToString()
		{
			ThrowIfControlDisposed();
			return String.Format(CultureInfo.CurrentCulture, "{0}: Value={1}", GetType().Name, Value);
		}

		/// <summary>
		/// Moves on to next value in the sequence of values.
		/// </summary>
		/// <returns>A boolean indicating whether the sequence of valus has run out.</returns>
		public bool MoveNext()
		{
			return NumericControl.MoveNext();
		}

		/// <summary>
		/// Moves back to the previous value in the sequence of values.
		/// </summary>
		/// <returns>A boolean indicating whether the sequence of values has been reset.</returns>
		public bool MovePrevious()
		{
			return NumericControl.MovePrevious();
		}

		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// Releases the resources used by this WebControl.
		/// </summary>
		/// <param name="disposing">A boolean value indicating whether the object is being disposed.</param>
		protected virtual void Dispose(bool disposing)
		{
			// Only disposing == true sets the flag, so the finalizer's Dispose(false) call leaves
			// IsDisposed unchanged.
			if (disposing && !IsDisposed)
			{
				isDisposed = true;
			}
		}

		/// <summary>
		/// Gets the service object of the specified type from the control, its site or the site of its page.
		/// </summary>
		/// <param name="serviceType">The type of service object to get.</param>
		/// <returns>The service object, or null if there is none.</returns>
		protected virtual object GetService(Type serviceType)
		{
			object service = null;
			if (serviceType != null)
			{
				// The control returns itself when it implements the requested type. Otherwise it
				// asks its own Site, then the page's Site. A null serviceType gives null.
				if (serviceType.IsInstanceOfType(this))
				{
					service = this;
				}
				else if (Site != null)
				{
					service = Site.GetService(serviceType);
				}

				if (service == null && Page != null && Page.Site != null)
				{
					service = Page.Site.GetService(serviceType);
				}
			}
			return service;
		}

		/// <summary>
		/// Gets the HTML tag key that corresponds to this web server control.
		/// </summary>
		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Input; }
		}

		/// <summary>
		/// Returns the object that provides a container for the child controls.
		/// </summary>
		/// <returns>The current control instance for which <see cref="EmptyControlCollection"/> is to create the collection. This is always this object.</returns>
		protected override ControlCollection CreateControlCollection()
		{
			// An EmptyControlCollection throws when a child is added, because the rendered input
			// tag cannot hold child markup.
			return new EmptyControlCollection(this);
		}

		/// <summary>
		/// Raises the <seealso cref="IRefreshCallbackEventHandler.RaiseRefreshCallbackEvent"/> event.
		/// Gets us the refresh result object which is returned to the client.
		/// </summary>
		/// <returns>The result of the refresh callback.</returns>
		protected virtual RefreshCallbackResult RaiseRefreshCallbackEvent()
		{
			// The refresh result carries the same formatted text, hidden field id and persisted
			// value that a normal render produces.
			return RefreshCallbackResult.CreateValueResult(
				ClientID, GetFormattedValue(), WebControlHelper.GetHiddenFieldId(this), GetPersistedValue());
		}

		/// <summary>
		/// Loads the post data of the numeric edit and returns a value indicating whether the state has changed since the last postback.
		/// </summary>
		/// <param name="postDataKey">A object that specifies the post data key for this control.</param>
		/// <param name="postCollection">A collection that contains the form fields on the current HTTP request.</param>
		/// <returns>True if the post data indicates the value of the numeric edit has changed; false otherwise.</returns>
		protected virtual bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			bool valueModified = false;

			if (postCollection != null) 
			{
				string postValue = postCollection[WebControlHelper.GetHiddenFieldId(this)];
				double newPostValue;

				// The value is read from the hidden field registered in OnPreRender, not from
				// postDataKey. Text that fails to parse, or that equals the current Value, returns
				// false, so neither change event is raised.
				if (FormatMode.TryParse(postValue, out newPostValue) && (Value != newPostValue))
				{
					var beforeChangeArgs = new BeforeChangeNumericValueEventArgs(Value, newPostValue, ClientChangeAction, false);
					OnBeforeChangeValue(beforeChangeArgs);
					
					// When a handler cancels, false is returned and ASP.NET skips
					// RaisePostDataChangedEvent for this control.
					if (!beforeChangeArgs.Cancel)
					{
						// The old value is saved before SetValue changes it, so the after-change
						// event can report the change from this value.
						lastBeforeChangeValue = Value;
						SetValue(newPostValue, ClientChangeAction);
						valueModified = true;
					}
				}
			}
			return valueModified;
		}

		/// <summary>
		/// Raises the <seealso cref="IPostBackDataHandler.RaisePostDataChangedEvent"/> notification.
		/// </summary>
		protected virtual void RaisePostDataChangedEvent()
		{
			// This only runs after LoadPostData returned true for this request, and that path
			// always sets lastBeforeChangeValue first, so it holds the value from before the post.
			// Nothing else sets it.
			var eventArgs = new AfterChangeNumericValueEventArgs(lastBeforeChangeValue.Value, Value, ClientChangeAction);
			OnAfterChangeValue(eventArgs);

			// Page validation runs only when AutoPostBack and CausesValidation are both set. An
			// empty ValidationGroup validates the page's default group.
			if (AutoPostBack && CausesValidation)
			{
				if (Page != null)
				{
					Page.Validate(ValidationGroup);
				}
			}
		}

		/// <summary>
		/// Raises the <seealso cref="ICallbackEventHandler.RaiseCallbackEvent"/> event to the server.
		/// </summary>
		protected virtual void RaiseCallbackEvent(string eventArgument)
		{
			// Only the argument is stored here. Parsing and the change events happen in
			// GetCallbackResult.
			callbackEventArgument = eventArgument;
		}

		/// <summary>
		/// Returns the results of a callback event that targets a control.
		/// </summary>
		/// <returns>The result of a callback.</returns>
		protected virtual string GetCallbackResult()
		{
			double newValue;

			// CallbackEventArgument is stored by RaiseCallbackEvent, which ASP.NET calls before
			// GetCallbackResult in the same callback. A null or unparseable argument leaves Value
			// unchanged.
			if (Editable && CallbackEventArgument != null && FormatMode.TryParse(CallbackEventArgument, out newValue))
			{
				double oldValue = Value;
				var beforeChangeArgs = new BeforeChangeNumericValueEventArgs(oldValue, newValue, ClientChangeAction, false);

				OnBeforeChangeValue(beforeChangeArgs);
				
				if (!beforeChangeArgs.Cancel)
				{
					SetValue(newValue, ClientChangeAction);
					var afterModifyingValueArgs = new AfterChangeNumericValueEventArgs(oldValue, Value, ClientChangeAction);
					OnAfterChangeValue(afterModifyingValueArgs);
				}
			}

			// The result is built even when parsing failed or a handler cancelled, so the client
			// always receives the current server value and its persisted form.
			string scriptReference = WebControlHelper.GetBehaviorName(this);
			string uniqueId = UniqueID;
			string formattedValue = GetFormattedValue();
			string hiddenFieldId = WebControlHelper.GetHiddenFieldId(this);
			string persistedValue = GetPersistedValue();

			return ClientScripts.NumericEditClientScripts.JoinArguments(scriptReference, uniqueId, formattedValue, hiddenFieldId, persistedValue);
		}
		#endregion Protected Methods

		#region Private Methods

		private void ThrowIfControlDisposed()
		{
			// In design mode this never throws, so the designer can still read and set properties
			// after disposal.
			if (!DesignMode && IsDisposed)
			{
				throw ExceptionBuilderBase.ObjectDisposed(this);
			}
		}

		#region Serialization Support

		/// <summary>
		/// Registers the client-side state and scripts of the control before it is rendered.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			// The client object and server behavior state are created only while the control is
			// enabled.
			if (!DesignMode && UsesClientSupport)
			{
				WebControlHelper.RegisterClientSupportScript(this);
			}

			if (UsesBehaviorSupport)
			{
				WebControlHelper.RegisterBehaviorScript(this, Context);
			}

			if (Page != null && Page.ClientScript != null)
			{
				// The persisted form of Value goes in a hidden field on every render. LoadPostData
				// reads this field back, so FormatMode must be able to parse what the Persistence
				// state produces.
				ScriptManager.RegisterHiddenField(this, WebControlHelper.GetHiddenFieldId(this), GetPersistedValue());

				// Re-attach the client behavior to the control upon asynchronous postback.
				if (CanUseClientBehavior)
				{
					ScriptManager.RegisterStartupScript(this, typeof(NumericEdit), WebControlHelper.GetBehaviorId(this), BehaviorScripts.NumericEditScripts.BuildNumericEditScript(this), true);
				}
			}
		}

		/// <summary>
		/// Renders the control to the specified HTML writer.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			if (Page != null)
			{
				// This throws unless the control sits inside a server form, which is needed for
				// the hidden field and the postback.
				Page.VerifyRenderingInServerForm(this);
			}
			base.Render(writer);

			// The design-state XML is rendered right after the input tag, and only when the client
			// behavior can be used.
			if (CanUseClientBehavior)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Id, WebControlHelper.GetXmlFieldId(this));
				writer.RenderBeginTag(HtmlTextWriterTag.Xml);
				WriteClientDesignState(writer);
				writer.RenderEndTag();
			}
		}

		/// <summary>
		/// Writes the client design state of the control as XML.
		/// </summary>
		/// <param name="writer">TextWriter to write into.</param>
		private void WriteClientDesignState(TextWriter writer)
		{
			WriteClientDesignState(writer, String.Empty);
		}

		/// <summary>
		/// Writes the client design state of the control as XML.
		/// </summary>
		/// <param name="writer">TextWriter to write into.</param>
		/// <param name="reserved">Not used.</param>
		private void WriteClientDesignState(TextWriter writer, string reserved)
		{
			// In design mode, or without a Page, the Xml element is still rendered but stays
			// empty.
			if (!DesignMode && Page != null)
			{
				var settings = new XmlWriterSettings();
				// The XML declaration is left out so the fragment can sit inline in the page.
				settings.OmitXmlDeclaration = true;
				using (XmlWriter xmlWriter = XmlWriter.Create(writer, settings))
				{
					xmlWriter.WriteStartElement("NumericEdit");
					xmlWriter.WriteAttributeString("Cursor", InteractionMouseCursors.GetInteractionCursor(InteractionMode));
					xmlWriter.WriteEndElement();
					xmlWriter.Close();
				}
			}
		}

		/// <summary>
		/// Adds IStateManager tracking support - tracks changes to the state of the object.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();

			if (changes == null)
			{
				// The baseline is captured only once, on the first call, so later SaveViewState
				// calls compare against the state from when tracking began.
				changes = ViewStateData.CaptureState(this);
			}
		}

		/// <summary>
		/// Saves the state of the control's properties for the view state.
		/// </summary>
		protected override object SaveViewState()
		{
			ViewStateData newChanges = ViewStateData.CaptureState(this);

			if (changes != null)
			{
				// Only properties that differ from the baseline are kept, so values set before
				// tracking started are not written to view state again.
				newChanges.PruneAgainst(changes);
			}

			return newChanges.ToPair();
		}

		/// <summary>
		/// Restores the state of the control's properties from the saved view state.
		/// </summary>
		protected override void LoadViewState(object savedState)
		{
			ViewStateData loadedChanges = ViewStateData.FromPair(savedState);
			if (loadedChanges != null)
			{
				try
				{
					// Restored properties are applied between BeginInit and EndInit. The finally
					// block makes sure EndInit runs even when applying one of them throws.
					NumericControl.BeginInit();
					loadedChanges.ApplyState(this);
				}
				finally
				{
					NumericControl.EndInit();
				}
			}
			else
			{
				// When the saved state is not a ViewStateData pair, it is passed to the base
				// class unchanged.
				base.LoadViewState(savedState);
			}
		}
		#endregion Serialization Support

		#endregion Private Methods

		#region Private Properties

		private bool UsesClientSupport
		{
			get { return Enabled; }
		}

		private bool UsesBehaviorSupport
		{
			get { return Enabled; }
		}

		private bool CanUseClientBehavior
		{
			// Client behavior needs the control to be enabled and a browser adapter category of at
			// least CompactFramework.
			get { return Enabled && (BrowserHelper.GetIEVersion(Context) >= ClientCapabilityLevel.IExplore5); }
		}

		private bool SupportsRichClientInteraction
		{
			get { return Editable && BrowserHelper.SupportsAjaxCallbacks(Page); }
		}

		private bool Editable
		{
			// Editable requires both Enabled and an InteractionMode other than Disabled.
			get { return Enabled && InteractionMode != NumericEditWebInteractionMode.Disabled; }
		}

		private NumericControl NumericControl
		{
			get { return numericControl; }
		}

		private string CallbackEventArgument
		{
			get { return callbackEventArgument; }
		}
		#endregion Private Properties

		#region Private Control Rendering Methods
		/// <summary>
		/// Adds any HTML attributes that have been set for the Web server control to the specified HTML writer.
		/// </summary>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);

			if (writer != null)
			{
				RenderNameAndValueAttribute(writer);
				RenderTextAlignAttribute(writer);

				// A disabled control gets neither handlers nor readonly. When Enabled is true but
				// InteractionMode is Disabled, the box is rendered readonly instead.
				if (Enabled)
				{
					if (Editable)
					{
						RenderClientAttribute(writer);
					}
					else
					{
						RenderReadOnlyAttribute(writer);
					}
				}
			}
		}

		/// <summary>
		/// Renders the NumericEdit's Name and Value attributes.
		/// </summary>
		/// <param name="writer"></param>
		private void RenderNameAndValueAttribute(HtmlTextWriter writer)
		{
			if (writer != null)
			{
				if (UniqueID != null)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
				}
				writer.AddAttribute(HtmlTextWriterAttribute.Type, s_htmlAttributeType);
				// The value attribute holds the display format. The persisted form travels
				// separately in the hidden field.
				writer.AddAttribute(HtmlTextWriterAttribute.Value, GetFormattedValue());
			}
		}

		/// <summary>
		/// Renders the control's TextAlign information.
		/// </summary>
		/// <param name="writer">HtmlTextWriter to render into.</param>
		private void RenderTextAlignAttribute(HtmlTextWriter writer)
		{
			// NotSet writes no style, so the text alignment comes from the page's CSS.
			if (writer != null && textAlign != HorizontalAlign.NotSet)
			{
				switch (textAlign)
				{
					case HorizontalAlign.Center:
						writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, s_htmlTextAlignCenter);
						break;

					case HorizontalAlign.Justify:
						writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, s_htmlTextAlignJustify);
						break;

					case HorizontalAlign.Left:
						writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, s_htmlTextAlignLeft);
						break;

					case HorizontalAlign.Right:
						writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, s_htmlTextAlignRight);
						break;
				}
			}
		}

		/// <summary>
		/// Renders the read-only attribute.
		/// </summary>
		/// <param name="writer">HtmlTextWriter to render into.</param>
		private static void RenderReadOnlyAttribute(HtmlTextWriter writer)
		{
			if (writer != null)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, s_htmlReadOnly);
			}
		}

		/// <summary>
		/// Renders the control's client side event handlers to support editing behaviors.
		/// </summary>
		/// <param name="writer">HtmlTextWriter to render into.</param>
		private void RenderClientAttribute(HtmlTextWriter writer)
		{
			if (writer != null && !DesignMode)
			{
				writer.AddAttribute(s_htmlOnFocus, ClientScripts.NumericEditClientScripts.BuildOnFocusScript(this));

				if (Page != null)
				{
					// AutoPostBack takes precedence. The callback path is used only when
					// AutoPostBack is off and rich client interaction is supported. Otherwise
					// onchange stays on the client.
					if (AutoPostBack)
					{
						PostBackOptions postBack = BuildPostBackOptions();
						string postBackEventReference = Page.ClientScript.GetPostBackEventReference(postBack);

						writer.AddAttribute(HtmlTextWriterAttribute.Onchange, ClientScripts.NumericEditClientScripts.BuildOnChangeWithScript(this, postBackEventReference));
						writer.AddAttribute(s_htmlOnKeyPress, s_onKeyPressGetEndIfAutoPost);
					}
					else if (SupportsRichClientInteraction)
					{
						string callbackTargetControlString = WebControlHelper.QuoteString(ClientID);
						string clientCallbackString = ClientScripts.NumericEditClientScripts.BuildCallbackArgumentScript(this);
						string callbackEventReference = Page.ClientScript.GetCallbackEventReference(this, clientCallbackString, s_onCallbackSuccessJSHandler, callbackTargetControlString);

						writer.AddAttribute(s_htmlOnKeyPress, s_onKeyPressWithClientCallback);
						writer.AddAttribute(HtmlTextWriterAttribute.Onchange, ClientScripts.NumericEditClientScripts.BuildOnChangeWithScript(this, callbackEventReference));
					}
					else
					{
						writer.AddAttribute(HtmlTextWriterAttribute.Onchange, ClientScripts.NumericEditClientScripts.BuildOnChangeScript(this));
					}
				}
			}
		}

		/// <summary>
		/// Builds the post back options from this control to be posted back to the server.
		/// </summary>
		/// <returns></returns>
		private PostBackOptions BuildPostBackOptions()
		{
			var postBack = new PostBackOptions(this, String.Empty);
			// Validation is requested on the client only when CausesValidation is set, and it uses
			// the same group that RaisePostDataChangedEvent validates.
			if (CausesValidation)
			{
				postBack.PerformValidation = true;
				postBack.ValidationGroup = ValidationGroup;
			}

			// For full postbacks, build out postback options
			if (Page.Form != null)
			{
				// Need to enable autopostback and keep track of focus
				postBack.AutoPostBack = true;
				postBack.TrackFocus = true;
			}

			return postBack;
		}
		#endregion Private Control Rendering Methods

		#region Payload Methods

		private void SetValue(double newValue, Action action)
		{
			// Values set from code skip this clamp. Any other action is limited to Range first.
			if (action != Action.Code)
			{
				newValue = CoerceValueToRange(newValue);
			}

			NumericControl.SetValue(newValue, action);
		}

		private string GetPersistedValue()
		{
			return GetPreviousFormattedValue(NumericFormatState.Persistence);
		}

		private string GetFormattedValue()
		{
			return GetPreviousFormattedValue(NumericFormatState.Value);
		}

		private string GetPreviousFormattedValue(NumericFormatState state)
		{
			// The Persistence state formats the hidden-field copy and the Value state formats the
			// text box text. Both start from the current Value.
			var formatModeArgs = new NumericFormatModeArgs(Value, state);

			return FormatMode.FormatValue(this, formatModeArgs);
		}

		// Limits the double precision floating point value that gets optionally assigned to the 
		// control's value property.
		private double CoerceValueToRange(double newValue)
		{
			// Example: with Range 0 to 10, 12 becomes 10 and -3 becomes 0. NaN fails both
			// comparisons and comes back unchanged.
			if (newValue < Range.Minimum)
			{
				newValue = Range.Minimum;
			}
			else if (newValue > Range.Maximum)
			{
				newValue = Range.Maximum;
			}

			return newValue;
		}
		#endregion Payload Methods

		#region Explicit Interface Implementations

		object IServiceProvider.GetService(Type serviceType)
		{
			return GetService(serviceType);
		}

		// This implementation defers to the above class method, to ensure that the client side code has a consistent method list invokable on the server.
		RefreshCallbackResult IRefreshCallbackEventHandler.RaiseRefreshCallbackEvent()
		{
			return RaiseRefreshCallbackEvent();
		}

		/// <summary>
		/// Loads the post data of the numeric edit and returns a value indicating whether the state has changed since the last postback.
		/// </summary>
		/// <param name="postDataKey">A object that specifies the post data key for this control.</param>
		/// <param name="postCollection">A collection that contains the form fields on the current HTTP request.</param>
		/// <returns>True if the post data indicates the value of the numeric edit has changed; false otherwise.</returns>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			return LoadPostData(postDataKey, postCollection);
		}

		/// <summary>
		/// Raises the <seealso cref="IPostBackDataHandler.RaisePostDataChangedEvent"/> notification.
		/// </summary>
		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			RaisePostDataChangedEvent();
		}

		/// <summary>
		/// Raises the <seealso cref="ICallbackEventHandler.RaiseCallbackEvent"/> event.
		/// </summary>
		void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
		{
			RaiseCallbackEvent(eventArgument);
		}

		/// <summary>
		/// Returns the results of a callback event that targets a control.
		/// </summary>
		/// <returns>The result of a callback.</returns>
		string ICallbackEventHandler.GetCallbackResult()
		{
			return GetCallbackResult();
		}
		#endregion
	}
}
