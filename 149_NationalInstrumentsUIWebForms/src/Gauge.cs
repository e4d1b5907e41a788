/*
 * Gauge web control that shows a numeric value on a dial, with a spindle joining the pointer to
 * the face. Each public property first checks for disposal, then forwards to a GaugeManager.
 * CreateManager builds that manager from the control's Broker, and the private GaugeManager
 * property gets it back by casting Manager. The ShouldSerialize/Reset pairs follow the
 * component-model naming pattern that designers find by reflection. Some of them compare with
 * static defaults held here, while others ask the manager by property key. The constructor
 * validates the license and then stores the default style and spindle color through the manager.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Web.UI;
using System.Web.UI.WebControls;

using NationalInstruments.UI.WebForms.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WebForms
{
    /// <summary>Web gauge</summary>
    [ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [LicenseProvider(typeof(WebFormsLicenseProvider))]
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.GaugeDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [Description("A Measurement Studio Web Forms gauge control to display numeric values.")]
    public class Gauge : RadialNumericPointer, IGauge
    {
        /// <summary>
        /// Hides an inherited member of the same name. The as-cast yields null when Manager is not
        /// a GaugeManager, and the accessors below would then throw a NullReferenceException.
        /// </summary>
        private new GaugeManager GaugeManager
        {
            get
            {
                GaugeManager manager = Manager as GaugeManager;
                return manager;
            }
        }

        /// <summary>
        /// The color of the base that connects the pointer to the gauge.
        /// </summary>
        [Category("Appearance")]
        [Description("The color of the base that connects the pointer to the gauge.")]
        public Color SpindleColor
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GaugeManager.SpindleColor;
            }
            set
            {
                ThrowExceptionIfDisposed();
                GaugeManager.SpindleColor = value;
            }
        }
        /// <summary>
        /// Compares with the static default rather than asking the manager, so a color equal to
        /// Gainsboro is left out of serialization even when it was set explicitly.
        /// </summary>
        private bool ShouldSerializeSpindleColor()
        {
            return !SpindleColor.Equals(Gauge.DefaultSpindleColor);
        }
        private void ResetSpindleColor()
        {
            this.SpindleColor = Gauge.DefaultSpindleColor;
        }

        /// <summary>
        /// A value indicating if the base that connects the pointer to the gauge is visible.
        /// </summary>
        [Category("Appearance")]
        [Description("A value indicating if the base that connects the pointer to the gauge is visible.")]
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
        /// <summary>
        /// Unlike the color, whether visibility differs from its default is tracked by the manager
        /// under the key RadialNumericPointerManager.PropertySpindleVisible, and
        /// ResetSpindleVisible clears it through the same key.
        /// </summary>
        private bool ShouldSerializeSpindleVisible()
        {
            return GaugeManager.ShouldSerializeValue(RadialNumericPointerManager.PropertySpindleVisible);
        }
        private void ResetSpindleVisible()
        {
            GaugeManager.ResetValue(RadialNumericPointerManager.PropertySpindleVisible);
        }

        private static readonly GaugeStyle DefaultGaugeStyle = GaugeStyle.SunkenWithThickNeedle;

        /// <summary>
        /// The style that determines the appearance of the gauge.
        /// </summary>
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
                // GaugeStyle is a reference type, so null is rejected here before it reaches the
                // manager.
                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("value");
                GaugeManager.GaugeStyle = value;
            }
        }
        private bool ShouldSerializeGaugeStyle()
        {
            return GaugeStyle != Gauge.DefaultGaugeStyle;
        }
        private void ResetGaugeStyle()
        {
            this.GaugeStyle = Gauge.DefaultGaugeStyle;
        }

        /// <summary>
        /// The mode that is used to decide the length of the pointer.
        /// </summary>
        [Category("Appearance")]
        [Description("The mode that is used to decide the length of the pointer.")]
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
                // Enum.IsDefined catches integers cast to the enum that name no member. For
                // example, (PointerLengthMode)99 throws the exception built by
                // ExceptionBuilderBase.InvalidEnumArgument, with 99 as the bad value.
                if (!Enum.IsDefined(typeof(PointerLengthMode), value))
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(PointerLengthMode));
                GaugeManager.PointerLengthMode = value;
            }
        }
        private bool ShouldSerializePointerLengthMode()
        {
            return GaugeManager.ShouldSerializeValue(RadialNumericPointerManager.PropertyPointerLengthMode);
        }
        private void ResetPointerLengthMode()
        {
            GaugeManager.ResetValue(RadialNumericPointerManager.PropertyPointerLengthMode);
        }
        /// <summary>
        /// Initializes the visual properties of the control and the manager.
        /// </summary>
        public Gauge()
        {
            // LicenseManager.Validate throws a LicenseException when no valid license is granted.
            // The returned license is disposed at once, since only the check is needed.
            using (LicenseManager.Validate(typeof(Gauge), this)) { }

            // Runs after the RadialNumericPointer constructor has already set the dial and pointer
            // colors. These two setters then add the gauge-specific defaults through GaugeManager.
            this.GaugeStyle = Gauge.DefaultGaugeStyle;
            this.SpindleColor = Gauge.DefaultSpindleColor;
        }

        internal override Unit DefaultWidth
        {
            get
            {
                // The size comes from the manager. For example, a DefaultGaugeSize of 200×150
                // yields Unit.Pixel(200) here and Unit.Pixel(150) for DefaultHeight.
                Size defaultGaugeSize = GaugeManager.DefaultGaugeSize;
                return Unit.Pixel(defaultGaugeSize.Width);
            }
        }

        internal override Unit DefaultHeight
        {
            get
            {
                Size defaultGaugeSize = GaugeManager.DefaultGaugeSize;
                return Unit.Pixel(defaultGaugeSize.Height);
            }
        }

        internal override ControlBaseManager CreateManager()
        {
            // Overrides the radial base so that the manager is a GaugeManager, which is the type
            // the private GaugeManager cast expects.
            return new GaugeManager(this.Broker);
        }

        /// <summary>
        /// Static readonly fields are initialized before any instance constructor runs, so the
        /// constructor can read this value even though it is declared last.
        /// </summary>
        private static readonly Color DefaultSpindleColor = Color.Gainsboro;
    }
}
