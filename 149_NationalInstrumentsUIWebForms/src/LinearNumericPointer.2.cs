/*
 * Exposes fill and scale settings for a linear pointer control by forwarding each public property
 * it declares to a LinearNumericPointerManager, which CreateManager builds and the private
 * accessor recovers by casting the base Manager. Each accessor first checks disposal, and setters
 * then reject bad input (undefined enum values, NaN, null) so the manager only receives accepted
 * values. Designer persistence uses paired ShouldSerialize and Reset methods: most ask the manager
 * whether its stored value differs from its default, while the two colors compare against defaults
 * held in this class. The constructor writes both color defaults, so they are in place before
 * anything else sets them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WebForms
{
    /// <summary>
    /// A base class for controls that display linear numeric data.
    /// </summary>
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.LinearNumericPointerDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
	public abstract class LinearNumericPointer : NumericPointer, ILinearNumericPointer
	{

		#region Constructors

        /// <summary>
        /// Initializes a new instance of the LinearNumericPointer class.
        /// </summary>
		protected LinearNumericPointer()
		{
			// Writing the defaults here keeps a new control in step with ShouldSerializeFillColor
			// and ShouldSerializeFillBackColor, so neither color is serialized until changed;
			// DefaultFillColor is virtual, so a subclass override is the value used.
			FillBackColor = DefaultFillBackColor;
			FillColor = DefaultFillColor;
		}

		#endregion

		#region Overrides of Control

		/// <summary>
		/// The manager built here is what the private LinearNumericPointerManager property later
		/// recovers with an as-cast; returning any other manager type would make that cast yield
		/// null and every property access fail.
		/// </summary>
		internal override ControlBaseManager CreateManager()
		{
			return new LinearNumericPointerManager((ControlBroker)Broker);
		}

        /// <summary>
        /// Gets an implementation of a particular service.
        /// </summary>
        /// <param name="serviceType">The service to retrieve.</param>
        /// <returns>Returns an object that implements the service, or null 
        /// if the service cannot be resolved.</returns>
        protected override object GetService(Type serviceType)
        {
            Object service = null;

            // A null serviceType returns null without consulting the base lookup.
            if (serviceType != null)
            {
                // Matches the manager type or any base type or interface it has, so a request for
                // ControlBaseManager, or even object, is answered with this control's manager
                // instead of going to the base implementation.
                if (serviceType.IsAssignableFrom(typeof(LinearNumericPointerManager)))
                {
                    service = LinearNumericPointerManager;
                }
                else
                {
                    service = base.GetService(serviceType);
                }
            }

            return service;
        }

		#endregion

		#region Public Properties

        /// <summary>
        /// Gets or sets the direction to begin filling the area.
        /// </summary>
		[Description("The direction for filling the fill area of the control.")]
        [Category("Appearance")]
		public NumericFillMode FillMode 
		{
			get 
			{
				// Every accessor in this class checks disposal before touching the manager.
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.FillMode;
			}
			set 
			{
				ThrowExceptionIfDisposed();
				// Enum.IsDefined catches integers cast to the enum that match no declared member,
				// such as (NumericFillMode)99, before they reach the manager.
				if (!Enum.IsDefined(typeof(NumericFillMode), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NumericFillMode));
				}
				LinearNumericPointerManager.FillMode = value;
			}
		}

        /// <summary>
        /// Follows the ShouldSerializeX and ResetX naming pattern the designer looks up by
        /// reflection; the decision about the default is left to the manager.
        /// </summary>
        private bool ShouldSerializeFillMode()
        {
            return LinearNumericPointerManager.ShouldSerializeValue(
                LinearNumericPointerManager.PropertyFillMode
                );
        }

        private void ResetFillMode()
        {
            LinearNumericPointerManager.ResetValue(
                LinearNumericPointerManager.PropertyFillMode
                );
        }

        /// <summary>
        /// Gets or sets the value at which the fill begins.
        /// </summary>
		[Category("Appearance")]
		[Description("The value at which the fill begins.")]
		public double FillBaseValue
		{
			get 
			{
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.FillBaseValue;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Only NaN is refused; positive and negative infinity pass through to the manager.
				if( double.IsNaN( value ) )
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("value");
				LinearNumericPointerManager.FillBaseValue = value;
			}
		}

        private bool ShouldSerializeFillBaseValue()
        {
            return LinearNumericPointerManager.ShouldSerializeValue(
                LinearNumericPointerManager.PropertyFillBaseValue
                );
        }

        private void ResetFillBaseValue()
        {
            LinearNumericPointerManager.ResetValue(
                LinearNumericPointerManager.PropertyFillBaseValue
                );
        }

        /// <summary>
        /// Gets or sets the color of the fill area of the control.
        /// </summary>
		[Category("Appearance")]
		[Description("The color of the fill area of the control.")]
		public Color FillColor
		{
			get 
			{
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.FillColor;
			}
			set 
			{
				ThrowExceptionIfDisposed();
				LinearNumericPointerManager.FillColor = value;
			}
        }

        /// <summary>
        /// Decided here rather than by the manager, so whether FillColor is persisted depends on
        /// DefaultFillColor as declared by this class or its override.
        /// </summary>
        private bool ShouldSerializeFillColor()
        {
            return !FillColor.Equals(DefaultFillColor);
        }

        /// <summary>
        /// Goes through the public setter, so resetting also performs the disposal check.
        /// </summary>
        private void ResetFillColor()
        {
            FillColor = DefaultFillColor;
        }

		/// <summary>
		/// Gets or sets the style used to draw the fill color.
		/// </summary>
        [Editor("NationalInstruments.UI.Internal.Design.LinearNumericPointerFillStyleEditor, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298", typeof(UITypeEditor))]
        [Category("Appearance")]
		[Description("The style used to draw the fill color.")]
		public FillStyle FillStyle
		{
			get 
			{
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.FillStyle;
			}
			set
			{
				ThrowExceptionIfDisposed();
				// Null is refused, so the manager never receives a null FillStyle through this
				// setter.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				LinearNumericPointerManager.FillStyle = value;
			}
		}

        private bool ShouldSerializeFillStyle()
        {
            return LinearNumericPointerManager.ShouldSerializeValue(
                LinearNumericPointerManager.PropertyFillStyle
                );
        }

        private void ResetFillStyle()
        {
            LinearNumericPointerManager.ResetValue(
                LinearNumericPointerManager.PropertyFillStyle
                );
        }

        /// <summary>
        /// Gets or sets the color of the background of the fill area.
        /// </summary>
		[Description("The color of the background of the fill area.")]
        [Category("Appearance")]
        public Color FillBackColor
		{
			get 
			{
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.FillBackColor;
			}
			set 
			{
				ThrowExceptionIfDisposed();
				LinearNumericPointerManager.FillBackColor = value;
			}
        }

        private bool ShouldSerializeFillBackColor()
        {
            // Compares with the static DefaultFillBackColor, so every instance and subclass shares
            // the same back color baseline.
            return !FillBackColor.Equals(DefaultFillBackColor);
        }

        private void ResetFillBackColor()
        {
            FillBackColor = DefaultFillBackColor;
        }

        /// <summary>
        /// Gets or sets the position of the linear numeric.
        /// </summary>
        [Category("Scale")]
		[Description("The horizontal or vertical orientation of the scale.")]
        public NumericScalePosition ScalePosition 
		{
			get 
			{
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.ScalePosition;
			}
			set 
			{
				ThrowExceptionIfDisposed();
				// Same membership check as FillMode, applied to NumericScalePosition before the
				// value is forwarded.
				if (!Enum.IsDefined(typeof(NumericScalePosition), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NumericScalePosition));
				}
				LinearNumericPointerManager.ScalePosition = value;
			}
		}

        private bool ShouldSerializeScalePosition()
        {
            return LinearNumericPointerManager.ShouldSerializeValue(
                LinearNumericPointerManager.PropertyScalePosition
                );
        }

        private void ResetScalePosition()
        {
            LinearNumericPointerManager.ResetValue(
                LinearNumericPointerManager.PropertyScalePosition
                );
        }


        /// <summary>
        /// Gets or sets whether the scale in inverted.
        /// </summary>
        [Category("Scale")]
        [Description("A value indicating if the scale is inverted.")]
        public bool InvertedScale
		{
			get 
			{
				ThrowExceptionIfDisposed();
				return LinearNumericPointerManager.InvertedScale;
			}
			set 
			{
				ThrowExceptionIfDisposed();
				LinearNumericPointerManager.InvertedScale = value;
			}
		}

        private bool ShouldSerializeInvertedScale()
        {
            return LinearNumericPointerManager.ShouldSerializeValue(
                LinearNumericPointerManager.PropertyInvertedScale
                );
        }

        private void ResetInvertedScale()
        {
            LinearNumericPointerManager.ResetValue(
                LinearNumericPointerManager.PropertyInvertedScale
                );
        }

		#endregion

		#region Implementation

        /// <summary>
        /// Returns the default fill color for the pointer.
        /// </summary>
        internal virtual Color DefaultFillColor
        {
            // The constructor, ShouldSerializeFillColor and ResetFillColor all read this property,
            // so an override changes the initial value, the serialization baseline and the reset
            // target together.
            get { return Color.MediumBlue; }
        }

        private LinearNumericPointerManager LinearNumericPointerManager
        {
            get
            {
                // The as-cast gives null if Manager is not a LinearNumericPointerManager, and the
                // callers in this class then fail on member access.
                LinearNumericPointerManager manager =
                    Manager as LinearNumericPointerManager;
                return manager;
            }
        }

        /// <summary>
        /// Unlike DefaultFillColor this default is static and cannot be overridden by subclasses.
        /// </summary>
        private static readonly Color DefaultFillBackColor = Color.Gainsboro;

        #endregion
    }
}
