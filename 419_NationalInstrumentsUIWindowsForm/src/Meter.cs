using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using NationalInstruments.Restricted;
using NationalInstruments.UI.WindowsForms.Internal;

namespace NationalInstruments.UI.WindowsForms
{
    /// <include file='NumericPointerDocs.xml' path='docs/class[@name="Meter"]/*' />
    [LicenseProvider(typeof(WindowsFormsLicenseProvider))]
    [ToolboxItem(true)]
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.MeterDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [Description("Represents a Measurement Studio Windows Forms meter control to display numeric values.")]
    public class Meter : RadialNumericPointer, IMeter
    {
        #region Initialization

        /// <include file='NumericPointerDocs.xml' path='docs/ctor[@name="Meter"]/*' />
        public Meter()
        {
            // LicenseManager.Validate throws a LicenseException when no valid licence is found, so
            // no handlers are registered on an unlicensed control. The using block disposes the
            // returned License object once validation succeeds.
            using (LicenseManager.Validate(typeof(Meter), this))
            {
                // Each manager property notification is routed to its On...Changed method, which
                // raises the public event stored under the same property key. The keys here must
                // match the ones used in RaiseEvent and in the event accessors, or the events
                // never fire.
                PropertyChangedEvents.AddHandler(RadialNumericPointerManager.PropertySpindleColor, new PropertyChangedNotificationHandler(OnSpindleColorChanged));
                PropertyChangedEvents.AddHandler(RadialNumericPointerManager.PropertySpindleVisible, new PropertyChangedNotificationHandler(OnSpindleVisibleChanged));
                // MeterStyle is stored under the shared NumericPointerManager.PropertyStyle key
                // rather than a meter-specific one. Reset, serialization and the MeterStyleChanged
                // event all use that same key.
                PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyStyle, new PropertyChangedNotificationHandler(OnMeterStyleChanged));
                PropertyChangedEvents.AddHandler(RadialNumericPointerManager.PropertyPointerLengthMode, new PropertyChangedNotificationHandler(OnPointerLengthModeChanged));
            }
        }

        /// <include file='NumericPointerDocs.xml' path='docs/method[@name="CreateManager"]/*' />
        internal override ControlBaseManager CreateManager()
        {
            // MeterManager casts Manager with "as", so this override must keep returning a
            // MeterManager. Any other manager type would make every property access here fail with
            // a NullReferenceException.
            return new MeterManager(new WindowsFormsControlBroker(this));
        }

        /// <include file='NumericPointerDocs.xml' path='docs/method[@name="Dispose"]/*' />
        protected override void Dispose(bool disposing)
        {
            // Handlers are only removed on an explicit Dispose. Finalization skips this block and
            // goes straight to base.Dispose.
            if (disposing)
            {
                // The lock and the IsDisposed check make the teardown run once, even if Dispose is
                // called repeatedly or from several threads.
                lock (this)
                {
                    if (!IsDisposed)
                    {
                        // The manager is flagged as disposing before the handlers are removed.
                        // This lets it tell that the control is going away while the removals
                        // below are in progress.
                        MeterManager.IsControlDisposing = true;
                        // The removals create new delegates, which works because delegates compare
                        // equal when their target and method match. The registrations in the
                        // constructor must stay mirrored here one for one.
                        PropertyChangedEvents.RemoveHandler(RadialNumericPointerManager.PropertySpindleColor, new PropertyChangedNotificationHandler(OnSpindleColorChanged));
                        PropertyChangedEvents.RemoveHandler(RadialNumericPointerManager.PropertySpindleVisible, new PropertyChangedNotificationHandler(OnSpindleVisibleChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyStyle, new PropertyChangedNotificationHandler(OnMeterStyleChanged));
                        PropertyChangedEvents.RemoveHandler(RadialNumericPointerManager.PropertyPointerLengthMode, new PropertyChangedNotificationHandler(OnPointerLengthModeChanged));
                    }
                }
            }
            // Always called, whatever the disposing flag is, so the base class can release its own
            // resources.
            base.Dispose(disposing);
        }

        #endregion

        #region Private Properties
        /// <summary>
        /// Gets a reference to the <see cref="MeterManager"/> that is being used in this control.
        /// </summary>
        private MeterManager MeterManager
        {
            get { return Manager as MeterManager; }
        }
        #endregion

        #region Overridden Properties

        /// <summary>
        /// Gets the default size of the control.
        /// </summary>
        /// <value> The default <see cref="T:Size"/> of the control.</value>
        protected override Size DefaultSize
        {
            get
            {
                // Like every public member, this throws once the control is disposed instead of
                // reaching into a released manager.
                ThrowExceptionIfDisposed();
                return MeterManager.DefaultMeterSize;
            }
        }
        #endregion

        #region Private Properties and Methods

        #region SpindleColor

        /// <include file='NumericPointerDocs.xml' path='docs/property[@name="SpindleColor"]/*' />
        [Description("The color of the base that connects the pointer to the meter.")]
        [Category("Appearance")]
        public Color SpindleColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MeterManager.SpindleColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                MeterManager.SpindleColor = value;
            }
        }

        // Returns true if our value has been set
        // from code.  Otherwise returns false.
        private bool ShouldSerializeSpindleColor()
        {
            // The designer finds ShouldSerialize<Name> and Reset<Name> by reflection, so they can
            // stay private. Renaming the property or these methods breaks code generation and the
            // Reset command in the Properties window.
            return MeterManager.ShouldSerializeValue(RadialNumericPointerManager.PropertySpindleColor);
        }

        // Restores the spindle color to its default value.
        private void ResetSpindleColor()
        {
            MeterManager.ResetValue(RadialNumericPointerManager.PropertySpindleColor);
        }
        #endregion
        #region SpindleVisible

        /// <include file='NumericPointerDocs.xml' path='docs/property[@name="SpindleVisible"]/*' />
        [Description("Indicates whether the base that connects the pointer to the meter is visible.")]
        [Category("Appearance")]
        public bool SpindleVisible
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MeterManager.SpindleVisible;
            }
            set
            {
                ThrowExceptionIfDisposed();
                MeterManager.SpindleVisible = value;
            }
        }

        // Returns true if our value has been set
        // from code.  Otherwise returns false.
        private bool ShouldSerializeSpindleVisible()
        {
            return MeterManager.ShouldSerializeValue(RadialNumericPointerManager.PropertySpindleVisible);
        }

        // Restores the spindle visible to its default value.
        private void ResetSpindleVisible()
        {
            MeterManager.ResetValue(RadialNumericPointerManager.PropertySpindleVisible);
        }
        #endregion
        #region MeterStyle

        /// <include file='NumericPointerDocs.xml' path='docs/property[@name="MeterStyle"]/*' />
        [Description("The style that determines the appearance of the meter.")]
        [Category("Appearance")]
        public MeterStyle MeterStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MeterManager.MeterStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // A null style is rejected here, so the manager never holds a null MeterStyle.
                if (null == value)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                MeterManager.MeterStyle = value;
            }
        }

        // Returns true if our value has been set
        // from code.  Otherwise returns false.
        private bool ShouldSerializeMeterStyle()
        {
            return MeterManager.ShouldSerializeValue(NumericPointerManager.PropertyStyle);
        }

        // Restores the meter style to its default value.
        private void ResetMeterStyle()
        {
            MeterManager.ResetValue(NumericPointerManager.PropertyStyle);
        }
        #endregion
        #region PointerLengthMode

        /// <include file='NumericPointerDocs.xml' path='docs/property[@name="PointerLengthMode"]/*' />
        [Description("The mode that is used to decide the length of the pointer.")]
        [Category("Appearance")]
        public PointerLengthMode PointerLengthMode
        {
            get
            {
                ThrowExceptionIfDisposed();
                return MeterManager.PointerLengthMode;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // A cast integer such as (PointerLengthMode)99 compiles, so undefined values are
                // rejected explicitly before they reach the manager.
                if (!Enum.IsDefined(typeof(PointerLengthMode), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(PointerLengthMode));
                }
                MeterManager.PointerLengthMode = value;
            }
        }

        // Returns true if our value has been set
        // from code.  Otherwise returns false.
        private bool ShouldSerializePointerLengthMode()
        {
            return MeterManager.ShouldSerializeValue(RadialNumericPointerManager.PropertyPointerLengthMode);
        }

        // Restores the pointer length mode to its default value.
        private void ResetPointerLengthMode()
        {
            MeterManager.ResetValue(RadialNumericPointerManager.PropertyPointerLengthMode);
        }
        #endregion
        #endregion

        #region Protected Event Callbacks

        /// <summary>
        /// Raises the <see cref="SpindleColorChanged"/> event.
        /// </summary>
        /// <param name="e"><see cref="System.EventArgs"/> that provides the event arguments.</param>
        protected virtual void OnSpindleColorChanged(EventArgs e)
        {
            // Raising change events after disposal throws instead of notifying subscribers of a
            // dead control.
            ThrowExceptionIfDisposed();
            RaiseEvent(e, RadialNumericPointerManager.PropertySpindleColor);
        }

        /// <summary>
        /// Raises the <see cref="SpindleVisibleChanged"/> event.
        /// </summary>
        /// <param name="e"><see cref="System.EventArgs"/> that provides the event arguments.</param>
        protected virtual void OnSpindleVisibleChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, RadialNumericPointerManager.PropertySpindleVisible);
        }

        /// <summary>
        /// Raises the <see cref="MeterStyleChanged"/> event.
        /// </summary>
        /// <param name="e"><see cref="System.EventArgs"/> that provides the event arguments.</param>
        protected virtual void OnMeterStyleChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, NumericPointerManager.PropertyStyle);
        }

        /// <summary>
        /// Raises the <see cref="PointerLengthModeChanged"/> event.
        /// </summary>
        /// <param name="e"><see cref="System.EventArgs"/> that provides the event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
            Justification = "The method will never be called with a null argument")]

        protected virtual void OnPointerLengthModeChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, RadialNumericPointerManager.PropertyPointerLengthMode);
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the spindle color changes.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the spindle color changes.")]
        public event EventHandler SpindleColorChanged
        {
            // Subscribers are kept in the base class's handler store under the property key. That
            // store is what RaiseEvent in OnSpindleColorChanged invokes.
            add { AddEventHandler(RadialNumericPointerManager.PropertySpindleColor, value); }
            remove { RemoveEventHandler(RadialNumericPointerManager.PropertySpindleColor, value); }
        }

        /// <summary>
        /// Occurs when the visibility of the spindle changes.
        /// </summary>
        [Description("Occurs when the visibility of the spindle changes.")]
        [Category("Property Changed")]
        public event EventHandler SpindleVisibleChanged
        {
            add { AddEventHandler(RadialNumericPointerManager.PropertySpindleVisible, value); }
            remove { RemoveEventHandler(RadialNumericPointerManager.PropertySpindleVisible, value); }
        }

        /// <summary>
        /// Occurs when the meter style changes.
        /// </summary>
        [Description("Occurs when the meter style changes.")]
        [Category("Property Changed")]
        public event EventHandler MeterStyleChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyStyle, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyStyle, value); }
        }

        /// <summary>
        /// Occurs when the pointer length mode changes.
        /// </summary>
        [Description("Occurs when the pointer length mode changes.")]
        [Category("Property Changed")]
        public event EventHandler PointerLengthModeChanged
        {
            add { AddEventHandler(RadialNumericPointerManager.PropertyPointerLengthMode, value); }
            remove { RemoveEventHandler(RadialNumericPointerManager.PropertyPointerLengthMode, value); }
        }

        #endregion
    }
}
