/*
 * Exposes a radial gauge control whose spindle color, spindle visibility, style and pointer length
 * mode are kept in a GaugeManager that CreateManager builds and the private GaugeManager property
 * reaches by casting Manager. Each public property checks for disposal, validates its value where
 * needed and forwards to the manager. The private ShouldSerialize and Reset pairs let the designer
 * persist or restore each value by its property key. Change notifications arrive through the
 * PropertyChangedEvents handlers registered in the constructor, which call the protected
 * On...Changed methods; those raise the event that the accessors store under the same key. Dispose
 * unregisters these handlers before handing off to the base class.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using NationalInstruments.UI.WindowsForms.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WindowsForms
{
    /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge"]/*' />
    // This warning is suppressed because "Gauge" is a legacy name that is part of the public API
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Legacy")]
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.GaugeDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [LicenseProvider(typeof(WindowsFormsLicenseProvider))]
    [
    Description("Represents a Measurement Studio Windows Forms gauge control to display numeric values."),
    ToolboxItem(true),
    ]
    public class Gauge : RadialNumericPointer, IGauge
    {
        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.Gauge"]/*' />
        public Gauge()
        {
            // LicenseManager.Validate throws a LicenseException when no valid license is granted,
            // so construction stops here; the using block only disposes the returned license at
            // once, and nothing is kept from it.
            using (LicenseManager.Validate(typeof(Gauge), this))
            {
            }

            // Each key is tied to its On...Changed method, so a change reported for that key
            // reaches the matching public event; these keys must be the same ones the event
            // accessors and RaiseEvent use below. The base RadialNumericPointer constructor has
            // already run and registered its own three handlers before these four are added.
            PropertyChangedEvents.AddHandler(RadialNumericPointerManager.PropertySpindleColor, new PropertyChangedNotificationHandler(OnSpindleColorChanged));
            PropertyChangedEvents.AddHandler(RadialNumericPointerManager.PropertySpindleVisible, new PropertyChangedNotificationHandler(OnSpindleVisibleChanged));
            // The style key comes from NumericPointerManager rather than
            // RadialNumericPointerManager, so GaugeStyle shares the style property slot defined
            // further up the hierarchy.
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyStyle, new PropertyChangedNotificationHandler(OnGaugeStyleChanged));
            PropertyChangedEvents.AddHandler(RadialNumericPointerManager.PropertyPointerLengthMode, new PropertyChangedNotificationHandler(OnPointerLengthModeChanged));
        }

        /// <summary>
        /// Overrides the manager factory so this control's state lives in a GaugeManager; the
        /// broker wraps this control for the manager's use.
        /// </summary>
        internal override ControlBaseManager CreateManager()
        {
            return new GaugeManager(new WindowsFormsControlBroker(this));
        }

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.GaugeManager"]/*' />
        private GaugeManager GaugeManager
        {
            get
            {
                // The as cast yields null if Manager is not a GaugeManager, for example when a
                // derived class overrides CreateManager with another type, and every accessor
                // below would then fail with a NullReferenceException.
                return Manager as GaugeManager;
            }
        }

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.Dispose"]/*' />
        protected override void Dispose(bool disposing)
        {
            // Handlers are unregistered only on an explicit Dispose; a finalizer call with
            // disposing false goes straight to the base class.
            if (disposing)
            {
                // Locking the control and checking IsDisposed keeps overlapping or repeated
                // Dispose calls from removing the handlers twice.
                lock (this)
                {
                    if (!IsDisposed)
                    {
                        // Set only on the first real dispose, whereas the base class sets its own
                        // flag before its IsDisposed check.
                        GaugeManager.IsControlDisposing = true;

                        // Fresh delegates are built for removal; they equal the ones added in the
                        // constructor because delegates compare by target and method.
                        PropertyChangedEvents.RemoveHandler(RadialNumericPointerManager.PropertySpindleColor, new PropertyChangedNotificationHandler(OnSpindleColorChanged));
                        PropertyChangedEvents.RemoveHandler(RadialNumericPointerManager.PropertySpindleVisible, new PropertyChangedNotificationHandler(OnSpindleVisibleChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyStyle, new PropertyChangedNotificationHandler(OnGaugeStyleChanged));
                        PropertyChangedEvents.RemoveHandler(RadialNumericPointerManager.PropertyPointerLengthMode, new PropertyChangedNotificationHandler(OnPointerLengthModeChanged));
                    }
                }
            }
            // Always reached, even when already disposed, so RadialNumericPointer's Dispose runs
            // next and removes its own three handlers after these four.
            base.Dispose(disposing);
        }

        #region DefaultSize

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.DefaultSize"]/*' />
        protected override Size DefaultSize
        {
            get
            {
                ThrowExceptionIfDisposed();
                // The default size comes from the manager rather than from a fixed value here, and
                // reading it on a disposed control throws first.
                return GaugeManager.DefaultGaugeSize;
            }
        }

        #endregion

        #region SpindleColor

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.SpindleColor"]/*' />
        [Description("The color of the base that connects the pointer to the gauge.")]
        [Category("Appearance")]
        public Color SpindleColor
        {
            get
            {
                // Every accessor in this class checks for disposal first, so a disposed gauge
                // throws instead of touching its manager.
                ThrowExceptionIfDisposed();
                return GaugeManager.SpindleColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // No validation is done; any Color, including Color.Empty, is passed to the
                // manager as is.
                GaugeManager.SpindleColor = value;
            }
        }

        // For designer serialization.
        private bool ShouldSerializeSpindleColor()
        {
            // The Windows Forms designer finds this method and ResetSpindleColor by name through
            // reflection even though they are private, so renaming either one breaks serialization
            // and the Reset command; the manager decides by property key whether the value differs
            // from its default.
            return GaugeManager.ShouldSerializeValue(RadialNumericPointerManager.PropertySpindleColor);
        }

        // Resets the value of this property to its default value.
        private void ResetSpindleColor()
        {
            GaugeManager.ResetValue(RadialNumericPointerManager.PropertySpindleColor);
        }

        #endregion

        #region SpindleVisible

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.SpindleVisible"]/*' />
        [Description("Indicates if the base that connects the pointer to the gauge is visible.")]
        [Category("Appearance")]
        public bool SpindleVisible
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GaugeManager.SpindleVisible;
            }
            set
            {
                ThrowExceptionIfDisposed();
                GaugeManager.SpindleVisible = value;
            }
        }

        // For designer serialization.
        private bool ShouldSerializeSpindleVisible()
        {
            return GaugeManager.ShouldSerializeValue(RadialNumericPointerManager.PropertySpindleVisible);
        }

        // Resets the value of this property to its default value.
        private void ResetSpindleVisible()
        {
            GaugeManager.ResetValue(RadialNumericPointerManager.PropertySpindleVisible);
        }

        #endregion

        #region GaugeStyle

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.GaugeStyle"]/*' />
        [Description("The style that determines the appearance of the gauge.")]
        [Category("Appearance")]
        public GaugeStyle GaugeStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GaugeManager.GaugeStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // A null style is rejected before it reaches the manager; the designer's reset
                // goes through ResetGaugeStyle instead.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                GaugeManager.GaugeStyle = value;
            }
        }

        // For designer serialization.
        private bool ShouldSerializeGaugeStyle()
        {
            // Uses the same style key as the GaugeStyle handler and event, so all three must
            // change together.
            return GaugeManager.ShouldSerializeValue(NumericPointerManager.PropertyStyle);
        }

        // Resets the value of this property to its default value.
        private void ResetGaugeStyle()
        {
            GaugeManager.ResetValue(NumericPointerManager.PropertyStyle);
        }

        #endregion

        #region PointerLengthMode

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.PointerLengthMode"]/*' />
        [Description("The mode that is used to decide the length of the pointer.")]
        [Category("Appearance")]
        public PointerLengthMode PointerLengthMode
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GaugeManager.PointerLengthMode;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Enum.IsDefined rejects any cast integer that has no named member; for example
                // (PointerLengthMode)99 throws the exception built with 99 and the enum type, and
                // the manager is never called.
                if (!Enum.IsDefined(typeof(PointerLengthMode), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(PointerLengthMode));
                }
                GaugeManager.PointerLengthMode = value;
            }
        }

        // For designer serialization.
        private bool ShouldSerializePointerLengthMode()
        {
            return GaugeManager.ShouldSerializeValue(RadialNumericPointerManager.PropertyPointerLengthMode);
        }

        // Resets the value of this property to its default value.
        private void ResetPointerLengthMode()
        {
            GaugeManager.ResetValue(RadialNumericPointerManager.PropertyPointerLengthMode);
        }

        #endregion

        #region OnPropertyChanged Methods

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.OnSpindleColorChanged"]/*' />
        protected virtual void OnSpindleColorChanged(EventArgs e)
        {
            // Invoked through the PropertyChangedEvents registration for this key; an override
            // that skips the base call stops the public event from being raised, and a disposed
            // control throws here instead of raising it.
            ThrowExceptionIfDisposed();
            RaiseEvent(e, RadialNumericPointerManager.PropertySpindleColor);
        }

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.OnSpindleVisibleChanged"]/*' />
        protected virtual void OnSpindleVisibleChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, RadialNumericPointerManager.PropertySpindleVisible);
        }

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.OnGaugeStyleChanged"]/*' />
        protected virtual void OnGaugeStyleChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            // Raises GaugeStyleChanged, whose handlers are stored under the shared style key
            // rather than under a gauge-specific key.
            RaiseEvent(e, NumericPointerManager.PropertyStyle);
        }

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.OnPointerLengthModeChanged"]/*' />
        protected virtual void OnPointerLengthModeChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, RadialNumericPointerManager.PropertyPointerLengthMode);
        }

        #endregion

        #region EventHandlers

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.SpindleColorChanged"]/*' />
        [Description("Occurs when the spindle color changes.")]
        [Category("Property Changed")]
        public event EventHandler SpindleColorChanged
        {
            add
            {
                // Subscriptions are kept under the property key rather than in a field, so
                // RaiseEvent with the same key in OnSpindleColorChanged reaches them; add and
                // remove do not check for disposal.
                AddEventHandler(RadialNumericPointerManager.PropertySpindleColor, value);
            }
            remove
            {
                RemoveEventHandler(RadialNumericPointerManager.PropertySpindleColor, value);
            }
        }

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.SpindleVisibleChanged"]/*' />
        [Description("Occurs when the visibility of the spindle changes.")]
        [Category("Property Changed")]
        public event EventHandler SpindleVisibleChanged
        {
            add
            {
                AddEventHandler(RadialNumericPointerManager.PropertySpindleVisible, value);
            }
            remove
            {
                RemoveEventHandler(RadialNumericPointerManager.PropertySpindleVisible, value);
            }
        }

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.GaugeStyleChanged"]/*' />
        [Description("Occurs when the gauge style changes.")]
        [Category("Property Changed")]
        public event EventHandler GaugeStyleChanged
        {
            add
            {
                // Uses the style key to match OnGaugeStyleChanged; with a different key,
                // subscribers would never be called.
                AddEventHandler(NumericPointerManager.PropertyStyle, value);
            }
            remove
            {
                RemoveEventHandler(NumericPointerManager.PropertyStyle, value);
            }
        }

        /// <include file='Doc\Gauge.uex' path='docs/doc[@for="Gauge.PointerLengthModeChanged"]/*' />
        [Description("Occurs when the pointer length mode changes.")]
        [Category("Property Changed")]
        public event EventHandler PointerLengthModeChanged
        {
            add
            {
                AddEventHandler(RadialNumericPointerManager.PropertyPointerLengthMode, value);
            }
            remove
            {
                RemoveEventHandler(RadialNumericPointerManager.PropertyPointerLengthMode, value);
            }
        }
        #endregion
    }
}
