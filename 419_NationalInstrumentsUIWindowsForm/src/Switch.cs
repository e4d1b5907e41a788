using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;


using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Restricted;
using NationalInstruments.UI.WindowsForms.Internal;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;

namespace NationalInstruments.UI.WindowsForms
{
	/// <summary>
	/// Represents a Measurement Studio Windows Forms switch control to display and input Boolean states.
	/// </summary>
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.SwitchDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4"), ToolboxItem(true)]
	[Description("Represents a Measurement Studio Windows Forms switch control to display and input Boolean states.")]
	[LicenseProvider(typeof(WindowsFormsLicenseProvider))]
	public class Switch : Boolean, ISwitch, ICloneable, INotifyPropertyChanged
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="Switch"/> class.
		/// </summary>
		/// <overloads>Initializes a new instance of the <see cref="Switch"/> class.</overloads>
		public Switch()
		{
			// Validate returns a licence object that is only needed for the check itself, so it is
			// disposed at once; an invalid licence throws here, before any handler is attached.
			LicenseManager.Validate(typeof(Switch), this).Dispose();
            // The handler is keyed by the style property, so every change to
            // SwitchManager.SwitchStyle reaches OnSwitchStyleChanged and raises
            // SwitchStyleChanged. Dispose removes a new delegate with the same target and method,
            // which matches this one by delegate equality.
            PropertyChangedEvents.AddHandler(SwitchManager.PropertySwitchStyle, new PropertyChangedNotificationHandler(OnSwitchStyleChanged));
		}

        /// <summary>
        /// Gets the default size of the control.
        /// </summary>
		protected override Size DefaultSize
		{
			get
			{
                ThrowExceptionIfDisposed();
				return SwitchManager.DefaultSwitchSize;
			}
		}
		
        private SwitchManager SwitchManager
		{
			get
			{
				// Manager comes from CreateManager, which always builds a SwitchManager, so this
				// cast is not expected to yield null once the control is constructed.
				return Manager as SwitchManager;
			}
		}

		/// <summary>
		/// Gets or sets the switch style.
		/// </summary>
        [Category("Appearance")]
		[Description("The style of the switch control.")]
        [RefreshProperties(RefreshProperties.Repaint)]
		public SwitchStyle SwitchStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return SwitchManager.SwitchStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
                // SwitchStyle is a reference type, so null is rejected here instead of reaching
                // the manager.
                if (value == null)
                {
                    throw ExceptionBuilder.ArgumentNull("value");
                }
                
                SwitchManager.SwitchStyle = value;

			}
		}
		/// <summary>
		/// This method returns true if the <see cref="SwitchStyle"/> property is different from its default value.
		/// </summary>
		private bool ShouldSerializeSwitchStyle()
		{
            // The designer finds this private method by its ShouldSerialize name through
            // reflection; it decides whether SwitchStyle is written to the form's generated code.
            return SwitchManager.ShouldSerializeValue(SwitchManager.PropertySwitchStyle);
		}
		/// <summary>
		/// Resets the <see cref="SwitchStyle"/> property to its default value.
		/// </summary>
		private void ResetSwitchStyle()
		{
			SwitchManager.ResetValue(SwitchManager.PropertySwitchStyle);	
		}
				

		/// <summary>Releases the resources used by the control.</summary>
		/// <param name="disposing"><see langword="true"/> if the caller is the user; 
		/// <see langword="false"/> if the caller is another finalizable object.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The lock and the IsDisposed test make a second Dispose call skip the handler
				// removal. IsControlDisposing is set before base.Dispose so the manager can tell
				// the teardown is under way.
				lock (this)
				{
					if (!IsDisposed)
					{
						SwitchManager.IsControlDisposing = true;
                        PropertyChangedEvents.RemoveHandler(SwitchManager.PropertySwitchStyle, new PropertyChangedNotificationHandler(OnSwitchStyleChanged));
					}
				}
			}
			// The base runs on both the disposing and the finalizer paths, so it always gets to
			// release its own resources.
			base.Dispose(disposing);
		}

        /// <summary>Creates a <see cref="ControlBaseManager"/> for a new instance of the <see cref="ControlBase"/>.</summary>
		internal override ControlBaseManager CreateManager()
		{
			return new SwitchManager(new WindowsFormsControlBroker(this));
		}

        /// <summary>Raises the <see cref="SwitchStyleChanged"/> event.</summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnSwitchStyleChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
            // The same property key is used by the SwitchStyleChanged accessors, so this raise
            // reaches exactly the handlers that were added through that event.
            RaiseEvent(e, SwitchManager.PropertySwitchStyle);
		}


        /// <summary>Raises the <see cref="Control.CursorChanged"/> event.</summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnCursorChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			base.OnCursorChanged(e);
			// Cursor is not a manager-backed property, so the PropertyChanged notification is
			// raised here by hand after the base event.
			OnPropertyChanged(new PropertyChangedEventArgs("Cursor"));
		}
		
		/// <summary>Occurs when the SwitchStyle changes.</summary>
		/// <remarks>
		/// <para>When the <see cref="SwitchStyle"/> property changes, many other properties might change with it, and those properties might change as well. Therefore, if you call another property from within the event handler for the <b>SwitchStyleChanged</b> event, you can end up with unbounded recursion. To avoid unbounded recursion, disable change events while you update the switchs programmatically. Disabling change events prevents C# language event handlers from receiving events.</para>
		/// <para>To avoid recursion problems, you must evaluate your design to determine when to update Windows Forms controls after a change has been made.</para>
		/// </remarks>
        [Category("Property Changed")]
		[Description("Occurs when the switch style changes.")]
		public event EventHandler SwitchStyleChanged
		{
            add
            {
                AddEventHandler(SwitchManager.PropertySwitchStyle, value);
            }
            remove
            {
                RemoveEventHandler(SwitchManager.PropertySwitchStyle, value);
            }
		}
		
		/// <summary>Creates a new switch that is a copy of the caller.</summary>
		/// <returns>A copy of the switch.</returns>
		/// <remarks>Clone is implemented so a new switch can be made  a copy of the caller.</remarks>
		public virtual object Clone()
		{
			ThrowExceptionIfDisposed();

			// The copy goes through the public constructor, so cloning also passes the licence
			// check.
			Switch newSwitch = new Switch();
            ((ISupportInitialize)newSwitch).BeginInit();
			// BeginInit and EndInit bracket the copy, so the new switch receives its manager state
			// and its base state as one batch and settles only at EndInit.
			SwitchManager.Clone(newSwitch.SwitchManager);
			base.Clone(newSwitch);
            ((ISupportInitialize)newSwitch).EndInit();
			return newSwitch;
		}
		/// <summary>
		/// Keys that GetPropertyName cannot map return null and raise no PropertyChanged.
		/// </summary>
		internal override void OnIPropertyChangedInternal(PropertyKey propertyKey)
		{
            string property = GetPropertyName(propertyKey);
            if(property !=null)
			    OnPropertyChanged(new PropertyChangedEventArgs(property));
		}
		internal override string GetPropertyName(PropertyKey propertyKey)
		{
            // This is the only key Switch maps itself; every other key falls through to the base
            // mapping.
            if (propertyKey == SwitchManager.PropertySwitchStyle)
				return "SwitchStyle";
			
			return base.GetPropertyName(propertyKey);
		}
		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="e">An <see cref="System.ComponentModel.PropertyChangedEventArgs"/> that contains the event data.</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
            RaisePropertyChanged(e);
		}
		
		/// <summary>
		/// Occurs when a property on the control changes.
		/// </summary>
		/// <remarks>
		/// This event enables you to attach an event handler if you want to fire actions based on the properties of this control changing.
		/// <para>When a property changes, many other properties can change with it and consequently fire events. Therefore, if you call another property from within the event handler for the <b>PropertyChanged</b> event, you can end up with unbounded recursion. To avoid unbounded recursion, disable change events while you update the switch programmatically. Disabling change events prevents user event handlers from receiving events.</para>
		/// <para>To avoid recursion problems, you must evaluate your design to determine when to update Windows Forms controls after a change has been made.</para>
		/// <para>You can disable this event with <see cref="DisableBasePropertyChangedEvents"/>. To reenable, use <see cref="EnableBasePropertyChangedEvents"/>.</para>
		/// </remarks>
        [Category("Property Changed")]
		[Description("Occurs when a property on the control changes.")]
        public event PropertyChangedEventHandler PropertyChanged
		{
			add
            {
                AddEventHandler(ControlElement.EventPropertyChanged, value);
            }
            remove
            {
                RemoveEventHandler(ControlElement.EventPropertyChanged, value);
            }
		}

		/// <summary>
		/// Re-enables raising of the PropertyChanged event after it was disabled by <see cref="DisableBasePropertyChangedEvents"/>.
		/// </summary>
		public void EnableBasePropertyChangedEvents()
		{
			ThrowExceptionIfDisposed();
			// Binding the inherited properties again restores PropertyChanged after
			// DisableBasePropertyChangedEvents has unbound them.
			BindInheritedProperties();
		}

		/// <summary>
		/// Disables raising of the PropertyChanged event for this control. Use <see cref="EnableBasePropertyChangedEvents"/> to enable the event.
		/// </summary>
		public void DisableBasePropertyChangedEvents()
		{
			ThrowExceptionIfDisposed();
			UnbindProperties();
        }
    }
}
