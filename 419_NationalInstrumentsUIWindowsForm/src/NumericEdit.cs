/*
 * A numeric spin-box control built on the Windows Forms UpDownBase that holds a double value,
 * shows it as formatted text and parses typed text back into that value. With no Source connected,
 * the value lives in an internal numeric helper that applies range and coercion rules; once a
 * Source is connected, every read and write goes to that source instead. Typed text flows through
 * ValidateText, which asks the format mode whether the change is acceptable, parses it and commits
 * it through ApplyValue, after which UpdateEditText reformats the result. Notifications from the
 * helper, the source and the inherited properties are funnelled into the Events list and a
 * PropertyChanged event. BeginInit and EndInit hold back Value and Source until initialization
 * ends.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using Restricted = NationalInstruments.Restricted;

namespace NationalInstruments.UI.WindowsForms
{
	/// <summary>Represents a Measurement Studio Windows Forms numeric edit control to display and edit numeric values.</summary>
	[
	Designer("NationalInstruments.UI.Internal.Design.WindowsForms.NumericEditDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")
	,
	DefaultEvent("AfterChangeValue")
	,
	DefaultProperty("Value")
	,
	Description("Represents a Measurement Studio Windows Forms numeric edit control to display and edit numeric values.")
	,
	LicenseProvider(typeof(NationalInstruments.UI.WindowsForms.Internal.WindowsFormsLicenseProvider))
	,
	ToolboxItem(true)
	]
	public class NumericEdit : UpDownBase, INumericControl, ISupportInitialize, ICloneable, INotifyPropertyChanged
	{
		/// <summary>
		/// All three interaction flags are on by default. The Buttons flag drives button
		/// visibility, the Text flag drives the text box's ReadOnly state, and the ArrowKeys flag
		/// is checked in OnKeyDown.
		/// </summary>
		private const NumericEditInteractionModes DefaultInteractionMode = NumericEditInteractionModes.Buttons | NumericEditInteractionModes.Text | NumericEditInteractionModes.ArrowKeys;
		private const double DefaultCoercionInterval = 1d;
		private const double DefaultCoercionIntervalBase = 0d;
		private const double DefaultValue = 0d;
		private const NumericEditValidationMode DefaultValidationMode = NumericEditValidationMode.ValidateOnEnterOrLeave;
		private const NumericOutOfRangeMode DefaultOutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
		private const LeftRightAlignment DefaultUpDownAlign = LeftRightAlignment.Right;
		private const bool DefaultImmediateUpdates = false;

		/// <summary>
		/// Holds the value, range and coercion settings while no source is attached. Its
		/// PropertyChanged, BeforeChangeValue and AfterChangeValue events are re-raised as this
		/// control's events.
		/// </summary>
		private Restricted.NumericControl numericControl;
		private NumericFormatMode formatMode;
		private NumericEditInteractionModes interactionMode;
		/// <summary>
		/// When non-null, Value reads and writes, stepping and range clamping of user input all go
		/// to this object rather than to numericControl. Its handlers are added in AttachSource and
		/// removed in DetachSource.
		/// </summary>
		private INumericValueSource source;
		private NumericEditValidationMode validationMode;
		private bool immediateUpdates;
		/// <summary>
		/// Set during Dispose when the control still has a Site. While it is true,
		/// ThrowExceptionIfDisposed and OnLayout do not treat the control as disposed.
		/// </summary>
		private bool disposedWhileSited;
		private Restricted.NotifyContextChanged notifyContextChanged;
		private NumericEditInteractionMouseCursors interactionMouseCursors;
		/// <summary>
		/// The text last shown or accepted. ValidateText uses it as the old text of a change, and
		/// OnTextChanged and OnMouseUp mark the text dirty only when the text box differs from it.
		/// </summary>
		private string lastText;
		/// <summary>
		/// The base class's child text box and button control. The constructor finds them by type
		/// among Controls rather than creating them.
		/// </summary>
		private TextBox textBox;
		private Control upDownButtons;
		/// <summary>
		/// Mirrors the Buttons interaction flag. When false, UpButton, DownButton and OnMouseWheel
		/// do nothing, and LayoutChildControls hides the buttons and widens the text box.
		/// </summary>
		private bool buttonsVisible;
		/// <summary>
		/// Re-entrancy guard raised for the whole of LayoutChildControls. Resizing children there
		/// triggers resize and layout handlers, and this flag makes them skip instead of laying out
		/// again.
		/// </summary>
		private bool isLayingOut;
		/// <summary>
		/// Records whether the user assigned a Cursor, so ResetCursorOnMouseLeave knows whether to
		/// restore customCursor or fall back to the default once interaction cursors have replaced
		/// it.
		/// </summary>
		private bool hasCustomCursor;
		private bool isOverUpDownButtons;
		/// <summary>
		/// True when the text box may hold text that has not yet been committed to the value.
		/// ValidateText and the Value getter do nothing about text unless this is set.
		/// </summary>
		private bool textDirty;
		private bool isInitializing;
		/// <summary>
		/// Source and Value assigned between BeginInit and EndInit are parked here. DefaultSource
		/// (null) and NaN serve as the markers for nothing pending.
		/// </summary>
		private INumericValueSource pendingSource;
		private double pendingValue;
		/// <summary>
		/// The visual-styles setting is read once, on the first layout, and cached in
		/// renderWithVisualStyles for every later layout.
		/// </summary>
		private bool visualStylesChecked;
		private bool renderWithVisualStyles;
		private System.Windows.Forms.Cursor customCursor;
		/// <summary>
		/// Keyed by property name and holding one PropertyBinding per inherited property while base
		/// property-changed events are enabled.
		/// </summary>
		private Hashtable basePropertyBindings;

		/// <summary>
		/// Raises PropertyChanged only for keys whose name matches a property that TypeDescriptor
		/// reports on this control. Any other key is silently ignored.
		/// </summary>
		private void RaisePropertyChanged(Restricted.PropertyKey propertyKey)
		{
			string propertyName = GetPropertyName(propertyKey);
			if (propertyName != null)
			{
				RaisePropertyChangedEvent(new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Internal so that BasePropertyRelay can raise PropertyChanged on its owner. The handler
		/// is read from the Events list under the PropertyChangedEvent key.
		/// </summary>
		internal void RaisePropertyChangedEvent(PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler handler = Events[PropertyChangedEvent] as PropertyChangedEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Second subscriber to the helper's PropertyChanged event. The first subscriber raises the
		/// specific *Changed events, while this one turns the same notification into a
		/// PropertyChanged event carrying the public property name.
		/// </summary>
		private void OnNumericControlNotifyPropertyChanged(object sender, Restricted.PropertyChangedEventArgs e)
		{
			OnIPropertyChangedInternal(e.PropertyKey);
		}

		internal virtual void OnIPropertyChangedInternal(Restricted.PropertyKey propertyKey)
		{
			string propertyName = GetPropertyName(propertyKey);
			if (propertyName != null)
			{
				OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Returns the key's name only when this control has a property descriptor of that name,
		/// and null otherwise, so callers raise nothing for properties the control does not expose.
		/// </summary>
		internal virtual string GetPropertyName(Restricted.PropertyKey propertyKey)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);
			if (properties[propertyKey.PropertyName] != null)
			{
				return propertyKey.PropertyName;
			}
			return null;
		}

		/// <summary>
		/// Initialization order matters here. The child controls are found before anything lays out
		/// or sets text. numericControl is created before the CoercionInterval, Range, CoercionMode
		/// and Value setters, which all delegate to it. formatMode is assigned before Value,
		/// because the Value setter calls UpdateEditText, which formats through FormatMode.
		/// </summary>
		public NumericEdit()
		{
			// Validate throws if no valid license is granted for this type; the license it returns
			// is disposed straight away.
			LicenseManager.Validate(typeof(NumericEdit), this).Dispose();
			buttonsVisible = true;
			isLayingOut = false;
			hasCustomCursor = false;
			isOverUpDownButtons = false;
			textDirty = false;
			visualStylesChecked = false;
			renderWithVisualStyles = false;
			lastText = string.Empty;
			textBox = FindTextBox();
			upDownButtons = FindUpDownButtons();
			// Turning off the base class's arrow-key handling leaves Up and Down to OnKeyDown,
			// which honours the ArrowKeys interaction flag.
			base.InterceptArrowKeys = false;
			numericControl = new Restricted.NumericControl(this, true);
			formatMode = DefaultFormatMode;
			interactionMode = DefaultInteractionMode;
			source = null;
			validationMode = DefaultValidationMode;
			immediateUpdates = DefaultImmediateUpdates;
			CoercionInterval = DefaultCoercionInterval;
			CoercionIntervalBase = DefaultCoercionIntervalBase;
			this.Range = DefaultRange;
			CoercionMode = DefaultCoercionMode;
			Value = DefaultValue;
			OutOfRangeMode = DefaultOutOfRangeMode;
			base.UpDownAlign = DefaultUpDownAlign;
			isInitializing = false;
			pendingSource = DefaultSource;
			pendingValue = double.NaN;
			customCursor = null;
			interactionMouseCursors = new NumericEditInteractionMouseCursors();
			// These three helper events are relayed as this control's *Changed, BeforeChangeValue
			// and AfterChangeValue events, and Dispose removes them.
			numericControl.PropertyChanged += new Restricted.PropertyChangedEventHandler(OnNumericControlPropertyChanged);
			numericControl.BeforeChangeValue += new Restricted.BeforeChangeNumericControlValueEventHandler(OnNumericControlBeforeChangeValue);
			numericControl.AfterChangeValue += new Restricted.AfterChangeNumericControlValueEventHandler(OnNumericControlAfterChangeValue);
			// Child-control mouse events drive the interaction cursors and re-raise hover on this
			// control, since the children cover the whole client area.
			upDownButtons.MouseEnter += new EventHandler(OnUpDownButtonsMouseEnter);
			textBox.MouseEnter += new EventHandler(OnTextBoxMouseEnter);
			upDownButtons.MouseHover += new EventHandler(OnChildMouseHover);
			textBox.MouseHover += new EventHandler(OnChildMouseHover);
			disposedWhileSited = false;
			notifyContextChanged = new Restricted.NotifyContextChanged(this);
			// Added after notifyContextChanged exists, so helper property changes also surface as
			// PropertyChanged.
			numericControl.PropertyChanged += new Restricted.PropertyChangedEventHandler(OnNumericControlNotifyPropertyChanged);
			basePropertyBindings = new Hashtable();
		}

		/// <summary>
		/// Binds each public property whose declaring type is UpDownBase or one of its ancestors,
		/// so properties declared or overridden in this class are left out. The ContainsKey check
		/// means that a second call adds no duplicate bindings.
		/// </summary>
		private void AttachBaseProperties()
		{
			PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(this);
			foreach (System.Reflection.PropertyInfo property in GetType().GetProperties())
			{
				string name = property.Name;
				if (property.DeclaringType.IsAssignableFrom(typeof(UpDownBase)) && !basePropertyBindings.ContainsKey(name))
				{
					// Each binding gets its own relay, which forwards the property's change
					// notifications to this control's PropertyChanged event.
					basePropertyBindings[name] = new Internal.PropertyBinding(new BasePropertyRelay(this), this, descriptors[name]);
				}
			}
		}

		/// <summary>
		/// Detaches every binding and empties the table, so a later EnableBasePropertyChangedEvents
		/// call binds afresh.
		/// </summary>
		internal void DetachBaseProperties()
		{
			foreach (Internal.PropertyBinding binding in basePropertyBindings.Values)
			{
				binding.Detach();
			}
			basePropertyBindings.Clear();
		}

		/// <summary>
		/// Opt-in: inherited properties such as Font raise PropertyChanged only after this is
		/// called.
		/// </summary>
		public void EnableBasePropertyChangedEvents()
		{
			ThrowExceptionIfDisposed();
			AttachBaseProperties();
		}

		public void DisableBasePropertyChangedEvents()
		{
			ThrowExceptionIfDisposed();
			DetachBaseProperties();
		}

		private bool IsInitializing
		{
			get
			{
				return isInitializing;
			}
			set
			{
				isInitializing = value;
			}
		}

		/// <summary>
		/// The lock and the IsDisposed check keep the teardown to a single pass. disposedWhileSited
		/// is recorded first, so that designer-hosted calls made after disposal do not throw.
		/// Unsubscribing from the helper, the children and the source drops the references they
		/// hold back to this control, and DetachSource's result is not needed here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				lock (this)
				{
					if (!IsDisposed)
					{
						if (Site != null)
						{
							disposedWhileSited = true;
						}
						notifyContextChanged.Dispose();
						DisableBasePropertyChangedEvents();
						numericControl.PropertyChanged -= new Restricted.PropertyChangedEventHandler(OnNumericControlPropertyChanged);
						numericControl.BeforeChangeValue -= new Restricted.BeforeChangeNumericControlValueEventHandler(OnNumericControlBeforeChangeValue);
						numericControl.AfterChangeValue -= new Restricted.AfterChangeNumericControlValueEventHandler(OnNumericControlAfterChangeValue);
						upDownButtons.MouseEnter -= new EventHandler(OnUpDownButtonsMouseEnter);
						textBox.MouseEnter -= new EventHandler(OnTextBoxMouseEnter);
						upDownButtons.Dispose();
						textBox.Dispose();
						DetachSource(numericControl.Value);
					}
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every public member calls this first. It throws only when the control is disposed, is
		/// not in design mode and was not disposed while sited.
		/// </summary>
		protected void ThrowExceptionIfDisposed()
		{
			if (!disposedWhileSited && !DesignMode && IsDisposed)
			{
				throw Restricted.ExceptionBuilderBase.ObjectDisposed(this);
			}
		}

		/// <summary>
		/// The setter assigns only when the colour differs, so OnBackColorChanged and its
		/// PropertyChanged event fire only on a real change.
		/// </summary>
		[Description("The background color of the control.")]
		[Category("Appearance")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public override Color BackColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return base.BackColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (BackColor != value)
				{
					base.BackColor = value;
				}
			}
		}

		/// <summary>
		/// The designer finds the ShouldSerialize/Reset pairs by name. BackColor is written out
		/// only when it differs from SystemColors.Window.
		/// </summary>
		private bool ShouldSerializeBackColor()
		{
			return BackColor != DefaultBackColorValue;
		}

		public override void ResetBackColor()
		{
			BackColor = DefaultBackColorValue;
		}

		/// <summary>
		/// PropertyChanged is raised after the base BackColorChanged event, so BackColorChanged
		/// handlers run first.
		/// </summary>
		protected override void OnBackColorChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			base.OnBackColorChanged(e);
			OnPropertyChanged(new PropertyChangedEventArgs("BackColor"));
		}

		[Category("Appearance")]
		[Description("The foreground color of the control.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public override Color ForeColor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return base.ForeColor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (ForeColor != value)
				{
					base.ForeColor = value;
				}
			}
		}

		/// <summary>
		/// ForeColor is written out only when it differs from SystemColors.WindowText.
		/// </summary>
		private bool ShouldSerializeForeColor()
		{
			return ForeColor != DefaultForeColorValue;
		}

		public override void ResetForeColor()
		{
			ForeColor = DefaultForeColorValue;
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			OnPropertyChanged(new PropertyChangedEventArgs("ForeColor"));
		}

		/// <summary>
		/// Null is rejected. On a change the text is reformatted at once in the Display state,
		/// whether or not the control has focus, and then PropertyChanged and FormatModeChanged are
		/// raised in that order.
		/// </summary>
		[Description("The mode used to format the value of the control.")]
		[Category("Behavior")]
		public NumericFormatMode FormatMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return formatMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw Restricted.ExceptionBuilderBase.ArgumentNull("value");
				}
				if (formatMode != value)
				{
					formatMode = value;
					NumericFormatModeArgs args = new NumericFormatModeArgs(Value, NumericFormatState.Display);
					SetDisplayText(FormatMode.FormatValue(this, args));
					RaisePropertyChanged(FormatModePropertyKey);
					OnFormatModeChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The comparison uses Equals against the single static default instance, not a reference
		/// check.
		/// </summary>
		private bool ShouldSerializeFormatMode()
		{
			return !FormatMode.Equals(DefaultFormatMode);
		}

		private void ResetFormatMode()
		{
			FormatMode = DefaultFormatMode;
		}

		/// <summary>
		/// Each flag has its own effect. Buttons shows or hides the buttons through a relayout,
		/// Text sets the text box's ReadOnly state, and ArrowKeys is read later by OnKeyDown. For
		/// example, setting only Text and ArrowKeys hides the buttons, which also disables
		/// UpButton, DownButton and the mouse wheel, while leaving typing and arrow keys working.
		/// </summary>
		[Category("Behavior")]
		[Description("The user interactions that are supported by the numeric edit control.")]
		public NumericEditInteractionModes InteractionMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return interactionMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (interactionMode != value)
				{
					interactionMode = value;
					if ((interactionMode & NumericEditInteractionModes.Buttons) == NumericEditInteractionModes.Buttons)
					{
						ShowButtons();
					}
					else
					{
						HideButtons();
					}
					UpdateTextBoxReadOnly();
					RaisePropertyChanged(InteractionModePropertyKey);
					OnInteractionModeChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The text box is writable only while the Text flag is set.
		/// </summary>
		private void UpdateTextBoxReadOnly()
		{
			if ((interactionMode & NumericEditInteractionModes.Text) == NumericEditInteractionModes.Text)
			{
				textBox.ReadOnly = false;
				return;
			}
			textBox.ReadOnly = true;
		}

		/// <summary>
		/// Both helpers change only the flag and then relayout, because LayoutChildControls decides
		/// button visibility and the text box width from buttonsVisible.
		/// </summary>
		private void ShowButtons()
		{
			buttonsVisible = true;
			LayoutChildControls();
		}

		private void HideButtons()
		{
			buttonsVisible = false;
			LayoutChildControls();
		}

		private bool ShouldSerializeInteractionMode()
		{
			return !InteractionMode.Equals(DefaultInteractionMode);
		}

		private void ResetInteractionMode()
		{
			InteractionMode = DefaultInteractionMode;
		}

		/// <summary>
		/// Hides the base property so that changing the alignment validates the enum, relays out
		/// the children and raises UpDownAlignChanged. Validation happens only when the value
		/// differs, so setting the current value never throws.
		/// </summary>
		[Description("Indicates how the up-down control will position the up and down buttons relative to its edit box.")]
		[Category("Appearance")]
		public new LeftRightAlignment UpDownAlign
		{
			get
			{
				ThrowExceptionIfDisposed();
				return base.UpDownAlign;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (base.UpDownAlign != value)
				{
					if (!Enum.IsDefined(typeof(LeftRightAlignment), value))
					{
						throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(LeftRightAlignment));
					}
					base.UpDownAlign = value;
					LayoutChildControls();
					OnUpDownAlignChanged(EventArgs.Empty);
				}
			}
		}

		private bool ShouldSerializeUpDownAlign()
		{
			return UpDownAlign != DefaultUpDownAlign;
		}

		private void ResetUpDownAlign()
		{
			UpDownAlign = DefaultUpDownAlign;
		}

		/// <summary>
		/// During initialization the value is only parked for EndInit. Otherwise the old Value is
		/// captured, the old source is detached and the new one attached, and the text is
		/// refreshed. AfterChangeValue (Programmatic) and ValueChanged are raised only if the
		/// effective value moved. For example, with an internal value of 5 and a new source
		/// reporting 7, the handlers see 5 → 7. When one source replaces another, only the
		/// comparison against the new source decides.
		/// </summary>
		[Description("The control that is connected to the numeric edit control.")]
		[Editor("NationalInstruments.UI.Internal.Design.NumericValueSourceEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Category("Behavior")]
		public INumericValueSource Source
		{
			get
			{
				ThrowExceptionIfDisposed();
				return source;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (IsInitializing)
				{
					pendingSource = value;
					return;
				}
				if (source != value)
				{
					bool valueChanged = false;
					// Reading Value here can commit dirty text when no source is attached, so the
					// captured old value matches what the user last typed.
					double oldValue = Value;
					valueChanged = DetachSource(oldValue);
					if (value != null)
					{
						source = value;
						valueChanged = AttachSource(oldValue);
					}
					UpdateEditText();
					RaisePropertyChanged(SourcePropertyKey);
					OnSourceChanged(EventArgs.Empty);
					if (valueChanged)
					{
						AfterChangeNumericValueEventArgs args = new AfterChangeNumericValueEventArgs(oldValue, Value, Action.Programmatic);
						OnAfterChangeValue(args);
						OnValueChanged(EventArgs.Empty);
					}
				}
			}
		}

		private bool ShouldSerializeSource()
		{
			return Source != null;
		}

		private void ResetSource()
		{
			Source = null;
		}

		/// <summary>
		/// Returns true when the value callers saw differs from the helper's own value, that is,
		/// when Value will read differently once the source is gone. It unsubscribes and clears
		/// source; with no source it returns false.
		/// </summary>
		private bool DetachSource(double oldValue)
		{
			bool valueChanged = false;
			if (source != null)
			{
				if (oldValue != numericControl.Value)
				{
					valueChanged = true;
				}
				source.BeforeChangeValue -= new BeforeChangeNumericValueEventHandler(OnSourceBeforeChangeValue);
				source.AfterChangeValue -= new AfterChangeNumericValueEventHandler(OnSourceAfterChangeValue);
				source.Disposed -= new EventHandler(OnSourceDisposed);
				source = null;
			}
			return valueChanged;
		}

		/// <summary>
		/// Expects source to be assigned already. Returns true when the new source's value differs
		/// from the old one.
		/// </summary>
		private bool AttachSource(double oldValue)
		{
			bool valueChanged = false;
			if (source != null)
			{
				source.BeforeChangeValue += new BeforeChangeNumericValueEventHandler(OnSourceBeforeChangeValue);
				source.AfterChangeValue += new AfterChangeNumericValueEventHandler(OnSourceAfterChangeValue);
				source.Disposed += new EventHandler(OnSourceDisposed);
				if (source.GetValue() != oldValue)
				{
					valueChanged = true;
				}
			}
			return valueChanged;
		}

		/// <summary>
		/// Zero, infinities and NaN are rejected, while negative intervals pass to the helper. The
		/// text is refreshed so the display shows the value as the helper now holds it.
		/// </summary>
		[Category("Behavior")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("The interval used for coercing the value of the control.")]
		public double CoercionInterval
		{
			get
			{
				ThrowExceptionIfDisposed();
				return numericControl.CoercionInterval;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == 0d || double.IsInfinity(value) || double.IsNaN(value))
				{
					throw Restricted.ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				numericControl.CoercionInterval = value;
				UpdateEditText();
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
		/// Only infinities are rejected here; NaN and every finite base go to the helper unchecked.
		/// </summary>
		[Description("The interval base used to determine how to coerce the value of the control.")]
		[Category("Behavior")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public double CoercionIntervalBase
		{
			get
			{
				ThrowExceptionIfDisposed();
				return numericControl.CoercionIntervalBase;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (double.IsInfinity(value))
				{
					throw Restricted.ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				numericControl.CoercionIntervalBase = value;
				UpdateEditText();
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
		/// Null and Range.Empty are rejected. The default is Range.All, so by default no value is
		/// clamped.
		/// </summary>
		[Description("The minimum and maximum values of the control.")]
		[Editor("NationalInstruments.UI.Internal.Design.RangeWithInfinityEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
		[Category("Behavior")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Range Range
		{
			get
			{
				ThrowExceptionIfDisposed();
				return numericControl.Range;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw Restricted.ExceptionBuilderBase.ArgumentNull("Range");
				}
				if (value == NationalInstruments.UI.Range.Empty)
				{
					throw Restricted.ExceptionBuilderBase.InvalidArgument("Range", string.Format("{0} must not be Range.Empty.", "Range"));
				}
				numericControl.Range = value;
				UpdateEditText();
			}
		}

		private bool ShouldSerializeRange()
		{
			return !this.Range.Equals(DefaultRange);
		}

		private void ResetRange()
		{
			this.Range = DefaultRange;
		}

		/// <summary>
		/// Clamps to the inclusive range. With range 0..10, -3 gives 0, 12 gives 10 and 4 stays 4.
		/// NaN fails both comparisons and is returned unchanged.
		/// </summary>
		private static double CoerceToRange(double value, Range range)
		{
			double result = value;
			if (result < range.Minimum)
			{
				result = range.Minimum;
			}
			else if (result > range.Maximum)
			{
				result = range.Maximum;
			}
			return result;
		}

		/// <summary>
		/// Null is rejected; the mode is stored in the helper, and the text is refreshed
		/// afterwards.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("The mode used to coerce the value of the control.")]
		[TypeConverter("NationalInstruments.UI.Converters.NumericEditCoercionModeConverter, NationalInstruments.UI, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
		[Category("Behavior")]
		public NumericCoercionMode CoercionMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return numericControl.CoercionMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw Restricted.ExceptionBuilderBase.ArgumentNull("CoercionMode");
				}
				numericControl.CoercionMode = value;
				UpdateEditText();
			}
		}

		private bool ShouldSerializeCoercionMode()
		{
			return CoercionMode != DefaultCoercionMode;
		}

		private void ResetCoercionMode()
		{
			CoercionMode = DefaultCoercionMode;
		}

		/// <summary>
		/// The getter has side effects. With no source, pending dirty text is committed first (as a
		/// keyboard action), so a read can raise value-change events. With a source, the source's
		/// value is returned and the text is not checked.
		/// </summary>
		[Description("The value of the control.")]
		[Bindable(true)]
		[Category("Appearance")]
		public double Value
		{
			get
			{
				ThrowExceptionIfDisposed();
				if (source == null)
				{
					if (textDirty)
					{
						ValidateText(lastText, true, Action.ByKeyboard);
					}
					return numericControl.Value;
				}
				return source.GetValue();
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Assignments made between BeginInit and EndInit are replayed by EndInit.
				if (IsInitializing)
				{
					pendingValue = value;
					return;
				}
				// With no source the helper's Value setter applies its own rules. With a source
				// the value goes through ApplyValue as Programmatic, which does not clamp it.
				if (source == null)
				{
					numericControl.Value = value;
				}
				else
				{
					ApplyValue(value, Action.Programmatic);
				}
				UpdateEditText();
			}
		}

		/// <summary>
		/// Three paths. With no source, the helper receives the value and the action. With a source
		/// and a programmatic action, the source gets the value as given. With a source and a user
		/// action, the value is first clamped to the source's range; for example, typing 150
		/// against a source range of 0..100 sends 100.
		/// </summary>
		private void ApplyValue(double value, Action action)
		{
			if (source == null)
			{
				numericControl.SetValue(value, action);
				return;
			}
			if (action == Action.Programmatic)
			{
				source.SetValue(value, action);
				return;
			}
			source.SetValue(CoerceToRange(value, source.Range), action);
		}

		/// <summary>
		/// Value is not serialized while a Source is set, because the value then comes from the
		/// source.
		/// </summary>
		private bool ShouldSerializeValue()
		{
			return !ShouldSerializeSource() && Value != DefaultValue;
		}

		private void ResetValue()
		{
			Value = DefaultValue;
		}

		/// <summary>
		/// The enum is validated, but there is no equality check. The matching change event comes
		/// from the helper's PropertyChanged key rather than from this setter.
		/// </summary>
		[Description("The behavior of the control when the value is out of range.")]
		[Category("Behavior")]
		public NumericOutOfRangeMode OutOfRangeMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return numericControl.OutOfRangeMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(NumericOutOfRangeMode), value))
				{
					throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NumericOutOfRangeMode));
				}
				numericControl.OutOfRangeMode = value;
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
		/// Turning this on refreshes the text at once. From then on SetDisplayText calls Update()
		/// after every text change, so the control repaints synchronously instead of waiting for
		/// the next paint message.
		/// </summary>
		[Description("Determines whether the control updates immediately when invalidated.")]
		[Category("Behavior")]
		public bool ImmediateUpdates
		{
			get
			{
				ThrowExceptionIfDisposed();
				return immediateUpdates;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (immediateUpdates != value)
				{
					immediateUpdates = value;
					if (value)
					{
						UpdateEditText();
					}
					RaisePropertyChanged(ImmediateUpdatesPropertyKey);
					OnImmediateUpdatesChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The default is false, so the property is serialized exactly when it is true.
		/// </summary>
		private bool ShouldSerializeImmediateUpdates()
		{
			return ImmediateUpdates;
		}

		private void ResetImmediateUpdates()
		{
			ImmediateUpdates = DefaultImmediateUpdates;
		}

		/// <summary>
		/// Hidden from the designer and from binding, because the text is derived from Value.
		/// Assigning text commits it the way a user entry is committed, except that the action is
		/// Programmatic and the previous lastText is the baseline.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string Text
		{
			get
			{
				ThrowExceptionIfDisposed();
				return base.Text;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (value == null)
				{
					throw Restricted.ExceptionBuilderBase.ArgumentNull("value");
				}
				// UpdateEditText always runs afterwards. Text that the format mode accepts but
				// cannot parse is therefore replaced by the formatted current value, and accepted
				// text that parses is replaced by its canonical formatting.
				if (base.Text != value)
				{
					base.Text = value;
					string oldText = lastText;
					lastText = value;
					textDirty = true;
					ValidateText(oldText, true, Action.Programmatic);
					UpdateEditText();
				}
			}
		}

		/// <summary>
		/// No-op when the text is unchanged. lastText is updated before base.Text, so the
		/// text-changed notification that follows finds the text box matching lastText and does not
		/// mark the text dirty.
		/// </summary>
		private void SetDisplayText(string text)
		{
			if (base.Text != text)
			{
				lastText = text;
				base.Text = text;
				if (ImmediateUpdates)
				{
					Update();
				}
			}
		}

		/// <summary>
		/// Places the caret and collapses the selection to zero length.
		/// </summary>
		private void SetCaretPosition(int position)
		{
			textBox.SelectionStart = position;
			textBox.SelectionLength = 0;
		}

		/// <summary>
		/// Always formats in the Display state, even while the control has focus. Reading Value may
		/// commit pending text first.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FormattedValue
		{
			get
			{
				ThrowExceptionIfDisposed();
				NumericFormatModeArgs args = new NumericFormatModeArgs(Value, NumericFormatState.Display);
				return FormatMode.FormatValue(this, args);
			}
		}

		[Description("The mode used to validate data entry into the control.")]
		[Category("Behavior")]
		public NumericEditValidationMode ValidationMode
		{
			get
			{
				ThrowExceptionIfDisposed();
				return validationMode;
			}
			set
			{
				ThrowExceptionIfDisposed();
				if (!Enum.IsDefined(typeof(NumericEditValidationMode), value))
				{
					throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NumericEditValidationMode));
				}
				if (validationMode != value)
				{
					validationMode = value;
					RaisePropertyChanged(ValidationModePropertyKey);
					OnValidationModeChanged(EventArgs.Empty);
				}
			}
		}

		private bool ShouldSerializeValidationMode()
		{
			return ValidationMode != DefaultValidationMode;
		}

		private void ResetValidationMode()
		{
			ValidationMode = DefaultValidationMode;
		}

		[Description("The mouse cursors used for different interactions with the numeric edit control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		public NumericEditInteractionMouseCursors InteractionMouseCursors
		{
			get
			{
				ThrowExceptionIfDisposed();
				return interactionMouseCursors;
			}
		}

		/// <summary>
		/// Read-only view of the text box's ReadOnly state; it can be changed only through the Text
		/// interaction flag.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(false)]
		public new bool ReadOnly
		{
			get
			{
				ThrowExceptionIfDisposed();
				return textBox.ReadOnly;
			}
		}

		/// <summary>
		/// Exposed read-only; the constructor always sets the base value to false.
		/// </summary>
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new bool InterceptArrowKeys
		{
			get
			{
				ThrowExceptionIfDisposed();
				return base.InterceptArrowKeys;
			}
		}

		/// <summary>
		/// Public steps are programmatic; the return value reports whether the helper or the source
		/// actually moved.
		/// </summary>
		public bool MoveNext()
		{
			ThrowExceptionIfDisposed();
			return MoveNextCore(Action.Programmatic);
		}

		/// <summary>
		/// Steps through the source when one is attached and through the helper otherwise, then
		/// refreshes the text whether or not the value moved.
		/// </summary>
		private bool MoveNextCore(Action action)
		{
			bool moved;
			if (source == null)
			{
				moved = numericControl.MoveNextFromSource(action);
			}
			else
			{
				moved = source.MoveNext(action);
			}
			UpdateEditText();
			return moved;
		}

		public bool MovePrevious()
		{
			ThrowExceptionIfDisposed();
			return MovePreviousCore(Action.Programmatic);
		}

		private bool MovePreviousCore(Action action)
		{
			bool moved;
			if (source == null)
			{
				moved = numericControl.MovePreviousFromSource(action);
			}
			else
			{
				moved = source.MovePrevious(action);
			}
			UpdateEditText();
			return moved;
		}

		/// <summary>
		/// The base class calls this when the up button is pressed. Nothing happens while the
		/// buttons are hidden. The click event is raised first, then pending typed text is
		/// committed as a mouse action, so that the step starts from the typed number rather than
		/// the earlier value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UpButton()
		{
			ThrowExceptionIfDisposed();
			if (buttonsVisible)
			{
				OnUpButtonClicked(EventArgs.Empty);
				ValidateText(lastText, true, Action.ByMouse);
				MoveNextCore(Action.ByMouse);
			}
		}

		/// <summary>
		/// Mirror of UpButton: raises DownButtonClicked, commits pending text as a mouse action,
		/// then steps down.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void DownButton()
		{
			ThrowExceptionIfDisposed();
			if (buttonsVisible)
			{
				OnDownButtonClicked(EventArgs.Empty);
				ValidateText(lastText, true, Action.ByMouse);
				MovePreviousCore(Action.ByMouse);
			}
		}

		/// <summary>
		/// Uses the Edit format state while the control has focus and Display otherwise. Reading
		/// Value here can commit dirty text first.
		/// </summary>
		protected override void UpdateEditText()
		{
			ThrowExceptionIfDisposed();
			NumericFormatModeArgs args;
			if (Focused)
			{
				args = new NumericFormatModeArgs(Value, NumericFormatState.Edit);
			}
			else
			{
				args = new NumericFormatModeArgs(Value, NumericFormatState.Display);
			}
			SetDisplayText(FormatMode.FormatValue(this, args));
		}

		/// <summary>
		/// The setter records the user's cursor, and null means no custom cursor. Interaction
		/// cursors go through SetBaseCursor instead, so they never overwrite customCursor.
		/// </summary>
		[Category("Appearance")]
		[Description("The cursor that appears when the pointer moves over the control.")]
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				ThrowExceptionIfDisposed();
				return base.Cursor;
			}
			set
			{
				ThrowExceptionIfDisposed();
				base.Cursor = value;
				customCursor = value;
				hasCustomCursor = value != null;
			}
		}

		private void SetBaseCursor(System.Windows.Forms.Cursor cursor)
		{
			base.Cursor = cursor;
		}

		/// <summary>
		/// Also fires when SetBaseCursor swaps interaction cursors, because those go through
		/// base.Cursor as well.
		/// </summary>
		protected override void OnCursorChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			base.OnCursorChanged(e);
			OnPropertyChanged(new PropertyChangedEventArgs("Cursor"));
		}

		/// <summary>
		/// Falls back to the control's own INotifyContextChanged object only when the base lookup,
		/// normally the site, returns nothing for that service.
		/// </summary>
		protected override object GetService(Type service)
		{
			object result = base.GetService(service);
			if (result == null && service == typeof(Restricted.INotifyContextChanged))
			{
				return notifyContextChanged;
			}
			return result;
		}

		/// <summary>
		/// Routes IServiceProvider calls to the protected override, so that interface callers get
		/// the same fallback.
		/// </summary>
		object IServiceProvider.GetService(Type service)
		{
			return GetService(service);
		}

		/// <summary>
		/// Formats with the current culture, so a value of 3.5 reads "NumericEdit: Value=3.5" or,
		/// in a culture that uses a decimal comma, "NumericEdit: Value=3,5". Reading Value can
		/// commit pending text.
		/// </summary>
		public override string ToString()
		{
			ThrowExceptionIfDisposed();
			return string.Format(CultureInfo.CurrentCulture, "{0}: Value={1}", GetType().Name, Value);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			ThrowExceptionIfDisposed();
			// Return always commits and reformats, whatever ValidationMode is.
			if (e.KeyCode == Keys.Return)
			{
				ValidateText(lastText, true, Action.ByKeyboard);
				UpdateEditText();
			}
			else if (e.KeyData == Keys.Up)
			{
				if ((interactionMode & NumericEditInteractionModes.ArrowKeys) == NumericEditInteractionModes.ArrowKeys)
				{
					ValidateText(lastText, true, Action.ByKeyboard);
					MoveNextCore(Action.ByKeyboard);
					e.Handled = true;
				}
			}
			else if (e.KeyData == Keys.Down)
			{
				if ((interactionMode & NumericEditInteractionModes.ArrowKeys) == NumericEditInteractionModes.ArrowKeys)
				{
					ValidateText(lastText, true, Action.ByKeyboard);
					MovePreviousCore(Action.ByKeyboard);
					e.Handled = true;
				}
			}
			else if (e.KeyCode == Keys.A && e.Control)
			{
				textBox.SelectAll();
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// In ValidateOnKeyPress mode each key release checks the edit without committing: a
		/// rejected change is reverted, while an accepted one stays as text only, and the value is
		/// not applied until a commit.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			ThrowExceptionIfDisposed();
			if (ValidationMode == NumericEditValidationMode.ValidateOnKeyPress)
			{
				ValidateText(lastText, false, Action.Programmatic);
			}
			base.OnKeyUp(e);
		}

		/// <summary>
		/// Applies the same keystroke check to text changes that arrive without a key release.
		/// </summary>
		protected override void OnTextBoxTextChanged(object source, EventArgs e)
		{
			ThrowExceptionIfDisposed();
			if (ValidationMode == NumericEditValidationMode.ValidateOnKeyPress)
			{
				ValidateText(lastText, false, Action.Programmatic);
			}
			base.OnTextBoxTextChanged(source, e);
		}

		/// <summary>
		/// Only text that differs from lastText is marked dirty, so writes made by SetDisplayText
		/// do not count as user edits.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			if (textBox.Text != lastText)
			{
				textDirty = true;
			}
			base.OnTextChanged(e);
		}

		/// <summary>
		/// Switches the text to the Edit format when focus arrives, then records it as lastText, so
		/// that later comparisons use the edit-format text.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			NumericFormatModeArgs args = new NumericFormatModeArgs(Value, NumericFormatState.Edit);
			textBox.Text = FormatMode.FormatValue(this, args);
			lastText = textBox.Text;
			base.OnEnter(e);
		}

		/// <summary>
		/// Leaving the control commits pending text as a keyboard action and then shows the Display
		/// format.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			ValidateText(lastText, true, Action.ByKeyboard);
			NumericFormatModeArgs args = new NumericFormatModeArgs(Value, NumericFormatState.Display);
			SetDisplayText(FormatMode.FormatValue(this, args));
			base.OnLeave(e);
		}

		/// <summary>
		/// While LayoutChildControls is running, the handler skips both the base handler and
		/// another layout pass, since the resize came from the layout itself.
		/// </summary>
		protected override void OnTextBoxResize(object source, EventArgs e)
		{
			ThrowExceptionIfDisposed();
			if (!isLayingOut)
			{
				base.OnTextBoxResize(source, e);
				LayoutChildControls();
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			if (!isLayingOut)
			{
				base.OnHandleCreated(e);
				LayoutChildControls();
			}
		}

		/// <summary>
		/// The disposed check is evaluated inline rather than thrown, because layout can still be
		/// requested while or after the control is disposed.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			bool disposed = !disposedWhileSited && !DesignMode && IsDisposed;
			if (!disposed && !isLayingOut)
			{
				base.OnLayout(levent);
				LayoutChildControls();
			}
		}

		protected override void OnFontChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			if (!isLayingOut)
			{
				base.OnFontChanged(e);
				LayoutChildControls();
			}
		}

		/// <summary>
		/// Acts only while the buttons are shown, and the base handler is not called. Each wheel
		/// event gives one step in the direction of the delta's sign, so a delta of 240 still moves
		/// once and a delta of 0 does nothing.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			ThrowExceptionIfDisposed();
			if (buttonsVisible)
			{
				if (e.Delta > 0)
				{
					MoveNextCore(Action.ByMouse);
					return;
				}
				if (e.Delta < 0)
				{
					MovePreviousCore(Action.ByMouse);
				}
			}
		}

		/// <summary>
		/// While the pointer is over the buttons, the pressed-button cursor is shown until the
		/// mouse button is released.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (isOverUpDownButtons)
			{
				SetBaseCursor(InteractionMouseCursors.ClickedUpDownButton);
			}
			base.OnMouseDown(e);
		}

		/// <summary>
		/// Restores the hover cursor over the buttons. A release elsewhere, with text differing
		/// from lastText, marks the text dirty.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (isOverUpDownButtons)
			{
				SetBaseCursor(InteractionMouseCursors.ClickUpDownButton);
			}
			if (textBox.Text != lastText && !isOverUpDownButtons)
			{
				textDirty = true;
			}
			base.OnMouseUp(e);
		}

		/// <summary>
		/// isOverUpDownButtons is cleared only by ResetCursorOnMouseLeave, when the pointer leaves
		/// the control.
		/// </summary>
		private void OnUpDownButtonsMouseEnter(object sender, EventArgs e)
		{
			isOverUpDownButtons = true;
			SetBaseCursor(InteractionMouseCursors.ClickUpDownButton);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			ResetCursorOnMouseLeave();
		}

		/// <summary>
		/// Restores the user's cursor if one was set, and otherwise the default cursor (null).
		/// </summary>
		private void ResetCursorOnMouseLeave()
		{
			isOverUpDownButtons = false;
			if (hasCustomCursor)
			{
				SetBaseCursor(customCursor);
				return;
			}
			SetBaseCursor(null);
		}

		/// <summary>
		/// The text cursor is set on both the text box and the control, so the pointer matches
		/// whichever one receives the mouse.
		/// </summary>
		private void OnTextBoxMouseEnter(object sender, EventArgs e)
		{
			textBox.Cursor = InteractionMouseCursors.Text;
			SetBaseCursor(InteractionMouseCursors.Text);
		}

		/// <summary>
		/// Relays hover over either child as this control's MouseHover event.
		/// </summary>
		private void OnChildMouseHover(object sender, EventArgs e)
		{
			OnMouseHover(e);
		}

		/// <summary>
		/// Does nothing unless the text is dirty. On a commit the dirty flag is cleared up front,
		/// so even an unparsable entry counts as handled. The format mode first judges the change
		/// from oldText to the current text. A rejected change is reverted, with the caret placed
		/// where the change occurred. An accepted change that parses becomes lastText and is then
		/// either applied and reformatted on a commit, or left as typed otherwise.
		/// </summary>
		private void ValidateText(string oldText, bool commit, Action action)
		{
			if (textDirty)
			{
				if (commit)
				{
					textDirty = false;
				}
				// For example, an edit from "12" to "12.5" with commit set calls ApplyValue(12.5,
				// action). If the format mode instead rejects the edit, the text returns to "12".
				NumericEditChangeArgs changeArgs = new NumericEditChangeArgs(oldText, Text);
				if (FormatMode.IsValidChange(changeArgs))
				{
					double parsedValue;
					if (FormatMode.TryParse(changeArgs.NewValue, out parsedValue))
					{
						lastText = changeArgs.NewValue;
						if (commit)
						{
							ApplyValue(parsedValue, action);
							UpdateEditText();
							return;
						}
						SetDisplayText(changeArgs.NewValue);
						return;
					}
				}
				else
				{
					SetDisplayText(changeArgs.OldValue);
					SetCaretPosition(changeArgs.CharacterChangePosition);
				}
			}
		}

		/// <summary>
		/// Relays the source's events so subscribers see them as this control's events.
		/// </summary>
		private void OnSourceBeforeChangeValue(object sender, BeforeChangeNumericValueEventArgs e)
		{
			OnBeforeChangeValue(e);
		}

		/// <summary>
		/// The text is refreshed before the events are raised, so handlers that read Text see the
		/// new value.
		/// </summary>
		private void OnSourceAfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
		{
			UpdateEditText();
			OnAfterChangeValue(e);
			OnValueChanged(EventArgs.Empty);
		}

		/// <summary>
		/// A disposed source is dropped through the Source setter, which raises the change events,
		/// unless this control is itself already disposed.
		/// </summary>
		private void OnSourceDisposed(object sender, EventArgs e)
		{
			if (!IsDisposed)
			{
				Source = null;
			}
		}

		/// <summary>
		/// Returns the first TextBox among the base class's children, or null if there is none.
		/// </summary>
		private TextBox FindTextBox()
		{
			TextBox found = null;
			foreach (Control child in Controls)
			{
				found = child as TextBox;
				if (found != null)
				{
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// Treats the first child that is not a TextBox as the button control; returns null if
		/// every child is a TextBox.
		/// </summary>
		private Control FindUpDownButtons()
		{
			Control found = null;
			foreach (Control child in Controls)
			{
				TextBox childTextBox = child as TextBox;
				if (childTextBox == null)
				{
					found = child;
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// Positions the text box and buttons by hand inside ClientSize. For example, with a 100×20
		/// client area, a border, visual styles on, right alignment and buttons shown, the text box
		/// becomes 80×16 at (2,2) and the buttons sit at (83,1) with a height of 18. With the
		/// buttons hidden the text box is 96×16; with left alignment it moves to (18,2) and the
		/// buttons to (1,1).
		/// </summary>
		private void LayoutChildControls()
		{
			int buttonWidth = 16;
			int borderSize = 2;
			isLayingOut = true;
			LeftRightAlignment alignment;
			Size clientSize = ClientSize;
			alignment = RtlTranslateLeftRight(UpDownAlign);
			int horizontalInset = 0;
			int verticalInset = 0;
			int buttonOffset = 0;
			if (!visualStylesChecked)
			{
				renderWithVisualStyles = System.Windows.Forms.Application.RenderWithVisualStyles;
				visualStylesChecked = true;
			}
			// The insets apply only when the NETFX_20 runtime check passes and the control has a
			// border. buttonOffset pushes the buttons outward over the border: 1 pixel with visual
			// styles and 2 without.
			if (NationalInstruments.Internal.Design.RuntimeInfo.VersionGreaterThan(NationalInstruments.Internal.Design.RuntimeInfo.NETFX_20) && BorderStyle != BorderStyle.None)
			{
				horizontalInset = borderSize;
				verticalInset = borderSize;
				if (renderWithVisualStyles)
				{
					buttonOffset = 1;
				}
				else
				{
					buttonOffset = 2;
				}
			}
			if (textBox != null)
			{
				if (buttonsVisible)
				{
					textBox.Size = new Size(clientSize.Width - buttonWidth - horizontalInset * 2, clientSize.Height - verticalInset * 2);
				}
				else
				{
					textBox.Size = new Size(clientSize.Width - horizontalInset * 2, clientSize.Height - verticalInset * 2);
				}
				if (alignment == LeftRightAlignment.Left && buttonsVisible)
				{
					textBox.Location = new Point(buttonWidth + horizontalInset, verticalInset);
				}
				else
				{
					textBox.Location = new Point(horizontalInset, verticalInset);
				}
			}
			if (upDownButtons != null)
			{
				if (alignment == LeftRightAlignment.Left)
				{
					upDownButtons.Location = new Point(horizontalInset - buttonOffset, verticalInset - buttonOffset);
				}
				else
				{
					upDownButtons.Location = new Point(clientSize.Width - buttonWidth - horizontalInset + buttonOffset, verticalInset - buttonOffset);
				}
				// The buttons keep their current width; only their height is stretched to the
				// client height, including the offset on both edges.
				upDownButtons.Size = new Size(upDownButtons.Size.Width, clientSize.Height - verticalInset * 2 + buttonOffset * 2);
			}
			if (textBox != null)
			{
				textBox.Invalidate();
			}
			if (upDownButtons != null)
			{
				// Visibility is applied here, so ShowButtons and HideButtons take effect only
				// through a layout pass.
				upDownButtons.Visible = buttonsVisible;
				upDownButtons.Invalidate();
			}
			isLayingOut = false;
		}

		/// <summary>
		/// The designer-generated code calls these through ISupportInitialize; both forward to the
		/// protected methods.
		/// </summary>
		void ISupportInitialize.BeginInit()
		{
			BeginInit();
		}

		protected void BeginInit()
		{
			ThrowExceptionIfDisposed();
			IsInitializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			EndInit();
		}

		/// <summary>
		/// The flag is cleared before replay, so the pending assignments go through the real
		/// setters. Value is applied before Source, so when both are pending the connected source
		/// decides later reads. Each marker is reset after it is used.
		/// </summary>
		protected void EndInit()
		{
			ThrowExceptionIfDisposed();
			IsInitializing = false;
			if (!double.IsNaN(pendingValue))
			{
				Value = pendingValue;
				pendingValue = double.NaN;
			}
			if (pendingSource != DefaultSource)
			{
				Source = pendingSource;
				pendingSource = DefaultSource;
			}
		}

		/// <summary>
		/// Handlers are stored in the component's Events list under a lock. Adding throws after
		/// disposal, while RemoveEventHandler does not check, so unsubscribing still works on a
		/// disposed control.
		/// </summary>
		private void AddEventHandler(object key, Delegate handler)
		{
			ThrowExceptionIfDisposed();
			lock (this)
			{
				Events.AddHandler(key, handler);
			}
		}

		private void RemoveEventHandler(object key, Delegate handler)
		{
			lock (this)
			{
				Events.RemoveHandler(key, handler);
			}
		}

		/// <summary>
		/// Each event stores its handlers in the Events list under its own static key object
		/// instead of a delegate field; the matching protected On* method reads them back by the
		/// same key.
		/// </summary>
		[Description("Occurs when the format mode changes.")]
		[Category("Property Changed")]
		public event EventHandler FormatModeChanged
		{
			add
			{
				AddEventHandler(FormatModeChangedEvent, value);
			}
			remove
			{
				RemoveEventHandler(FormatModeChangedEvent, value);
			}
		}

		[Category("Property Changed")]
		[Description("Occurs when the interaction mode changes.")]
		public event EventHandler InteractionModeChanged
		{
			add
			{
				AddEventHandler(InteractionModeChangedEvent, value);
			}
			remove
			{
				RemoveEventHandler(InteractionModeChangedEvent, value);
			}
		}

		[Category("Property Changed")]
		[Description("Occurs when the source changes.")]
		public event EventHandler SourceChanged
		{
			add
			{
				AddEventHandler(SourceChangedEvent, value);
			}
			remove
			{
				RemoveEventHandler(SourceChangedEvent, value);
			}
		}

		[Description("Occurs when the coercion interval changes.")]
		[Category("Property Changed")]
		public event EventHandler CoercionIntervalChanged
		{
			add
			{
				AddEventHandler(CoercionIntervalChangedEvent, value);
			}
			remove
			{
				RemoveEventHandler(CoercionIntervalChangedEvent, value);
			}
		}

		[Category("Property Changed")]
		[Description("Occurs when the coercion interval base changes.")]
		public event EventHandler CoercionIntervalBaseChanged
		{
			add
			{
				AddEventHandler(CoercionIntervalBaseChangedEvent, value);
			}
			remove
			{
				RemoveEventHandler(CoercionIntervalBaseChangedEvent, value);
			}
		}

		[Category("Property Changed")]
		[Description("Occurs when the range changes.")]
		public event EventHandler RangeChanged
		{
			add
			{
				AddEventHandler(RangeChangedEvent, value);
			}
			remove
			{
				RemoveEventHandler(RangeChangedEvent, value);
			}
		}

		[Description("Occurs when the coercion mode changes.")]
		[Category("Property Changed")]
		public event EventHandler CoercionModeChanged
		{
			add
			{
				AddEventHandler(CoercionModeChangedEvent, value);
			}
			remove
			{
				RemoveEventHandler(CoercionModeChangedEvent, value);
			}
		}

		[Description("Occurs when the value changes.")]
		[Category("Property Changed")]
		public event EventHandler ValueChanged
		{
			add
			{
				AddEventHandler(ValueChangedEvent, value);
			}
			remove
			{
				RemoveEventHandler(ValueChangedEvent, value);
			}
		}

		[Description("Occurs when the validation mode changes.")]
		[Category("Property Changed")]
		public event EventHandler ValidationModeChanged
		{
			add
			{
				AddEventHandler(ValidationModeChangedEvent, value);
			}
			remove
			{
				RemoveEventHandler(ValidationModeChangedEvent, value);
			}
		}

		[Description("Occurs when the out of range mode changes.")]
		[Category("Property Changed")]
		public event EventHandler OutOfRangeModeChanged
		{
			add
			{
				AddEventHandler(OutOfRangeModeChangedEvent, value);
			}
			remove
			{
				RemoveEventHandler(OutOfRangeModeChangedEvent, value);
			}
		}

		[Description("Occurs when the value of UpDownAlign changes.")]
		[Category("Property Changed")]
		public event EventHandler UpDownAlignChanged
		{
			add
			{
				AddEventHandler(UpDownAlignChangedEvent, value);
			}
			remove
			{
				RemoveEventHandler(UpDownAlignChangedEvent, value);
			}
		}

		[Description("Occurs when the value of ImmediateUpdates changes.")]
		[Category("Property Changed")]
		public event EventHandler ImmediateUpdatesChanged
		{
			add
			{
				AddEventHandler(ImmediateUpdatesChangedEvent, value);
			}
			remove
			{
				RemoveEventHandler(ImmediateUpdatesChangedEvent, value);
			}
		}

		/// <summary>
		/// Relayed from whichever holder of the value is active: the helper through
		/// OnNumericControlBeforeChangeValue, or the source through OnSourceBeforeChangeValue.
		/// </summary>
		[Description("Occurs before the value changes, allowing the change event to be cancelled.")]
		[Category("Action")]
		public event BeforeChangeNumericValueEventHandler BeforeChangeValue
		{
			add
			{
				AddEventHandler(BeforeChangeValueEvent, value);
			}
			remove
			{
				RemoveEventHandler(BeforeChangeValueEvent, value);
			}
		}

		[Description("Occurs after the value has changed.")]
		[Category("Action")]
		public event AfterChangeNumericValueEventHandler AfterChangeValue
		{
			add
			{
				AddEventHandler(AfterChangeValueEvent, value);
			}
			remove
			{
				RemoveEventHandler(AfterChangeValueEvent, value);
			}
		}

		/// <summary>
		/// Raised by UpButton before the step is applied.
		/// </summary>
		[Description("Occurs when the up button is clicked or the mouse wheel is scrolled upward.")]
		[Category("Action")]
		public event EventHandler UpButtonClicked
		{
			add
			{
				AddEventHandler(UpButtonClickedEvent, value);
			}
			remove
			{
				RemoveEventHandler(UpButtonClickedEvent, value);
			}
		}

		[Category("Action")]
		[Description("Occurs when the down button is clicked or the mouse wheel is scrolled downward.")]
		public event EventHandler DownButtonClicked
		{
			add
			{
				AddEventHandler(DownButtonClickedEvent, value);
			}
			remove
			{
				RemoveEventHandler(DownButtonClickedEvent, value);
			}
		}

		/// <summary>
		/// Each On* method throws after disposal, looks up the delegate under the event's key and
		/// invokes it if present. Several are reached through OnNumericControlPropertyChanged
		/// rather than from a property setter.
		/// </summary>
		protected virtual void OnFormatModeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			EventHandler handler = Events[FormatModeChangedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnInteractionModeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			EventHandler handler = Events[InteractionModeChangedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnSourceChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			EventHandler handler = Events[SourceChangedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnCoercionIntervalChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			EventHandler handler = Events[CoercionIntervalChangedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnCoercionIntervalBaseChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			EventHandler handler = Events[CoercionIntervalBaseChangedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnRangeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			EventHandler handler = Events[RangeChangedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnCoercionModeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			EventHandler handler = Events[CoercionModeChangedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Raised by the helper's Value notification, by a Source swap that changes the value, and
		/// after each source value change.
		/// </summary>
		protected virtual void OnValueChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			EventHandler handler = Events[ValueChangedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnValidationModeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			EventHandler handler = Events[ValidationModeChangedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnOutOfRangeModeChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			EventHandler handler = Events[OutOfRangeModeChangedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnUpDownAlignChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			EventHandler handler = Events[UpDownAlignChangedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnImmediateUpdatesChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			EventHandler handler = Events[ImmediateUpdatesChangedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// The helper's own argument type is passed on as is, so handlers receive whatever object
		/// the helper or the source created.
		/// </summary>
		protected virtual void OnBeforeChangeValue(BeforeChangeNumericValueEventArgs e)
		{
			ThrowExceptionIfDisposed();
			BeforeChangeNumericValueEventHandler handler = Events[BeforeChangeValueEvent] as BeforeChangeNumericValueEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnAfterChangeValue(AfterChangeNumericValueEventArgs e)
		{
			ThrowExceptionIfDisposed();
			AfterChangeNumericValueEventHandler handler = Events[AfterChangeValueEvent] as AfterChangeNumericValueEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnUpButtonClicked(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			EventHandler handler = Events[UpButtonClickedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void OnDownButtonClicked(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			EventHandler handler = Events[DownButtonClickedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Maps each helper property key to its specific *Changed method and stops at the first
		/// match. The helper's argument object is passed on as the EventArgs.
		/// </summary>
		private void OnNumericControlPropertyChanged(object sender, Restricted.PropertyChangedEventArgs e)
		{
			if (e.PropertyKey == ValuePropertyKey)
			{
				OnValueChanged(e);
				return;
			}
			if (e.PropertyKey == FormatModePropertyKey)
			{
				OnFormatModeChanged(e);
				return;
			}
			if (e.PropertyKey == InteractionModePropertyKey)
			{
				OnInteractionModeChanged(e);
				return;
			}
			if (e.PropertyKey == SourcePropertyKey)
			{
				OnSourceChanged(e);
				return;
			}
			if (e.PropertyKey == ValidationModePropertyKey)
			{
				OnValidationModeChanged(e);
				return;
			}
			if (e.PropertyKey == RangePropertyKey)
			{
				OnRangeChanged(e);
				return;
			}
			if (e.PropertyKey == OutOfRangeModePropertyKey)
			{
				OnOutOfRangeModeChanged(e);
				return;
			}
			if (e.PropertyKey == CoercionModePropertyKey)
			{
				OnCoercionModeChanged(e);
				return;
			}
			if (e.PropertyKey == CoercionIntervalBasePropertyKey)
			{
				OnCoercionIntervalBaseChanged(e);
				return;
			}
			if (e.PropertyKey == CoercionIntervalPropertyKey)
			{
				OnCoercionIntervalChanged(e);
				return;
			}
			if (e.PropertyKey == ImmediateUpdatesPropertyKey)
			{
				OnImmediateUpdatesChanged(e);
			}
		}

		private void OnNumericControlBeforeChangeValue(object sender, Restricted.BeforeChangeNumericControlValueEventArgs e)
		{
			OnBeforeChangeValue(e);
		}

		private void OnNumericControlAfterChangeValue(object sender, Restricted.AfterChangeNumericControlValueEventArgs e)
		{
			OnAfterChangeValue(e);
		}

		/// <summary>
		/// BeginInit is called on the clone first, so the Value and Source setters it reaches are
		/// deferred. Inherited properties are copied by PropertyCopier and the helper state by
		/// numericControl.Clone, and the remaining fields are assigned directly. The clone
		/// subscribes to the same source object. Copying isInitializing, pendingSource and
		/// pendingValue means that EndInit replays the original's pending assignments.
		/// </summary>
		public virtual object Clone()
		{
			NumericEdit clone = new NumericEdit();
			((ISupportInitialize)clone).BeginInit();
			Internal.PropertyCopier.CopyProperties<UpDownBase>(this, clone);
			numericControl.Clone(clone.numericControl);
			clone.BackColor = BackColor;
			clone.ForeColor = ForeColor;
			clone.formatMode = formatMode;
			clone.interactionMode = interactionMode;
			double cloneValue = clone.Value;
			clone.DetachSource(cloneValue);
			clone.source = source;
			clone.AttachSource(cloneValue);
			clone.validationMode = validationMode;
			clone.immediateUpdates = immediateUpdates;
			clone.lastText = lastText;
			clone.buttonsVisible = buttonsVisible;
			clone.isLayingOut = isLayingOut;
			clone.hasCustomCursor = hasCustomCursor;
			clone.isOverUpDownButtons = isOverUpDownButtons;
			clone.textDirty = textDirty;
			clone.isInitializing = isInitializing;
			clone.pendingSource = pendingSource;
			clone.pendingValue = pendingValue;
			// The cursors are cloned rather than shared, so changing one control's interaction
			// cursors leaves the other unchanged.
			clone.interactionMouseCursors = interactionMouseCursors.Clone() as NumericEditInteractionMouseCursors;
			clone.UpDownAlign = UpDownAlign;
			clone.LayoutChildControls();
			clone.UpdateTextBoxReadOnly();
			clone.UpdateEditText();
			((ISupportInitialize)clone).EndInit();
			return clone;
		}

		/// <summary>
		/// Same lookup as RaisePropertyChangedEvent but virtual and without a disposed check; the
		/// base property overrides and OnIPropertyChangedInternal raise PropertyChanged through it.
		/// </summary>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler handler = Events[PropertyChangedEvent] as PropertyChangedEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		[Category("Property Changed")]
		[Description("Occurs when a property on the control changes.")]
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				AddEventHandler(PropertyChangedEvent, value);
			}
			remove
			{
				RemoveEventHandler(PropertyChangedEvent, value);
			}
		}

		/// <summary>
		/// The first five keys are created here by name, and the other six are the helper's own
		/// static keys, so the comparisons in OnNumericControlPropertyChanged match the keys the
		/// helper raises. Each key name must equal a public property name for GetPropertyName to
		/// report it.
		/// </summary>
		private static readonly Restricted.PropertyKey FormatModePropertyKey = new Restricted.PropertyKey("FormatMode");
		private static readonly Restricted.PropertyKey InteractionModePropertyKey = new Restricted.PropertyKey("InteractionMode");
		private static readonly Restricted.PropertyKey SourcePropertyKey = new Restricted.PropertyKey("Source");
		private static readonly Restricted.PropertyKey ValidationModePropertyKey = new Restricted.PropertyKey("ValidationMode");
		private static readonly Restricted.PropertyKey ImmediateUpdatesPropertyKey = new Restricted.PropertyKey("ImmediateUpdates");
		private static readonly Restricted.PropertyKey CoercionModePropertyKey = Restricted.NumericControl.PropertyCoercionMode;
		private static readonly Restricted.PropertyKey CoercionIntervalPropertyKey = Restricted.NumericControl.PropertyCoercionInterval;
		private static readonly Restricted.PropertyKey CoercionIntervalBasePropertyKey = Restricted.NumericControl.PropertyCoercionIntervalBase;
		private static readonly Restricted.PropertyKey OutOfRangeModePropertyKey = Restricted.NumericControl.PropertyOutOfRangeMode;
		private static readonly Restricted.PropertyKey RangePropertyKey = Restricted.NumericControl.PropertyRange;
		private static readonly Restricted.PropertyKey ValuePropertyKey = Restricted.NumericControl.PropertyValue;
		private static readonly Color DefaultBackColorValue = SystemColors.Window;
		private static readonly Color DefaultForeColorValue = SystemColors.WindowText;
		private static readonly NumericFormatMode DefaultFormatMode = NumericFormatMode.CreateSimpleDoubleMode();
		private static readonly Range DefaultRange = NationalInstruments.UI.Range.All;
		private static readonly NumericCoercionMode DefaultCoercionMode = NumericCoercionMode.None;
		/// <summary>
		/// Null doubles as the marker for no pending source in BeginInit/EndInit.
		/// </summary>
		private static readonly INumericValueSource DefaultSource = null;
		/// <summary>
		/// Distinct object instances serve only as identity keys into the Events list.
		/// </summary>
		private static readonly object FormatModeChangedEvent = new object();
		private static readonly object InteractionModeChangedEvent = new object();
		private static readonly object SourceChangedEvent = new object();
		private static readonly object CoercionIntervalChangedEvent = new object();
		private static readonly object CoercionIntervalBaseChangedEvent = new object();
		private static readonly object RangeChangedEvent = new object();
		private static readonly object CoercionModeChangedEvent = new object();
		private static readonly object ValueChangedEvent = new object();
		private static readonly object ValidationModeChangedEvent = new object();
		private static readonly object OutOfRangeModeChangedEvent = new object();
		private static readonly object UpDownAlignChangedEvent = new object();
		private static readonly object ImmediateUpdatesChangedEvent = new object();
		private static readonly object BeforeChangeValueEvent = new object();
		private static readonly object AfterChangeValueEvent = new object();
		private static readonly object UpButtonClickedEvent = new object();
		private static readonly object DownButtonClickedEvent = new object();
		private static readonly object PropertyChangedEvent = new object();

		/// <summary>
		/// Observer given to each PropertyBinding. It forwards change notifications to the owner's
		/// PropertyChanged event, and Refresh clears the owner, so that later notifications are
		/// dropped.
		/// </summary>
		private class BasePropertyRelay : Internal.IPropertyChangeObserver
		{
			private NumericEdit owner;

			public BasePropertyRelay(NumericEdit owner)
			{
				this.owner = owner;
			}

			public void HandlePropertyChanged(PropertyChangedEventArgs e)
			{
				if (owner != null)
				{
					owner.RaisePropertyChangedEvent(e);
				}
			}

			public void Refresh()
			{
				owner = null;
			}
		}
	}
}
