using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms.Internal;

namespace NationalInstruments.UI.WebForms
{
	/// <summary>
	/// Represents the LED control for Measurement Studio Web Forms.
	/// </summary>
	/// <threadsafety static="true" instance="false" />	
    /// <version>Measurement Studio 7.1</version>
	[ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
	[Description("A Measurement Studio Web Forms LED control to display Boolean states.")]
	[LicenseProvider(typeof(WebFormsLicenseProvider))]
	[Designer("NationalInstruments.UI.Internal.Design.WebForms.LedDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]

	public class Led : Boolean, ILed
	{
#pragma warning restore 1591 // private constants
		/// <summary>
		/// Fixed 64×64 default size; unlike Gauge and Knob, it does not come from the manager.
		/// </summary>
		private const int LedWidth = 64;
		private const int LedHeight = 64;
#pragma warning restore 1591 // private constants

		/// <include file='doc\Led.uex' path='docs/doc[@for="Led.Ctor"]/*' />
		public Led()
		{
			// Only the license is checked here; the style default is left to the manager, which is
			// why serialize and reset go through the manager's property key.
			LicenseManager.Validate(typeof(Led), this).Dispose();
		}

        #region Public Properties
        /// <summary>
        /// Gets or sets the visual style of the LED.
        /// </summary>
        /// <value>
        /// A <see cref="LedStyle"/> value.
        /// <para>This determines the appearance of the LED.</para>
        /// </value>
        /// <exception cref="T:System.ObjectDisposedException">
        /// The value of <see cref="P:NationalInstruments.UI.WebForms.ControlBase.Disposed"/> is <see langword="true"/>.
        /// </exception>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="value"/> is null.
        /// </exception>
        [Category("Appearance")]
        [Description("The visual style of the LED.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public LedStyle LedStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return LedManager.LedStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                LedManager.LedStyle = value;
            }
        }

        private bool ShouldSerializeLedStyle()
        {
            // Here the manager tracks the default for the style, so no shared default instance is
            // needed.
            return LedManager.ShouldSerializeValue(LedManager.PropertyLedStyle);
        }

        private void ResetLedStyle()
        {
            LedManager.ResetValue(LedManager.PropertyLedStyle);
        }

        #endregion

        #region Internal Methods
        private LedManager LedManager
        {
            get { return Manager as LedManager; }
        }
        internal override ControlBaseManager CreateManager()
		{
			// Creating a manager on a disposed control throws instead of giving a fresh manager.
			ThrowExceptionIfDisposed();
			return new LedManager(Broker);
		}

        internal override Unit DefaultWidth
		{
			get { return Unit.Pixel(LedWidth); }
		}

        internal override Unit DefaultHeight
		{
			get { return Unit.Pixel(LedHeight); }
		}

        #endregion
	}
}
