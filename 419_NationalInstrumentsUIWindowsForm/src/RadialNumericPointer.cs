/*
 * Provides the abstract base for radial numeric pointer controls, keeping dial color, interaction
 * mode and scale arc in a RadialNumericPointerManager that CreateManager builds and a cast of
 * Manager reaches. Public properties check for disposal and forward to the manager, the designer
 * uses the private ShouldSerialize and Reset pairs keyed by property, and change notifications
 * registered in the constructor flow through the protected On...Changed methods to events stored
 * under the same keys. A RadialPointerHelper is created with the control and its manager and is
 * disposed along with them. GetService falls back to the manager, HitTest forwards to it, and a
 * tool tip target uses HitTest to show the pointer value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.UI.WindowsForms.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WindowsForms
{
    /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer"]/*' />
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.RadialNumericPointerDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    public abstract class RadialNumericPointer : NumericPointer, IRadialNumericPointer
    {
        /// <summary>
        /// Created in the constructor and set to null once disposed, so Dispose can tell whether it
        /// still holds one.
        /// </summary>
        private RadialPointerHelper pointerHelper;

        /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer.RadialNumericPointer"]/*' />
        protected RadialNumericPointer()
        {
            // RadialNumericPointerManager names both the private property and its type; in member
            // access to a static key such as PropertyDialColor, C# resolves it to the type, so
            // these lines do not read the manager instance.
            PropertyChangedEvents.AddHandler(RadialNumericPointerManager.PropertyDialColor, new PropertyChangedNotificationHandler(OnDialColorChanged));
            PropertyChangedEvents.AddHandler(RadialNumericPointerManager.PropertyInteractionMode, new PropertyChangedNotificationHandler(OnInteractionModeChanged));
            PropertyChangedEvents.AddHandler(RadialNumericPointerManager.PropertyScaleArc, new PropertyChangedNotificationHandler(OnScaleArcChanged));

            // Here the name is the property, so the helper receives whatever Manager holds once
            // the base constructors have finished; C# runs those before this body.
            pointerHelper = new RadialPointerHelper(this, RadialNumericPointerManager);
        }

        /// <summary>
        /// Derived controls may override this again, as long as the result still passes the as cast
        /// in the RadialNumericPointerManager property.
        /// </summary>
        internal override ControlBaseManager CreateManager()
        {
            return new RadialNumericPointerManager(new WindowsFormsControlBroker(this));
        }

        /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer.RadialNumericPointerManager"]/*' />
        private RadialNumericPointerManager RadialNumericPointerManager
        {
            get
            {
                // A null result from this cast makes every accessor below throw a
                // NullReferenceException.
                return Manager as RadialNumericPointerManager;
            }
        }

        /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer.Dispose"]/*' />
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose cleans up here; the finalizer path goes straight to
            // base.Dispose.
            if (disposing)
            {
                lock (this)
                {
                    // Set before the IsDisposed check, so a repeated Dispose sets the flag again
                    // while the cleanup below runs only once.
                    RadialNumericPointerManager.IsControlDisposing = true;
                    if (!IsDisposed)
                    {
                        // The helper is disposed and then cleared, so a second pass cannot dispose
                        // it twice.
                        if (pointerHelper != null)
                        {
                            pointerHelper.Dispose();
                            pointerHelper = null;
                        }
                 
                        // New delegate instances match the ones added in the constructor because
                        // delegates compare by target and method.
                        PropertyChangedEvents.RemoveHandler(RadialNumericPointerManager.PropertyDialColor, new PropertyChangedNotificationHandler(OnDialColorChanged));
                        PropertyChangedEvents.RemoveHandler(RadialNumericPointerManager.PropertyInteractionMode, new PropertyChangedNotificationHandler(OnInteractionModeChanged));
                        PropertyChangedEvents.RemoveHandler(RadialNumericPointerManager.PropertyScaleArc, new PropertyChangedNotificationHandler(OnScaleArcChanged));
                    }
                }
            }
            // Called after the lock is released, so the base cleanup runs outside it; a Gauge
            // reaches this point through its own base.Dispose, after removing its four handlers.
            base.Dispose(disposing);
        }
        #region DialColor

        /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer.DialColor"]/*' />
        [RefreshProperties(RefreshProperties.Repaint)]
        [Description("The color of the radial area containing the pointer.")]
        [Category("Appearance")]
        public Color DialColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return RadialNumericPointerManager.DialColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Any Color is accepted without checks; the RefreshProperties.Repaint attribute
                // makes the property grid redraw after a change.
                RadialNumericPointerManager.DialColor = value;
            }
        }

        // For designer serialization.
        private bool ShouldSerializeDialColor()
        {
            // The designer finds this method and ResetDialColor by name through reflection even
            // though they are private, so both must keep the exact property name.
            return RadialNumericPointerManager.ShouldSerializeValue(RadialNumericPointerManager.PropertyDialColor);
        }

        // Resets the value of this property to its default value.
        private void ResetDialColor()
        {
            RadialNumericPointerManager.ResetValue(RadialNumericPointerManager.PropertyDialColor);
        }

        #endregion

        #region InteractionMode

        /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer.InteractionMode"]/*' />
        [Description("The user interactions that are supported by the control.")]
        [Category("Behavior")]
        public RadialNumericPointerInteractionModes InteractionMode
        {
            get
            {
                ThrowExceptionIfDisposed();
                return RadialNumericPointerManager.InteractionMode;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // No check is made here; any value of the enum type goes to the manager unchanged.
                RadialNumericPointerManager.InteractionMode = value;
            }
        }

        // For designer serialization.
        private bool ShouldSerializeInteractionMode()
        {
            return RadialNumericPointerManager.ShouldSerializeValue(RadialNumericPointerManager.PropertyInteractionMode);
        }

        // Resets the value of this property to its default value.
        private void ResetInteractionMode()
        {
            RadialNumericPointerManager.ResetValue(RadialNumericPointerManager.PropertyInteractionMode);
        }

        #endregion

        #region ScaleArc

        /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer.ScaleArc"]/*' />
        [Description("The arc on which the scale is drawn.")]
        [Category("Scale")]
        public Arc ScaleArc
        {
            get
            {
                ThrowExceptionIfDisposed();
                return RadialNumericPointerManager.ScaleArc;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // A null arc is rejected before it reaches the manager; the designer's reset goes
                // through ResetScaleArc instead.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                RadialNumericPointerManager.ScaleArc = value;
            }
        }

        // For designer serialization.
        private bool ShouldSerializeScaleArc()
        {
            return RadialNumericPointerManager.ShouldSerializeValue(RadialNumericPointerManager.PropertyScaleArc);
        }

        // Resets the value of this property to its default value.
        private void ResetScaleArc()
        {
            RadialNumericPointerManager.ResetValue(RadialNumericPointerManager.PropertyScaleArc);
        }

        #endregion

        #region OnPropertyChanged Methods

        /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer.OnDialColorChanged"]/*' />
        protected virtual void OnDialColorChanged(EventArgs e)
        {
            // Invoked through the PropertyChangedEvents registration for this key; an override
            // that skips the base call stops the public event from being raised, and a disposed
            // control throws instead of raising it.
            ThrowExceptionIfDisposed();
            RaiseEvent(e, RadialNumericPointerManager.PropertyDialColor);
        }

        /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer.OnInteractionModeChanged"]/*' />
        protected virtual void OnInteractionModeChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, RadialNumericPointerManager.PropertyInteractionMode);
        }

        /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer.OnScaleArcChanged"]/*' />
        protected virtual void OnScaleArcChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, RadialNumericPointerManager.PropertyScaleArc);
        }

        #endregion

        #region EventHandlers

        /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer.DialColorChanged"]/*' />
        [Description("Occurs when the dial color changes.")]
        [Category("Property Changed")]
        public event EventHandler DialColorChanged
        {
            add
            {
                // Handlers are stored under the property key, which must equal the key passed to
                // RaiseEvent in OnDialColorChanged; add and remove do not check for disposal.
                AddEventHandler(RadialNumericPointerManager.PropertyDialColor, value);
            }
            remove
            {
                RemoveEventHandler(RadialNumericPointerManager.PropertyDialColor, value);
            }
        }

        /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer.InteractionModeChanged"]/*' />
        [Description("Occurs when the interaction mode changes.")]
        [Category("Property Changed")]
        public event EventHandler InteractionModeChanged
        {
            add
            {
                AddEventHandler(RadialNumericPointerManager.PropertyInteractionMode, value);
            }
            remove
            {
                RemoveEventHandler(RadialNumericPointerManager.PropertyInteractionMode, value);
            }
        }

        /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer.ScaleArcChanged"]/*' />
        [Description("Occurs when the scale arc value changes.")]
        [Category("Property Changed")]
        public event EventHandler ScaleArcChanged
        {
            add
            {
                AddEventHandler(RadialNumericPointerManager.PropertyScaleArc, value);
            }
            remove
            {
                RemoveEventHandler(RadialNumericPointerManager.PropertyScaleArc, value);
            }
        }
        #endregion

        #region RadialNumericPointer Internal Members

        #region GetService

        /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer.GetService"]/*' />
        protected override object GetService(Type service)
        {
            object serviceProvider = null;

            // A null request returns null without asking the base class.
            if (service != null)
            {
                // Site and base services come first; the manager is offered only when the base
                // returns null.
                serviceProvider = base.GetService(service);
                if (serviceProvider == null)
                {
                    // IsAssignableFrom matches the manager type and anything it derives from or
                    // implements. A request for typeof(object) that the base cannot answer returns
                    // the manager. A request for a type derived from RadialNumericPointerManager
                    // does not match, even if the actual manager is of that type.
                    if (service.IsAssignableFrom(typeof(RadialNumericPointerManager)))
                    {
                        serviceProvider = RadialNumericPointerManager;
                    }
                }
            }

            return serviceProvider;
        }
        #endregion

        #region HitTest

        /// <include file='Doc\RadialNumericPointer.uex' path='docs/doc[@for="RadialNumericPointer.HitTest`1"]/*' />
        public RadialNumericPointerHitTestInfo HitTest(int x, int y)
        {
            ThrowExceptionIfDisposed();
            // The coordinates are passed through unchanged; the manager decides which part of the
            // control lies under them.
            return RadialNumericPointerManager.HitTest(x, y);
        }

        #endregion

        #region ControlTipTarget

        /// <summary>
        /// Replaces the base tool tip target so that hovering over the pointer reports the
        /// pointer's own value.
        /// </summary>
        internal override NumericPointer.ControlTipTarget CreateControlTipTarget()
        {
            return new HitTestControlTipTarget(this);
        }

        // Shows the pointer value when the pointer itself is hovered.
        private class HitTestControlTipTarget : NumericPointer.ControlTipTarget
        {
            public HitTestControlTipTarget(NumericPointer owner)
                : base(owner)
            {
            }

            /// <summary>
            /// CreateControlTipTarget passes this control as the owner, so the as cast yields a
            /// RadialNumericPointer; HitTest throws if the control has been disposed.
            /// </summary>
            protected override double GetValueAt(int x, int y)
            {
                RadialNumericPointer pointer = GetOwner() as RadialNumericPointer;
                RadialNumericPointerHitTestInfo hitTestInfo = pointer.HitTest(x, y);
                double value;
                // Only a hit on the pointer itself uses the control's Value; any other hit falls
                // back to the base calculation for that point.
                if (hitTestInfo == RadialNumericPointerHitTestInfo.Pointer)
                {
                    value = pointer.Value;
                }
                else
                {
                    value = base.GetValueAt(x, y);
                }
                return value;
            }
        }

        #endregion

        #endregion
    }
}
