using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms.Internal;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
	/// <summary>Represents a Windows Forms Boolean control.</summary>
	[DefaultProperty("Value"), DefaultEvent("StateChanged")]
	public abstract class Boolean : ControlBase, IBoolean
	{
		/// <summary>Default constructor.</summary>
		protected Boolean()
		{
			// Each property key doubles as the event key for its matching XxxChanged event, so a
			// manager notification is raised through the same Events entry that the public add and
			// remove accessors write to.
			PropertyChangedEvents.AddHandler(BooleanManager.PropertyOnColor, new PropertyChangedNotificationHandler(this.OnOnColorChanged));
			PropertyChangedEvents.AddHandler(BooleanManager.PropertyOffColor, new PropertyChangedNotificationHandler(this.OnOffColorChanged));
			PropertyChangedEvents.AddHandler(BooleanManager.PropertyInteractionMode, new PropertyChangedNotificationHandler(this.OnInteractionModeChanged));
			PropertyChangedEvents.AddHandler(BooleanManager.PropertyValue, new PropertyChangedNotificationHandler(this.OnValueChanged));
			// State events come straight from the manager instead of the property-changed table,
			// so they need their own subscription and their own removal in Dispose.
			this.BooleanManager.StateChanged += this.OnStateChanged;
			this.BooleanManager.StateChanging += this.OnStateChanging;
		}

		/// <summary>
		/// Null if Manager is not a BooleanManager; every member below assumes CreateManager has
		/// supplied one.
		/// </summary>
		private BooleanManager BooleanManager
		{
			get { return this.Manager as BooleanManager; }
		}

		/// <summary>The Value of the Boolean Control.</summary>
		[Description("The state of the Boolean control."), Category("Behavior"), RefreshProperties(RefreshProperties.Repaint)]
		[Editor("NationalInstruments.UI.Internal.Design.BooleanValueEditor" + AssemblyStrings.DesignAssemblySuffix, typeof(UITypeEditor))]
		[Bindable(true)]
		public bool Value
		{
			get
			{
				this.ThrowExceptionIfDisposed();
				return this.BooleanManager.Value;
			}
			set
			{
				this.ThrowExceptionIfDisposed();
				this.BooleanManager.Value = value;
			}
		}

		/// <summary>Gets or sets how the user can interact with the control.</summary>
		[Description("The mouse or keyboard handling mechanism for the control."), Category("Behavior")]
		public BooleanInteractionMode InteractionMode
		{
			get
			{
				this.ThrowExceptionIfDisposed();
				return this.BooleanManager.InteractionMode;
			}
			set
			{
				this.ThrowExceptionIfDisposed();
				// A cast integer outside the enum is rejected here so the manager never stores an
				// undefined mode.
				if (Enum.IsDefined(typeof(BooleanInteractionMode), value))
				{
					this.BooleanManager.InteractionMode = value;
				}
				else
				{
					#pragma warning disable 618
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(BooleanInteractionMode));
					#pragma warning restore 618
				}
			}
		}

		/// <summary>Gets or sets the color of the Boolean control when its Value is true.</summary>
		[Description("The on color of the Boolean control."), Category("Appearance"), RefreshProperties(RefreshProperties.Repaint)]
		public Color OnColor
		{
			get
			{
				this.ThrowExceptionIfDisposed();
				return this.BooleanManager.OnColor;
			}
			set
			{
				this.ThrowExceptionIfDisposed();
				this.BooleanManager.OnColor = value;
			}
		}

		/// <summary>Gets or sets the color of the Boolean control when its Value is false.</summary>
		[Description("The off color of the Boolean control. "), Category("Appearance"), RefreshProperties(RefreshProperties.Repaint)]
		public Color OffColor
		{
			get
			{
				this.ThrowExceptionIfDisposed();
				return this.BooleanManager.OffColor;
			}
			set
			{
				this.ThrowExceptionIfDisposed();
				this.BooleanManager.OffColor = value;
			}
		}

		/// <summary>Gets the set of mouse cursors that are used when the user interacts with the Boolean control.</summary>
		[Description("The mouse cursors used for different interactions with the Boolean controls."), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BooleanInteractionMouseCursors InteractionMouseCursors
		{
			get
			{
				this.ThrowExceptionIfDisposed();
				return this.BooleanManager.InteractionMouseCursors;
			}
		}

		/// <summary>
		/// Found by name through designer reflection; the names must match the property names
		/// exactly or the designer falls back to default serialization.
		/// </summary>
		private bool ShouldSerializeValue()
		{
			return this.BooleanManager.ShouldSerializeValue(BooleanManager.PropertyValue);
		}

		private bool ShouldSerializeInteractionMode()
		{
			return this.BooleanManager.ShouldSerializeValue(BooleanManager.PropertyInteractionMode);
		}

		private bool ShouldSerializeOnColor()
		{
			return this.BooleanManager.ShouldSerializeValue(BooleanManager.PropertyOnColor);
		}

		private bool ShouldSerializeOffColor()
		{
			return this.BooleanManager.ShouldSerializeValue(BooleanManager.PropertyOffColor);
		}

		/// <summary>
		/// Found by name through designer reflection for the Reset command, like the
		/// ShouldSerialize methods above.
		/// </summary>
		private void ResetValue()
		{
			this.BooleanManager.ResetValue(BooleanManager.PropertyValue);
		}

		private void ResetInteractionMode()
		{
			this.BooleanManager.ResetValue(BooleanManager.PropertyInteractionMode);
		}

		private void ResetOnColor()
		{
			this.BooleanManager.ResetValue(BooleanManager.PropertyOnColor);
		}

		private void ResetOffColor()
		{
			this.BooleanManager.ResetValue(BooleanManager.PropertyOffColor);
		}

		/// <summary>
		/// The Dispose method performs cleanup of managed resources and can be overridden, 
		/// just be sure to call the base class dispose.
		/// </summary>
		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// Handlers are detached only on an explicit dispose; a finalizer pass skips straight
			// to the base.
			if(disposing)
			{
				lock(this)
				{
					// Guards against a second Dispose removing handlers twice or touching a
					// manager that is already torn down.
					if(!this.IsDisposed)
					{
						// Set before the handlers are removed, so the manager knows the control is
						// going away while the detach runs.
						this.BooleanManager.IsControlDisposing = true;

						// RemoveHandler matches by target and method, so a fresh delegate detaches
						// the one added in the constructor.
						PropertyChangedEvents.RemoveHandler(BooleanManager.PropertyOnColor, new PropertyChangedNotificationHandler(this.OnOnColorChanged));
						PropertyChangedEvents.RemoveHandler(BooleanManager.PropertyOffColor, new PropertyChangedNotificationHandler(this.OnOffColorChanged));
						PropertyChangedEvents.RemoveHandler(BooleanManager.PropertyInteractionMode, new PropertyChangedNotificationHandler(this.OnInteractionModeChanged));
						PropertyChangedEvents.RemoveHandler(BooleanManager.PropertyValue, new PropertyChangedNotificationHandler(this.OnValueChanged));
						this.BooleanManager.StateChanged -= this.OnStateChanged;
						this.BooleanManager.StateChanging -= this.OnStateChanging;
					}
				}
			}
			// Always called, even on a repeat dispose, so the base can run its own cleanup.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates an instance of the <see cref="ControlBaseManager"/> class that 
		/// is used to manage the control and various aspects of data communication.
		/// </summary>
		/// <returns>A reference to the <see cref="ControlBaseManager"/> object.</returns>
		internal override ControlBaseManager CreateManager()
		{
			var controlBroker = new WindowsFormsControlBroker(this);
			return new BooleanManager(controlBroker);
		}

		/// <summary>
		/// Routes through SetValueInternal, not the Value setter, so it skips the disposed check
		/// done there.
		/// </summary>
		internal void ApplyValue(bool value)
		{
			this.BooleanManager.SetValueInternal(value);
		}

		/// <summary>
		/// Raises the StateChanged event.
		/// </summary>
		/// <param name="e">An <see cref="NationalInstruments.UI.ActionEventArgs"/> that contains the event data.</param>
		protected virtual void OnStateChanged(ActionEventArgs e)
		{
			this.ThrowExceptionIfDisposed();
			ActionEventHandler handler = this.Events[BooleanManager.EventStateChanged] as ActionEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}
		/// <summary>
		/// Adapter whose signature matches the manager's event; it forwards to the overridable
		/// method so subclasses see every state change.
		/// </summary>
		private void OnStateChanged(object sender, ActionEventArgs e)
		{
			this.OnStateChanged(e);
		}

		/// <summary>
		/// Raises the StateChanging event.
		/// </summary>
		/// <param name="e">An <see cref="NationalInstruments.UI.ActionCancelEventArgs"/> that contains the event data.</param>
		protected virtual void OnStateChanging(ActionCancelEventArgs e)
		{
			this.ThrowExceptionIfDisposed();
			// Handlers receive the same args object, so a cancel set by one handler is visible to
			// the manager after this returns.
			RaiseCancelEvent(e, BooleanManager.EventStateChanging);
		}
		private void OnStateChanging(object sender, ActionCancelEventArgs e)
		{
			this.OnStateChanging(e);
		}
		private void RaiseCancelEvent(ActionCancelEventArgs e, object key)
		{
			ActionCancelEventHandler handler = this.Events[key] as ActionCancelEventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Raises the ValueChanged event
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected virtual void OnValueChanged(EventArgs e)
		{
			this.ThrowExceptionIfDisposed();
			this.RaiseEvent(e, BooleanManager.PropertyValue);
		}

		/// <summary>
		/// Raises the InteractionModeChanged event
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected virtual void OnInteractionModeChanged(EventArgs e)
		{
			this.ThrowExceptionIfDisposed();
			this.RaiseEvent(e, BooleanManager.PropertyInteractionMode);
		}

		/// <summary>
		/// Raises the OnColorChanged event
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected virtual void OnOnColorChanged(EventArgs e)
		{
			this.ThrowExceptionIfDisposed();
			this.RaiseEvent(e, BooleanManager.PropertyOnColor);
		}

		/// <summary>
		/// Raises the OffColorChanged event
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected virtual void OnOffColorChanged(EventArgs e)
		{
			this.ThrowExceptionIfDisposed();
			this.RaiseEvent(e, BooleanManager.PropertyOffColor);
		}

		/// <summary>
		/// Provides a textual description of the control.
		/// </summary>
		/// <returns>A string describing the current control.</returns>
		public override string ToString()
		{
			this.ThrowExceptionIfDisposed();
			// Reading Value here repeats the disposed check, so ToString throws on a disposed
			// control.
			return string.Format(CultureInfo.CurrentCulture, "{0}: Value={1}", this.GetType().Name, this.Value);
		}

		/// <summary>Occurs after the Boolean has changed.</summary>
		[Category("Action"), Description("Occurs after the Boolean value has changed.")]
		public event ActionEventHandler StateChanged
		{
			add
			{
				// Handlers are stored in the control's Events list under the manager's key, so
				// OnStateChanged can look them up with the same key.
				this.AddEventHandler(BooleanManager.EventStateChanged, value);
			}
			remove
			{
				this.RemoveEventHandler(BooleanManager.EventStateChanged, value);
			}
		}

		/// <summary>Occurs before the Boolean changes, allowing for the change event to be canceled.</summary>
		[Description("Occurs before the Boolean value changes, allowing for the change event to be canceled."), Category("Action")]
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

		/// <summary>Occurs when the Value property changes.</summary>
		[Description("Occurs when the Boolean value changes."), Category("Property Changed")]
		public event EventHandler ValueChanged
		{
			add
			{
				// Shares PropertyValue as its key with the property-changed notification wired in
				// the constructor.
				this.AddEventHandler(BooleanManager.PropertyValue, value);
			}
			remove
			{
				this.RemoveEventHandler(BooleanManager.PropertyValue, value);
			}
		}

		/// <summary>Occurs when the InteractionMode property changes.</summary>
		[Description("Occurs when the value of the interaction mode changes."), Category("Property Changed")]
		public event EventHandler InteractionModeChanged
		{
			add
			{
				this.AddEventHandler(BooleanManager.PropertyInteractionMode, value);
			}
			remove
			{
				this.RemoveEventHandler(BooleanManager.PropertyInteractionMode, value);
			}
		}

		/// <summary>Occurs when the OnColor property changes.</summary>
		[Description("Occurs when the value of the on color changes."), Category("Property Changed")]
		public event EventHandler OnColorChanged
		{
			add
			{
				this.AddEventHandler(BooleanManager.PropertyOnColor, value);
			}
			remove
			{
				this.RemoveEventHandler(BooleanManager.PropertyOnColor, value);
			}
		}

		/// <summary>Occurs when the OffColor property changes.</summary>
		[Description("Occurs when the value of the off color changes."), Category("Property Changed")]
		public event EventHandler OffColorChanged
		{
			add
			{
				this.AddEventHandler(BooleanManager.PropertyOffColor, value);
			}
			remove
			{
				this.RemoveEventHandler(BooleanManager.PropertyOffColor, value);
			}
		}
	}
}
