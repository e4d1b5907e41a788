using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WebForms
{
    /// <summary>
    /// Represents the circular numeric pointer control for Measurement Studio Web Forms.
    /// </summary>
    /// <version>Measurement Studio 7.0</version>
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.RadialNumericPointerDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    public abstract class RadialNumericPointer : NumericPointer, IRadialNumericPointer
    {
        
        
        /// <summary>
        /// This runs before the derived constructor, so DialColor and PointerColor already hold the
        /// virtual defaults when the Gauge or Knob constructor sets its own style. Calling virtual
        /// members here means a derived override (Knob's LightGray) is used before the derived
        /// constructor body runs. Those overrides must therefore return constants and must not
        /// depend on derived instance state.
        /// </summary>
        protected RadialNumericPointer()
        {
            
            DialColor = DefaultDialColor;
            PointerColor = DefaultPointerColor;
        }
        /// <summary>
        /// Gets an object that represents a service provided by the component or its container.
        /// </summary>
        /// <param name="serviceType">A <typeparamref ref="Type"/> that represents the type of service to get.</param>
        /// <returns>An <typeparamref ref="Object"/> that represents a service provided by the component or its container, or <see langword="null"/> if the service can not be found.</returns>
        /// <version>Measurement Studio 7.0</version>
        protected override object GetService(Type serviceType)
        {
            // A null serviceType returns null without calling the base.
            object service = null;
            if (serviceType != null)
            {
                // The check is IsAssignableFrom, so a request for any base type or interface of
                // RadialNumericPointerManager is answered with this control's manager, not the
                // base lookup.
                if (serviceType.IsAssignableFrom(typeof(RadialNumericPointerManager)))
                {
                    service = RadialNumericPointerManager;
                }
                else
                {
                    service = base.GetService(serviceType);
                }
            }
            return service;
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the color of the dial.
        /// </summary>
        /// <value>
        /// A <see cref="System.Drawing.Color"/> value.
        /// <para>
        /// This sets the color of the radial area containing the pointer.
        /// </para>
        /// </value>
        /// <exception cref="T:System.ObjectDisposedException">
        /// The value of <see cref="P:NationalInstruments.UI.WebForms.ControlBase.Disposed"/> is <see langword="true"/>.
        /// </exception>
        /// <version>Measurement Studio 7.0</version>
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
            // The comparison uses the virtual default, so each derived control serializes against
            // its own default colour.
            return !DialColor.Equals(DefaultDialColor);
        }

        
        private void ResetDialColor()
        {
            DialColor = DefaultDialColor;
        }

        /// <summary>
        /// Gets or sets the arc on which the scale is drawn.
        /// </summary>
        /// <value>
        /// An <see cref="Arc"/> value.
        /// <para>
        /// This sets the arc on which the scale is drawn.
        /// </para>
        /// </value>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="value"/> is null.
        /// </exception>
        /// <exception cref="T:System.ObjectDisposedException">
        /// The value of <see cref="P:NationalInstruments.UI.WebForms.ControlBase.Disposed"/> is <see langword="true"/>.
        /// </exception>
        /// <version>Measurement Studio 7.0</version>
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
                // A null arc is rejected before it reaches the manager.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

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
        #endregion
        
        /// <summary>
        /// Virtual so that derived controls can supply their own default; the constructor,
        /// ShouldSerializeDialColor and ResetDialColor all read it through this one member.
        /// </summary>
        internal virtual Color DefaultDialColor
        {
            get
            {
                return System.Drawing.Color.White;
            }
        }

        internal virtual Color DefaultPointerColor
        {
            get
            {
                return System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Determines whether to serialize PointerColor.
        /// </summary>
        internal override bool ShouldSerializePointerColor()
        {
            // Compared against the virtual default, so a Knob left at its LightGray pointer colour
            // is not serialized.
            return !PointerColor.Equals(DefaultPointerColor);
        }

        internal override void ResetPointerColor()
        {
            PointerColor = DefaultPointerColor;
        }

        /// <summary>
        /// Creates the control manager.
        /// </summary>
        internal override ControlBaseManager CreateManager()
        {
            return new RadialNumericPointerManager(Broker);
        }

        private RadialNumericPointerManager RadialNumericPointerManager
        {
            get { return Manager as RadialNumericPointerManager; }
        }
    }    
}
