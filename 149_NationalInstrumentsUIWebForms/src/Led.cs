/*
 * LED web control that shows a Boolean state. It adds a LedStyle property, forwarded to a
 * LedManager, and a fixed square default size. Here Boolean resolves to a control class in an
 * enclosing namespace, not System.Boolean, which as a struct cannot serve as a base class.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Web.UI;
using System.Web.UI.WebControls;

using NationalInstruments.UI.WebForms.Internal;

using NationalInstruments.Restricted;
using System.Resources;

namespace NationalInstruments.UI.WebForms
{
    /// <summary>Web LED control</summary>
    [ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [LicenseProvider(typeof(WebFormsLicenseProvider))]
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.LedDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [Description("A Measurement Studio Web Forms LED control to display Boolean states.")]
    public class Led : Boolean, ILed
    {
        /// <summary>
        /// Used for both width and height, so a new Led defaults to 64×64 pixels.
        /// </summary>
        const int DefaultLedSize = 64;

        /// <summary>
        /// Initializes a new instance of the LED.
        /// </summary>
        public Led() { using (LicenseManager.Validate(typeof(Led), this)) { } }

        private LedManager LedManager
        {
            get
            {
                LedManager manager = Manager as LedManager;
                return manager;
            }
        }

        /// <summary>
        /// The visual style of the LED.
        /// </summary>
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
                // LedStyle is a reference type, so null is rejected before it reaches the manager.
                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("value");
                LedManager.LedStyle = value;
            }
        }
        private bool ShouldSerializeLedStyle()
        {
            // Qualified with its namespace, the key is read from the LedManager type rather than
            // through the same-named property. The manager decides from it whether the style
            // differs from its default, and ResetLedStyle restores the style through the same key.
            return LedManager.ShouldSerializeValue(NationalInstruments.Restricted.LedManager.PropertyLedStyle);
        }
        private void ResetLedStyle()
        {
            LedManager.ResetValue(NationalInstruments.Restricted.LedManager.PropertyLedStyle);
        }

        internal override ControlBaseManager CreateManager()
        {
            // Throws on a disposed control before a new manager is built from the Broker.
            ThrowExceptionIfDisposed();
            return new LedManager(this.Broker);
        }

        internal override Unit DefaultWidth
        {
            get
            {
                return Unit.Pixel(Led.DefaultLedSize);
            }
        }

        internal override Unit DefaultHeight
        {
            get
            {
                return Unit.Pixel(Led.DefaultLedSize);
            }
        }
    }
}
