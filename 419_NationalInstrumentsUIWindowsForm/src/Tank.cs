using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;

using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WindowsForms
{
	/// <summary>
	/// Represents a Measurement Studio Windows Forms tank control to display numeric values.
	/// </summary>
        [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.TankDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4"), ToolboxItem(true)]
        [Description("Represents a Measurement Studio Windows Forms tank control to display numeric values.")]
	[LicenseProvider(typeof(WindowsFormsLicenseProvider))]
	public class Tank : LinearNumericPointer, ITank
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Tank"/> class.
		/// </summary>
		/// <overloads>Initializes a new instance of the <see cref="Tank"/> class.</overloads>
		public Tank()
		{
			// An invalid licence throws here, before any handler is attached.
			LicenseManager.Validate(typeof(Tank), this).Dispose();
			// TankStyle is stored under the shared NumericPointerManager.PropertyStyle key, so a
			// style change raises TankStyleChanged.
			PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyStyle, new PropertyChangedNotificationHandler(OnTankStyleChanged));
		}

        internal override ControlBaseManager CreateManager()
		{
			return new TankManager(new WindowsFormsControlBroker(this));
		}

        /// <summary>Releases the resources used by the control.</summary>
		/// <param name="disposing"><see langword="true"/> if the caller is the user; 
		/// <see langword="false"/> if the caller is another finalizable object.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The lock and the IsDisposed test keep the handler removal to a single pass. The
				// removal relies on delegate equality with the handler added in the constructor.
				lock (this)
				{
					if (!IsDisposed)
					{
						TankManager.IsControlDisposing = true;
						PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyStyle, new PropertyChangedNotificationHandler(OnTankStyleChanged));
					}
				}
			}
			base.Dispose(disposing);
		}
		
		private TankManager TankManager
		{
			get
			{
				// CreateManager always returns a TankManager, so this cast has a value after
				// construction.
				return Manager as TankManager;
			}
		}
		
        /// <summary>
        /// Gets the default size of the control.
        /// </summary>
		protected override Size DefaultSize
		{
			get
			{
                ThrowExceptionIfDisposed();
				return TankManager.DefaultTankSize;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="TankStyle"/>.
		/// </summary>
		[Category("Appearance")]
		[Description("The style that determines the appearance of the tank.")]
		public TankStyle TankStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return TankManager.TankStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
                // A null style is rejected before it reaches the manager.
                if (value == null)
                {
                    throw ExceptionBuilder.ArgumentNull("value");
                }
				TankManager.TankStyle = value;
			}
		}
		/// <summary>
		/// This method returns true if the <see cref="TankStyle"/> property is different from its default value.
		/// </summary>
		private bool ShouldSerializeTankStyle()
		{
			// The designer calls this by reflection to decide whether TankStyle is written out; it
			// checks the shared style key.
			return TankManager.ShouldSerializeValue(NumericPointerManager.PropertyStyle);
		}
		/// <summary>
		/// Resets the <see cref="TankStyle"/> property to its default value.
		/// </summary>
		private void ResetTankStyle()
		{
			TankManager.ResetValue(NumericPointerManager.PropertyStyle);	
		}


		/// <summary>Raises the <see cref="TankStyleChanged"/> event.</summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnTankStyleChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			RaiseEvent(e, NumericPointerManager.PropertyStyle);
		}


		/// <summary>Occurs when the TankStyle changes.</summary>
		/// <remarks>
		/// <para>When the <see cref="TankStyle"/> property changes, many other properties might change with it, and those properties might change as well. Therefore, if you call another property from within the event handler for the <b>TankStyleChanged</b> event, you can end up with unbounded recursion. To avoid unbounded recursion, disable change events while you update the tank programmatically. Disabling change events prevents C# language event handlers from receiving events.</para>
		/// <para>To avoid recursion problems, you must evaluate your design to determine when to update Windows Forms controls after a change has been made.</para>
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the tank style changes.")]
		public event EventHandler TankStyleChanged
		{
			add
            {
                // The event is bound to the shared style key, the same one that OnTankStyleChanged
                // raises.
                AddEventHandler(NumericPointerManager.PropertyStyle, value);
            }
            remove
            {
                RemoveEventHandler(NumericPointerManager.PropertyStyle, value);
            }
		}
		
		
	}
}
