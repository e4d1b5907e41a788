using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;

using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI.WindowsForms.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.UI;


namespace NationalInstruments.UI.WindowsForms
{
	/// <summary>
	/// Represents a Measurement Studio Windows Forms thermometer control to display numeric values.
	/// </summary>
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.ThermometerDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4"), ToolboxItem(true)]
    [Description("Represents a Measurement Studio Windows Forms thermometer control to display numeric values.")]
	[LicenseProvider(typeof(WindowsFormsLicenseProvider))]
	public class Thermometer : LinearNumericPointer, IThermometer
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="Thermometer"/> class.
		/// </summary>
		/// <overloads>Initializes a new instance of the <see cref="Thermometer"/> class.</overloads>
		public Thermometer()
		{
			// The licence object is disposed at once, and an invalid licence throws before either
			// handler is attached.
			LicenseManager.Validate(typeof(Thermometer), this).Dispose();
			// Two property keys are watched: the shared style key and the bulb diameter. Dispose
			// removes both.
			PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyStyle, new PropertyChangedNotificationHandler(OnThermometerStyleChanged));
            PropertyChangedEvents.AddHandler(ThermometerManager.PropertyMaximumBulbDiameter, new PropertyChangedNotificationHandler(OnMaximumBulbDiameterChanged));
		}

        internal override ControlBaseManager CreateManager()
		{
			return new ThermometerManager(new WindowsFormsControlBroker(this));
		}

        /// <summary>Releases the resources used by the control.</summary>
		/// <param name="disposing"><see langword="true"/> if the caller is the user; 
		/// <see langword="false"/> if the caller is another finalizable object.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Both handlers are removed only on the first dispose, and IsControlDisposing is
				// set before base.Dispose runs.
				lock (this)
				{
					if (!IsDisposed)
					{
						ThermometerManager.IsControlDisposing = true;
						PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyStyle, new PropertyChangedNotificationHandler(OnThermometerStyleChanged));
                        PropertyChangedEvents.RemoveHandler(ThermometerManager.PropertyMaximumBulbDiameter, new PropertyChangedNotificationHandler(OnMaximumBulbDiameterChanged));
					}
				}
			}
			base.Dispose(disposing);
        }
		
		private ThermometerManager ThermometerManager
		{
			get
			{
				// CreateManager always returns a ThermometerManager, so this cast has a value
				// after construction.
				return Manager as ThermometerManager;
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
                return ThermometerManager.DefaultThermometerSize;
            }
        }

        /// <summary>
		/// Gets or sets the <see cref="ThermometerStyle"/>.
		/// </summary>
        [Category("Appearance")]
		[Description("The style that determines the appearance of the thermometer.")]
		public ThermometerStyle ThermometerStyle
		{
			get
			{
				ThrowExceptionIfDisposed();
				return ThermometerManager.ThermometerStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
                if (value == null)
                {
                    throw ExceptionBuilder.ArgumentNull("value");
                }
                ThermometerManager.ThermometerStyle = value;
			}
		}
		/// <summary>
		/// This method returns true if the <see cref="ThermometerStyle"/> property is different from its default value.
		/// </summary>
		private bool ShouldSerializeThermometerStyle()
		{
			return ThermometerManager.ShouldSerializeValue(NumericPointerManager.PropertyStyle);
		}
		/// <summary>
		/// Resets the <see cref="ThermometerStyle"/> property to its default value.
		/// </summary>
		private void ResetThermometerStyle()
		{
			ThermometerManager.ResetValue(NumericPointerManager.PropertyStyle);	
		}


        /// <summary>
        /// Gets or sets the <see cref="MaximumBulbDiameter"/>.
        /// </summary>
        [Category("Appearance")]
        [Description("The maximum diameter of the bulb.")]
        public float MaximumBulbDiameter
        {
            get
            {
                ThrowExceptionIfDisposed();
                return ThermometerManager.MaximumBulbDiameter;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // The diameter has to be a finite number greater than zero. Zero and negatives are
                // checked first, so -1 reports the negative-or-zero error even though it is also
                // finite.
                if (value <= 0)
                {
                    throw ExceptionBuilder.ArgumentOutOfRangeNegativeOrZero("value");
                }
                // NaN fails every comparison, so it passes the test above and must be caught here;
                // positive infinity is caught here too. Both would be rejected values such as 0.0
                // or -2.5 if they slipped through.
                if (float.IsNaN(value) || float.IsInfinity(value))
                {
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
                ThermometerManager.MaximumBulbDiameter = value;
            }
        }
		/// <summary>
		/// This method returns true if the <see cref="MaximumBulbDiameter"/> property is different from its default value.
		/// </summary>
		private bool ShouldSerializeMaximumBulbDiameter()
        {
            // The designer calls this by reflection; a diameter left at its default is not
            // serialized.
            return ThermometerManager.ShouldSerializeValue(ThermometerManager.PropertyMaximumBulbDiameter);
		}
		/// <summary>
		/// Resets the <see cref="MaximumBulbDiameter"/> property to its default value.
		/// </summary>
        private void ResetMaximumBulbDiameter()
		{
            ThermometerManager.ResetValue(ThermometerManager.PropertyMaximumBulbDiameter);	
		}


		/// <summary>Raises the <see cref="MaximumBulbDiameterChanged"/> event.</summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnMaximumBulbDiameterChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
            // This uses the same key as the MaximumBulbDiameterChanged accessors, so the raise
            // reaches exactly those handlers.
            RaiseEvent(e, ThermometerManager.PropertyMaximumBulbDiameter);
		}

		/// <summary>Occurs when the MaximumBulbDiameter changes.</summary>
		/// <remarks>
		/// <para>When the <see cref="MaximumBulbDiameter"/> property changes, many other properties might change with it, and those properties might change as well. Therefore, if you call another property from within the event handler for the <b>MaximumBulbDiameterChanged</b> event, you can end up with unbounded recursion. To avoid unbounded recursion, disable change events while you update the thermometer programmatically. Disabling change events prevents C# language event handlers from receiving events.</para>
		/// <para>To avoid recursion problems, you must evaluate your design to determine when to update Windows Forms controls after a change has been made.</para>
		/// </remarks>
        [Category("Property Changed")]
        [Description("Occurs when the maximum diameter of the bulb changes.")]
		public event EventHandler MaximumBulbDiameterChanged
		{
            add
            {
                AddEventHandler(ThermometerManager.PropertyMaximumBulbDiameter, value);
            }
            remove
            {
                RemoveEventHandler(ThermometerManager.PropertyMaximumBulbDiameter, value);
            }
		}


		/// <summary>Raises the <see cref="ThermometerStyleChanged"/> event.</summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnThermometerStyleChanged(EventArgs e)
		{
			ThrowExceptionIfDisposed();
			// ThermometerStyle shares the generic style key with the other pointer controls, and
			// the accessors below use that same key.
			RaiseEvent(e, NumericPointerManager.PropertyStyle);
		}


		/// <summary>Occurs when the ThermometerStyle changes.</summary>
		/// <remarks>
		/// <para>When the <see cref="ThermometerStyle"/> property changes, many other properties might change with it, and those properties might change as well. Therefore, if you call another property from within the event handler for the <b>ThermometerStyleChanged</b> event, you can end up with unbounded recursion. To avoid unbounded recursion, disable change events while you update the thermometer programmatically. Disabling change events prevents C# language event handlers from receiving events.</para>
		/// <para>To avoid recursion problems, you must evaluate your design to determine when to update Windows Forms controls after a change has been made.</para>
		/// </remarks>
		[Category("Property Changed")]
		[Description("Occurs when the thermometer style changes.")]
		public event EventHandler ThermometerStyleChanged
		{
			add
            {
                AddEventHandler(NumericPointerManager.PropertyStyle, value);
            }
            remove
            {
                RemoveEventHandler(NumericPointerManager.PropertyStyle, value);
            }
        }
	


    }
}
