/*
 * This abstract web forms control holds the fill and linear scale settings of a numeric pointer,
 * such as fill direction, base value, colors, style, scale position and inversion, and keeps them
 * in a LinearNumericPointerManager instead of in fields of its own. CreateManager builds that
 * manager, and the LinearNumericPointerManager property reads it back by downcasting the inherited
 * Manager. Each public property here first calls ThrowExceptionIfDisposed, then checks its input
 * where it has a check, then forwards to the manager. The designer's ShouldSerialize and Reset
 * pairs mostly defer to the manager's per-property state, but the two colors are compared with
 * defaults kept in this class.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WebForms
{
    /// <summary>
    /// Provides a base class for a control which represent a linear numeric pointer.
    /// </summary>
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.LinearNumericPointerDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    public abstract class LinearNumericPointer : NumericPointer, ILinearNumericPointer
    {
        /// <summary>
        /// The two colors are assigned here because their ShouldSerialize methods compare against
        /// these same defaults instead of asking the manager, so a freshly built control reports
        /// nothing to serialize for them. DefaultFillColor is virtual, so an override in a derived
        /// class runs here before that class's constructor body has run.
        /// </summary>
        protected LinearNumericPointer()
        {
            FillBackColor = s_defaultFillBackColor;
            FillColor = DefaultFillColor;
        }

        /// <summary>
        /// The cast throws InvalidCastException if Broker is not a ControlBroker, so construction
        /// of the manager depends on the broker type.
        /// </summary>
        internal override ControlBaseManager CreateManager()
        {
            return new LinearNumericPointerManager((ControlBroker)Broker);
        }

        /// <summary>
        /// A null serviceType returns null without consulting the base class.
        /// </summary>
        protected override object GetService(Type serviceType)
        {
            object result = null;
            if (null != serviceType)
            {
                // IsAssignableFrom is true for LinearNumericPointerManager and for every base type
                // or interface it has, so a request for any of those gets this manager instead of
                // whatever the base class would return.
                if (serviceType.IsAssignableFrom(typeof(LinearNumericPointerManager)))
                {
                    result = LinearNumericPointerManager;
                }
                else
                {
                    result = base.GetService(serviceType);
                }
            }
            return result;
        }

        /// <summary>
        /// Specifies the direction in which the fill area fills.
        /// </summary>
        [Category("Appearance")]
        [Description("The direction for filling the fill area of the control.")]
        public NumericFillMode FillMode
        {
            get
            {
                ThrowExceptionIfDisposed();
                return LinearNumericPointerManager.FillMode;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Enum.IsDefined rejects integers cast to the enum that match no declared member,
                // for example (NumericFillMode)99, before they reach the manager.
                if (!Enum.IsDefined(typeof(NumericFillMode), value))
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NumericFillMode));
                LinearNumericPointerManager.FillMode = value;
            }
        }

        private bool ShouldSerializeFillMode()
        {
            // The component model finds ShouldSerializeX and ResetX by name through reflection.
            // This means these private pairs are reached by the designer and serializer even
            // though nothing here calls them.
            return LinearNumericPointerManager.ShouldSerializeValue(LinearNumericPointerManager.PropertyFillMode);
        }

        private void ResetFillMode()
        {
            LinearNumericPointerManager.ResetValue(LinearNumericPointerManager.PropertyFillMode);
        }

        /// <summary>
        /// Gets or sets the value at which you want the fill to begin relative to the scale.
        /// </summary>
        [Description("The value at which the fill begins.")]
        [Category("Appearance")]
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
                // Only NaN is rejected; positive and negative infinity pass through to the manager
                // unchanged.
                if (double.IsNaN(value)) throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("value");
                LinearNumericPointerManager.FillBaseValue = value;
            }
        }

        private bool ShouldSerializeFillBaseValue()
        {
            return LinearNumericPointerManager.ShouldSerializeValue(LinearNumericPointerManager.PropertyFillBaseValue);
        }

        private void ResetFillBaseValue()
        {
            LinearNumericPointerManager.ResetValue(LinearNumericPointerManager.PropertyFillBaseValue);
        }

        /// <summary>
        /// Gets or sets the color for the fill area of the control.
        /// </summary>
        [Description("The color of the fill area of the control.")]
        [Category("Appearance")]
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

        private bool ShouldSerializeFillColor()
        {
            // The comparison uses the virtual DefaultFillColor, so a derived class that overrides
            // it serializes FillColor relative to its own default rather than MediumBlue.
            return !FillColor.Equals(DefaultFillColor);
        }

        private void ResetFillColor()
        {
            // Reset goes through the public setter, so it also throws once the control is
            // disposed.
            FillColor = DefaultFillColor;
        }

        /// <summary>
        /// Gets or sets how to draw the filled portion of the control.
        /// </summary>
        [Description("The style used to draw the fill color.")]
        [Category("Appearance")]
        [Editor("NationalInstruments.UI.Internal.Design.LinearNumericPointerFillStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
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
                // Null is rejected here, so the manager never receives a missing style from this
                // setter.
                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("value");
                LinearNumericPointerManager.FillStyle = value;
            }
        }

        private bool ShouldSerializeFillStyle()
        {
            return LinearNumericPointerManager.ShouldSerializeValue(LinearNumericPointerManager.PropertyFillStyle);
        }

        private void ResetFillStyle()
        {
            LinearNumericPointerManager.ResetValue(LinearNumericPointerManager.PropertyFillStyle);
        }

        /// <summary>
        /// Specifies the background color for filling the fill area.
        /// The default value of the FillBackColor is gainsboro. 
        /// </summary>
        [Category("Appearance")]
        [Description("The color of the background of the fill area.")]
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
            // This check is tied to the constructor's assignment: both use s_defaultFillBackColor,
            // so the value is serialized only after it has been changed away from Gainsboro.
            return !FillBackColor.Equals(s_defaultFillBackColor);
        }

        private void ResetFillBackColor()
        {
            FillBackColor = s_defaultFillBackColor;
        }

        /// <summary>
        /// Gets or sets the position of the scale on the control.
        /// </summary>
        [Description("The horizontal or vertical orientation of the scale.")]
        [Category("Scale")]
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
                // This uses the same defined-member check as FillMode, so values cast from
                // integers that name no NumericScalePosition member are refused.
                if (!Enum.IsDefined(typeof(NumericScalePosition), value))
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NumericScalePosition));
                LinearNumericPointerManager.ScalePosition = value;
            }
        }

        private bool ShouldSerializeScalePosition()
        {
            return LinearNumericPointerManager.ShouldSerializeValue(LinearNumericPointerManager.PropertyScalePosition);
        }

        private void ResetScalePosition()
        {
            LinearNumericPointerManager.ResetValue(LinearNumericPointerManager.PropertyScalePosition);
        }

        /// <summary>
        /// Specifies whether the ticks on the linear scale are inverted. 
        /// </summary>
        [Description("A value indicating if the scale is inverted.")]
        [Category("Scale")]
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
            return LinearNumericPointerManager.ShouldSerializeValue(LinearNumericPointerManager.PropertyInvertedScale);
        }

        private void ResetInvertedScale()
        {
            LinearNumericPointerManager.ResetValue(LinearNumericPointerManager.PropertyInvertedScale);
        }

        /// <summary>
        /// This one value is used in three places: the constructor, ShouldSerializeFillColor and
        /// ResetFillColor. Changing it in an override therefore moves the initial color, the
        /// serialization test and the reset target together.
        /// </summary>
        internal virtual Color DefaultFillColor
        {
            get
            {
                return Color.MediumBlue;
            }
        }

        /// <summary>
        /// The as cast yields null when Manager is not a LinearNumericPointerManager. The members
        /// here use the result without a check, so they rely on CreateManager having produced this
        /// type.
        /// </summary>
        private LinearNumericPointerManager LinearNumericPointerManager
        {
            get { return Manager as LinearNumericPointerManager; }
        }

        /// <summary>
        /// The static readonly field is shared by every instance and read by the constructor,
        /// ShouldSerializeFillBackColor and ResetFillBackColor, so all three agree on one
        /// background default.
        /// </summary>
        private static readonly Color s_defaultFillBackColor = Color.Gainsboro;
    }
}
