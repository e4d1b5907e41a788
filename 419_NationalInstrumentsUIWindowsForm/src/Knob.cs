/*
 * Provides a knob control that shows a numeric value, acting as a thin layer over a KnobManager
 * built in CreateManager. The KnobStyle property and DefaultSize first check that the control is
 * not disposed, then read or write through that manager. The constructor validates the license and
 * registers OnKnobStyleChanged under the NumericPointerManager.PropertyStyle key. Dispose removes
 * that registration once before the base class tears down. The same key names the KnobStyleChanged
 * event store and the style's serialization state, so all style handling stays tied to one
 * property key.
 */
namespace NationalInstruments.UI.WindowsForms
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using NationalInstruments.Restricted;
    using NationalInstruments.UI.WindowsForms.Internal;

    /// <summary>
    /// Represents a Measurement Studio Windows Forms knob control to display numeric values.
    /// </summary>
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.KnobDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [ToolboxItem(true)]
    [LicenseProvider(typeof(WindowsFormsLicenseProvider))]
    [Description("Represents a Measurement Studio Windows Forms knob control to display numeric values.")]
    public class Knob : RadialNumericPointer, IKnob
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Knob"></see> class with default settings. 
        /// </summary>
        public Knob()
        {
            // The license object returned by Validate is disposed at once; construction goes no
            // further if validation throws.
            LicenseManager.Validate(typeof(Knob), this).Dispose();
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyStyle, new PropertyChangedNotificationHandler(OnKnobStyleChanged));
        }

        internal override ControlBaseManager CreateManager()
        {
            // The manager is given a broker wrapping this control; every later KnobManager access
            // depends on this override returning a KnobManager.
            return new KnobManager(new WindowsFormsControlBroker(this));
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when called through Dispose(); on the finalizer path
            // (disposing false) only base.Dispose runs.
            if (disposing)
            {
                // The lock together with the IsDisposed check keeps repeated or concurrent Dispose
                // calls from flagging the manager or removing the handler twice.
                lock (this)
                {
                    if (!IsDisposed)
                    {
                        // The manager is flagged as disposing before the handler is removed and
                        // before base.Dispose runs.
                        KnobManager.IsControlDisposing = true;
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyStyle, new PropertyChangedNotificationHandler(OnKnobStyleChanged));
                    }
                }
            }
            base.Dispose(disposing);
        }

        private KnobManager KnobManager
        {
            get
            {
                // The "as" cast yields null rather than throwing if the manager is of another
                // type, so callers would then fail with a null reference.
                return Manager as KnobManager;
            }
        }

        #region Overridden Base Properties

        /// <inheritdoc />
        protected override Size DefaultSize
        {
            get
            {
                ThrowExceptionIfDisposed();
                return KnobManager.DefaultKnobSize;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the style that determines the appearance of the knob.
        /// </summary>
        [Category("Appearance")]
        [Description("The style that determines the appearance of the knob.")]
        public KnobStyle KnobStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return KnobManager.KnobStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // A null style is rejected here, before it reaches the manager.
                if (value == null) throw ExceptionBuilderBase.ArgumentNull("value");
                KnobManager.KnobStyle = value;
            }
        }

        #region Serialization
        private bool ShouldSerializeKnobStyle()
        {
            // The designer persists KnobStyle only when the manager reports the PropertyStyle
            // value as needing serialization.
            return KnobManager.ShouldSerializeValue(NumericPointerManager.PropertyStyle);
        }

        private void ResetKnobStyle()
        {
            KnobManager.ResetValue(NumericPointerManager.PropertyStyle);
        }
        #endregion

        #region Events
        /// <summary>
        /// Raises the <see cref="KnobStyleChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnKnobStyleChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, NumericPointerManager.PropertyStyle);
        }

        /// <summary>
        /// Occurs when the knob style changes.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the knob style changes.")]
        public event System.EventHandler KnobStyleChanged
        {
            // Subscribers are stored under PropertyStyle, the key RaiseEvent uses in
            // OnKnobStyleChanged.
            add { AddEventHandler(NumericPointerManager.PropertyStyle, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyStyle, value); }
        }
        #endregion
    }
}
