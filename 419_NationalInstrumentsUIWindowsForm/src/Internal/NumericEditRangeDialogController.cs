/*
 * Supports tool tips and in-place range editing for controls. ControlEventSourceBase keeps
 * handlers under one static key, and RaiseRequest passes them a ToolTipRequestEventArgs built by
 * Show or Hide. ToolTipController registers as such a handler and shows or hides a ToolTip on the
 * source's control. EditRangeForm is a borderless pop-up whose SuspendableTextBox grows with the
 * typed text; it calls the abstract ApplyRange when it deactivates or Enter is pressed, and skips
 * it after Escape. PropertyCopier copies writable properties by reflection,
 * FormattedTimeSpanConverter formats TimeSpan text, and ExceptionBuilder builds argument
 * exceptions.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WindowsForms.Internal
{
	/// <summary>
	/// Immutable tool tip request: whether to show, what text and where. The constructor is
	/// private, so instances come only from Show and Hide.
	/// </summary>
	internal class ToolTipRequestEventArgs : EventArgs
	{
		private bool commit;
		private string rangeText;
		private Point position;

		private ToolTipRequestEventArgs(bool commit, string rangeText, Point position)
		{
			this.commit = commit;
			this.rangeText = rangeText;
			this.position = position;
		}

		public static ToolTipRequestEventArgs Show(string rangeText, Point position)
		{
			return new ToolTipRequestEventArgs(true, rangeText, position);
		}

		public static ToolTipRequestEventArgs Hide()
		{
			// A hide request carries empty text and Point.Empty; the handler reads only IsVisible
			// for it.
			return new ToolTipRequestEventArgs(false, string.Empty, Point.Empty);
		}

		public Point GetLocation()
		{
			return this.position;
		}

		public bool IsVisible()
		{
			return this.commit;
		}

		public string GetText()
		{
			return this.rangeText;
		}
	}
    /// <summary>
    /// Turns a ControlEventSourceBase's requests into ToolTip calls on that source's control. It
    /// owns the source, so disposing the controller also disposes the source.
    /// </summary>
    internal class ToolTipController : IDisposable
    {
		private bool isDisposed; // Default to false.

        public ToolTipController(ControlEventSourceBase source)
        {
			this.isDisposed = false;
			this.source = source;
			this.editRangeDialog = new ToolTip();
			this.source.AddRequestHandler(new ObjectEventHandler(this.controller_ShowEditRangeDialog));
        }

		/// <summary>
		/// Later calls do nothing because DisposeResources sets isDisposed.
		/// </summary>
		public void Dispose()
		{
			if (!this.isDisposed)
			{
				GC.SuppressFinalize(this);
				this.DisposeResources(true);
			}
		}

		protected virtual void DisposeResources(bool disposing)
		{
			if (disposing)
			{
				lock (this)
				{
					// A fresh delegate still removes the one added in the constructor, because
					// delegates compare equal when their target and method match.
					this.source.RemoveRequestHandler(new ObjectEventHandler(this.controller_ShowEditRangeDialog));
					this.source.Dispose();
					this.source = null;

					if (this.editRangeDialog != null)
					{
						this.editRangeDialog.Dispose();
						this.editRangeDialog = null;
					}

					this.isDisposed = true;
				}
			}
		}

        /// <summary>
        /// Show requests with empty text are dropped, so no tip appears and any tip already visible
        /// stays.
        /// </summary>
        private void controller_ShowEditRangeDialog(object sender, ToolTipRequestEventArgs args)
        {
			if (args.IsVisible())
			{
				if (args.GetText().Length > 0)
				{
					// Offset that places the tip below the cursor's hot spot. For example, a
					// 32-pixel-high cursor with hot spot Y 0 moves the tip 32 pixels down from the
					// requested point.
					int verticalScrollBarHeight = this.source.GetControl().Cursor.Size.Height - this.source.GetControl().Cursor.HotSpot.Y;
					this.editRangeDialog.Show(args.GetText(), this.source.GetControl(), args.GetLocation().X, args.GetLocation().Y + verticalScrollBarHeight, this.editRangeDialog.AutoPopDelay);
				}
			}
			else
			{
				this.editRangeDialog.Hide(this.source.GetControl());
			}
        }

		private ControlEventSourceBase source;
		private ToolTip editRangeDialog;
    }

	/// <summary>
	/// Base for objects that raise tool tip requests about one control. Handlers live in a
	/// per-instance EventHandlerList under a single static key, so every handler added to an
	/// instance receives every request that instance raises.
	/// </summary>
	internal abstract class ControlEventSourceBase : IDisposable
	{
		public ControlEventSourceBase(Control control)
		{
			this.isDisposed = false;
			this.source = control;
			this.eventHandlerList = new EventHandlerList();
		}

		public void Dispose()
		{
			if (!this.isDisposed)
			{
				GC.SuppressFinalize(this);
				this.DisposeResources(true);
			}
		}

		/// <summary>
		/// Nulls the control and disposes the handler list. After this, GetControl and
		/// GetEventHandlers return null, so adding, removing or raising requests works only before
		/// disposal.
		/// </summary>
		protected virtual void DisposeResources(bool disposing)
		{
			if (disposing)
			{
				lock (this)
				{
					this.source = null;
					this.eventHandlerList.Dispose();
					this.eventHandlerList = null;
					this.isDisposed = true;
				}
			}
		}

		public Control GetControl()
		{
			return this.source;
		}

		#region Public methods

		public void AddRequestHandler(ObjectEventHandler value)
		{
			this.GetEventHandlers().AddHandler(ShowEditRangeDialogEventKey, value);
		}

		public void RemoveRequestHandler(ObjectEventHandler value)
		{
			this.GetEventHandlers().RemoveHandler(ShowEditRangeDialogEventKey, value);
		}

		#endregion Public methods

		#region Protected members

		/// <summary>
		/// The indexer returns the combined delegate for the key, or null when no handler is
		/// registered; in that case nothing is raised.
		/// </summary>
		protected virtual void RaiseRequest(ToolTipRequestEventArgs e)
		{
			ObjectEventHandler handler = this.GetEventHandlers()[ShowEditRangeDialogEventKey] as ObjectEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary><seealso cref="EventHandlerList">EventHandlerList</seealso> that holds references to the delegates bound to the events supported by the control.</summary>
		protected EventHandlerList GetEventHandlers()
		{
			return this.eventHandlerList;
		}
		protected bool IsDisposed()
		{
			return this.isDisposed;
		}
		private Control source;
		private EventHandlerList eventHandlerList;
		private bool isDisposed; // default to false.
		private static readonly object ShowEditRangeDialogEventKey = new object();

		#endregion Protected members
	}

	/// <summary>
	/// Static reflection helper; the private constructor prevents instances.
	/// </summary>
	internal class PropertyCopier
	{
		private PropertyCopier() 
		{
		}

		internal static void CopyProperties<T>(object source, object destination, string[] propertyNamesToSkip)
		{
			PropertyCopier.CopyProperties(source, destination, typeof (T), propertyNamesToSkip);
		}

		internal static void CopyProperties<T>(object source, object destination)
		{
			PropertyCopier.CopyProperties(source, destination, typeof (T));
		}

		/// <summary>
		/// Copies with no per-call exclusions, so only the global skip list applies.
		/// </summary>
		internal static void CopyProperties(object source, object destination, Type baseType)
		{
			CopyProperties(source, destination, baseType, new string[]{});
		}

        internal static void CopyProperties(object source, object destination, Type baseType, string[] propertyNamesToSkip)
		{
			PropertyInfo[] sourceProperties = source.GetType().GetProperties();
			PropertyInfo[] destinationProperties= destination.GetType().GetProperties();

			// Each source property is paired with the destination property at the same index of
			// the destination's GetProperties array.
			for (int i = 0; i < sourceProperties.Length; i++)
			{
				PropertyInfo sourceProperty = sourceProperties[i];
				PropertyInfo destinationProperty = destinationProperties[i];
				
				// A property is copied only when it is writable and declared on baseType or one of
				// its ancestors. Properties added by more derived types are left untouched.
				if (sourceProperty.CanWrite && sourceProperty.DeclaringType.IsAssignableFrom(baseType))
				{
					// BinarySearch needs the global list sorted, which holds while it has a single
					// entry. The per-call list is searched linearly and may be in any order.
					int skipIndexGlobal = Array.BinarySearch(propertyNamesGlobalToSkip, sourceProperty.Name);
					int skipIndexLocal = Array.IndexOf(propertyNamesToSkip, sourceProperty.Name);
					if (skipIndexGlobal < 0 && skipIndexLocal < 0) 
					{
						object value = sourceProperty.GetValue(source, null);
						// Only properties whose declared type is exactly ICloneable get a cloned
						// value, and null stays null. Every other property, including types that
						// merely implement ICloneable, receives the same reference.
						if (sourceProperty.PropertyType == typeof (ICloneable))
						{
							ICloneable valueAsICloneable = value as ICloneable;
							destinationProperty.SetValue(destination, valueAsICloneable == null ? null : valueAsICloneable.Clone(), null);
						}
						else
						{
							destinationProperty.SetValue(destination, value, null);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Names never copied, whatever baseType is; the list must stay sorted for BinarySearch.
		/// </summary>
		static string[] propertyNamesGlobalToSkip = new string[]{"WindowTarget"};			
	}

	/// <summary>
	/// Borderless pop-up placed over a label's bounds for editing range text. Derived classes
	/// supply ApplyRange, which runs on deactivation unless Escape cancelled the edit.
	/// </summary>
	internal abstract class EditRangeForm : Form
	{
		public EditRangeForm(EditRangeInfo editRangeInfo, System.Drawing.Rectangle bounds)
		{
			this.InitializeForm();
			this.InitializeComponent();

			this.rangeInfo = editRangeInfo;
			this.bounds = bounds;
			this.editMode = editRangeInfo.Mode;
			// The Manual start position set in InitializeForm makes this location take effect.
			this.Location = bounds.Location;
			this.ShowInTaskbar = false;

			this.cancelEdit = false;
			this.textBox = new SuspendableTextBox();
			this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox.Font = editRangeInfo.Font;
			this.textBox.Location = TextBoxPosition;
			this.textBox.TextChanged += new EventHandler(this.textBox_TextChanged);
			this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// Written into the box by the Load handler, which also chooses the selection from the
			// edit mode.
			this.originalRangeText = editRangeInfo.FormattedLabel;

			this.Controls.Add(this.textBox);
		}

		public System.Drawing.Rectangle GetAnchorBounds()
		{
			return this.bounds;
		}

		protected SuspendableTextBox GetEditBox()
		{
			return this.textBox;
		}

		public EditRangeInfo GetRangeInfo()
		{
			return this.rangeInfo;
		}

		private void InitializeForm()
		{
    
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 24);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditRangePopUp";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.EditRangePopUp_Load);
			this.Deactivate += new EventHandler(this.EditRangePopUp_Deactivate);
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleMode = AutoScaleMode.None;
			this.AutoScaleDimensions = new SizeF(5f, 13f);
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				lock (this)
				{
					this.textBox.TextChanged -= new System.EventHandler(this.textBox_TextChanged);
					if(components != null)
					{
						components.Dispose();
					}
				}
			}
			base.Dispose( disposing );
		}
		private void EditRangePopUp_Deactivate(object sender, EventArgs e)
		{
			// If we're losing focus due to commit them do any updates right away.
			if (!this.cancelEdit)
			{
				this.ApplyRange();
			}

			this.Close();
		}

		/// <summary>
		/// Keeps the anchor's right and top edges fixed and grows leftwards. With an anchor
		/// spanning x 100 to 200, top 50 and height 24, text 150 wide gives x 50 to 200 and y 50 to
		/// 74; text 80 wide is clamped to 100 and gives x 100 to 200.
		/// </summary>
		private Rectangle ResizeRangeEditBoxBoundsForLabelLeftwards(Size requestedSize)
		{
			Size newBoundsSize = this.ComputeMinimumRequiredSize(requestedSize);
			return Rectangle.FromLTRB(this.GetAnchorBounds().Right - newBoundsSize.Width, this.GetAnchorBounds().Top, this.GetAnchorBounds().Right, this.GetAnchorBounds().Top + newBoundsSize.Height);
		}

		/// <summary>
		/// Returning true consumes Enter and Escape so they go no further. Escape sets cancelEdit
		/// first, so the deactivate path closes the form without calling ApplyRange.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Enter)
			{
				this.EditRangePopUp_Deactivate(this, EventArgs.Empty);
				return true;
			}
			else if (keyData == Keys.Escape)
			{
				this.cancelEdit = true;
				this.EditRangePopUp_Deactivate(this, EventArgs.Empty);
				return true;
			}

			return base.ProcessDialogKey (keyData);
		}
		/// <summary>
		/// Resizes the pop-up to the measured width of the current text, never below the anchor
		/// bounds.
		/// </summary>
		private void textBox_TextChanged(object sender, System.EventArgs e)
		{
			Size textSize;
			using (Graphics graphicsDevice = this.textBox.CreateGraphics())
			{
				textSize = Size.Round(graphicsDevice.MeasureString(this.textBox.Text, this.textBox.Font));
			}

			// The measured height is discarded so that only the width follows the text.
			textSize.Height = this.textBox.Height;

			// The RangeEditBox is sized out to fill the client region.  As the user
			// edits, we need to size it down to accomodate the text.  The size of the
			// edit window should always be at least as big as the (label) client portion.
			this.textBox.BeginUpdate();
			// The finally block balances BeginUpdate with EndUpdate even if resizing throws, so
			// redrawing is not left off.
			try
			{
				if (this.GetRangeInfo().LabelExpandsLeftwards)
				{
					Rectangle newBounds = this.ResizeRangeEditBoxBoundsForLabelLeftwards(textSize);
					this.Bounds = newBounds;
				}
				else
				{
					this.Size = this.ComputeMinimumRequiredSize(textSize);
				}

				this.textBox.TextAlign = HorizontalAlignment.Right;
				this.textBox.TextAlign = HorizontalAlignment.Left;
			}
			finally
			{
				this.textBox.EndUpdate();
			}
		}

		/// <summary>
		/// Clamps each dimension separately to at least the anchor size. Against a 100x24 anchor, a
		/// request of 80x20 gives 100x24 and 150x20 gives 150x24.
		/// </summary>
		private Size ComputeMinimumRequiredSize(Size requestedSize)
		{
			// Don't go smaller than the original (label) bounds.
			if (requestedSize.Width < this.GetAnchorBounds().Size.Width)
			{
				requestedSize.Width = this.GetAnchorBounds().Size.Width;
			}
			if (requestedSize.Height < this.GetAnchorBounds().Size.Height)
			{
				requestedSize.Height = this.GetAnchorBounds().Size.Height;
			}

			return requestedSize;
		}

		protected abstract void ApplyRange();

		private void EditRangePopUp_Load(object sender, System.EventArgs e)
		{
			this.textBox.Text = this.originalRangeText;
			this.textBox.Focus();

			// Single-bound modes put the caret after the text with nothing selected, and Complete
			// selects everything; any other mode keeps the default selection.
			switch (this.editMode)
			{
				case EditRangeMode.FirstValueOnly:
				case EditRangeMode.LastValueOnly:
					this.textBox.SelectionLength = 0;
					this.textBox.SelectionStart = this.originalRangeText.Length;
					break;
				case EditRangeMode.Complete:
					this.textBox.SelectAll();
					break;
			}
		}

		private static readonly System.Drawing.Point TextBoxPosition = new System.Drawing.Point(0, 0);

		private System.ComponentModel.Container components;
		private SuspendableTextBox textBox;
		private System.Drawing.Rectangle bounds;
		private bool cancelEdit;
		private string originalRangeText;
		private EditRangeMode editMode;
		protected EditRangeInfo rangeInfo;
	}

	/// <summary>
	/// Text box whose redrawing can be switched off around a batch of changes, with nested calls
	/// counted.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	internal class SuspendableTextBox : TextBox
	{
		/// <summary>
		/// Message number for WM_SETREDRAW, the message named in the BeginUpdate summary.
		/// </summary>
		private const int WmSetRedraw = 11;

		/// <summary>
		/// Depth of BeginUpdate calls that actually suspended redraw; zero means redraw is on.
		/// </summary>
		private int suspendResumeOperatingBounds;
		private bool hasSecurityPermission;

		public SuspendableTextBox()
		{
			this.suspendResumeOperatingBounds = 0;
			System.Security.Permissions.SecurityPermission unmanagedPermission = new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
			// Checked once at construction. Without unmanaged code permission, BeginUpdate and
			// EndUpdate do nothing and EndUpdate returns false.
			this.hasSecurityPermission = System.Security.SecurityManager.IsGranted(unmanagedPermission);
		}

		// Unmanaged code permission is needed to send window messages.
		private bool HasSecurityPermission
		{
			get { return this.hasSecurityPermission; }
		}

		/// <summary>
		/// Sends WM_SETREDRAW to suspend redrawing of the underlying control.  
		/// Calls nest; only the first one suspends redrawing.
		/// </summary>
		public void BeginUpdate()
		{
			if (!this.HasSecurityPermission)
			{
				return;
			}
			this.SuspendReporting();
		}

		/// <summary>
		/// Before the handle exists, no message is sent and the count is not raised, so the
		/// matching EndUpdate finds zero and returns false.
		/// </summary>
		private void SuspendReporting()
		{
			if (!this.IsHandleCreated)
			{
				return;
			}

			if (this.suspendResumeOperatingBounds == 0)
			{
				Win32.SendMessage(new HandleRef(this, this.Handle), WmSetRedraw, 0, 0);
			}
			++this.suspendResumeOperatingBounds;
		}

		/// <summary>
		/// Resumes redrawing suspended by <see cref="BeginUpdate"/>. Returns true if 
		/// redrawing was resumed.  Returns False if the state was not changed.
		/// </summary>
		public bool EndUpdate()
		{
			if (!this.HasSecurityPermission)
			{
				return false;
			}
			return this.ResumeReporting();
		}

		/// <summary>
		/// The count never drops below zero. Only the call that brings it back to zero sends the
		/// message, with a nonzero wParam that turns redraw back on.
		/// </summary>
		private bool ResumeReporting()
		{
			bool wasResumed = false;
			if (this.suspendResumeOperatingBounds > 0)
			{
				--this.suspendResumeOperatingBounds;
				if (this.suspendResumeOperatingBounds == 0)
				{
					const Int32 resume = -1;
					Win32.SendMessage(new HandleRef(this, this.Handle), WmSetRedraw, resume, 0);
					wasResumed = true;
				}
			}

			return wasResumed;
		}
	}

	/// <summary>
	/// Changes only the TimeSpan-to-string conversion; every other conversion, including parsing
	/// strings, falls through to TimeSpanConverter.
	/// </summary>
	internal class FormattedTimeSpanConverter : TimeSpanConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			object retVal;
			if (value is TimeSpan && destinationType == typeof(string))
			{
				retVal = FormatTimeSpan((TimeSpan)value);
			}
			else
			{
				retVal = base.ConvertTo(context, culture, value, destinationType);
			}
			return retVal;
		}

		/// <summary>
		/// Uses the invariant culture, so separators do not follow the user's locale. Hours,
		/// minutes and seconds are padded to two digits and milliseconds to three.
		/// </summary>
		private static string FormatTimeSpan(TimeSpan time)
		{
			string retVal = string.Empty;

			// Days appear only for spans of a day or more; a negative span gets a single leading
			// minus sign. For example, 1 day 2 h 3 min
			// 4.005 s gives "1.02:03:04.005", and 2 h 3 min 4.005 s gives "02:03:04.005".
			string sign = time < TimeSpan.Zero ? "-" : string.Empty;
			if (time.Days != 0)
			{
				retVal = string.Format(CultureInfo.InvariantCulture, "{0}{1}.{2:00}:{3:00}:{4:00}.{5:000}", sign, Math.Abs(time.Days), Math.Abs(time.Hours), Math.Abs(time.Minutes), Math.Abs(time.Seconds), Math.Abs(time.Milliseconds));
			}
			else
			{
				retVal = string.Format(CultureInfo.InvariantCulture, "{0}{1:00}:{2:00}:{3:00}.{4:000}", sign, Math.Abs(time.Hours), Math.Abs(time.Minutes), Math.Abs(time.Seconds), Math.Abs(time.Milliseconds));
			}
			return retVal;

		}
	}

	/// <summary>
	/// Factory for exceptions carrying this assembly's messages. Each method returns the exception
	/// from the base helpers, and the caller must throw it.
	/// </summary>
	internal class ExceptionBuilder : NationalInstruments.Restricted.ExceptionBuilderBase
	{
		private ExceptionBuilder()
		{
		}
	
		#region Public API messages
		public static Exception PlotOwnerMismatch()
		{
			return NotSupported("The plot belongs to a different graph.");
		}
		public static Exception LogBaseOutOfRange(string argumentName)
		{
			// The argument name fills both placeholders, so "base" gives "base is less than or
			// equal to zero, or base is equal to 1."
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture,"{0} is less than or equal to zero, or {0} is equal to 1.", argumentName));
		}
		public static Exception RangeDoesNotSupportSpecialValues(string argumentName)
		{
			return InvalidArgument(argumentName, "The range cannot have a lower bound of -infinity or an upper bound of +infinity.");

		}
		public static Exception ArgumentOutOfRangeNegativeOrZero(string argumentName)
		{
			// For example, "width" gives "width must be greater than zero."
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "{0} must be greater than zero.", argumentName));
		}
		public static Exception ArgumentOutOfRangeNegative(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "{0} must be greater than or equal to zero.", argumentName));
		}
		public static Exception DigitalWaveformHasInvalidStates(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "{0} has invalid states and cannot be converted to a boolean.", argumentName));
		}
		#endregion
	}
}
