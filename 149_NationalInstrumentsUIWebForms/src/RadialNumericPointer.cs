/*
 * Abstract base for radial numeric pointer controls such as Gauge and Knob. It keeps dial color
 * and scale arc in a RadialNumericPointerManager, reached by casting Manager. Its constructor sets
 * the dial and pointer colors from virtual defaults that subclasses override. Serialization of
 * those colors compares with the same virtual defaults, while the scale arc defers to the manager
 * by property key. GetService hands out the manager to callers that ask for its type or any type
 * it can be assigned to.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WebForms
{
    /// <summary>Web radial numeric pointer</summary>
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.RadialNumericPointerDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    public abstract class RadialNumericPointer : NumericPointer, IRadialNumericPointer
    {
        private RadialNumericPointerManager RadialNumericPointerManager
        {
            get
            {
                // The as-cast yields null if Manager is not a RadialNumericPointerManager, and the
                // accessors below would then throw a NullReferenceException.
                RadialNumericPointerManager manager = Manager as RadialNumericPointerManager;
                return manager;
            }
        }

        /// <summary>
        /// The color of the radial area containing the pointer.
        /// </summary>
        [Category("Appearance")]
        [Description("The color of the radial area containing the pointer.")]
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
                RadialNumericPointerManager.DialColor = value;
            }
        }
        private bool ShouldSerializeDialColor()
        {
            // Compares with the virtual default, so for a Knob the reference color is LightGray
            // rather than White.
            return DialColor != this.DefaultDialColor;
        }
        private void ResetDialColor()
        {
            this.DialColor = this.DefaultDialColor;
        }

        /// <summary>
        /// The arc on which the scale is drawn.
        /// </summary>
        [Category("Scale")]
        [Description("The arc on which the scale is drawn.")]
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
                // Arc is a reference type, so null is rejected before it reaches the manager.
                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("value");
                RadialNumericPointerManager.ScaleArc = value;
            }
        }
        private bool ShouldSerializeScaleArc()
        {
            return RadialNumericPointerManager.ShouldSerializeValue(RadialNumericPointerManager.PropertyScaleArc);
        }
        private void ResetScaleArc()
        {
            RadialNumericPointerManager.ResetValue(RadialNumericPointerManager.PropertyScaleArc);
        }

        /// <summary>
        /// Initializes the visual properties of the control and the manager.
        /// </summary>
        protected RadialNumericPointer()
        {
            // These virtual properties dispatch to the most-derived override even though the
            // subclass constructor has not yet run, so overrides must not depend on subclass
            // state.
            DialColor = this.DefaultDialColor;
            PointerColor = this.DefaultPointerColor;
        }

        internal virtual Color DefaultDialColor
        {
            get
            {
                return Color.White;
            }
        }

        internal virtual Color DefaultPointerColor
        {
            get
            {
                return Color.Black;
            }
        }

        /// <summary>
        /// Overrides the inherited PointerColor serialization so that the default it compares
        /// against follows DefaultPointerColor, for example LightGray for a Knob.
        /// </summary>
        internal override bool ShouldSerializePointerColor()
        {
            return PointerColor != this.DefaultPointerColor;
        }

        internal override void ResetPointerColor()
        {
            PointerColor = this.DefaultPointerColor;
        }

        internal override ControlBaseManager CreateManager()
        {
            return new RadialNumericPointerManager(this.Broker);
        }

        /// <summary>
        /// IsAssignableFrom is true for RadialNumericPointerManager and for every base type or
        /// interface it implements, so even typeof(object) returns the manager. Other types go to
        /// the base provider. A null type returns null, and if the cast gives null, that null is
        /// returned without trying the base provider.
        /// </summary>
        protected override object GetService(Type serviceType)
        {
            object service = null;
            if (serviceType != null)
            {
                if (serviceType.IsAssignableFrom(typeof(RadialNumericPointerManager)))
                    service = RadialNumericPointerManager;
                else
                    service = base.GetService(serviceType);
            }
            return service;
        }
    }
}
