/*
 * Knob web control: a radial numeric pointer whose style is held by a KnobManager. CreateManager
 * builds that manager from the Broker, and the private KnobManager property gets it back by
 * casting Manager. It overrides the base defaults for size, interaction mode, dial color and
 * pointer color. After license validation, the constructor stores the default knob style.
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
    /// <summary>Web knob</summary>
    [ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [LicenseProvider(typeof(WebFormsLicenseProvider))]
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.KnobDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [Description("A Measurement Studio Web Forms knob control to display numeric values.")]
    public class Knob : RadialNumericPointer, IKnob
    {
        private static readonly KnobStyle DefaultKnobStyle = KnobStyle.RaisedWithThumb;
        /// <summary>
        /// The as-cast returns null if Manager is not a KnobManager, and every accessor that
        /// dereferences it would then throw.
        /// </summary>
        private KnobManager KnobManager
        {
            get
            {
                KnobManager manager = Manager as KnobManager;
                return manager;
            }
        }

        /// <summary>
        /// The style that determines the appearance of the knob.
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
                // KnobStyle is a reference type, so null is rejected before it reaches the
                // manager.
                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("value");
                KnobManager.KnobStyle = value;
            }
        }
        private bool ShouldSerializeKnobStyle()
        {
            // Serialization is decided by comparing with the static default, so explicitly setting
            // RaisedWithThumb looks the same as leaving it unset.
            return KnobStyle != Knob.DefaultKnobStyle;
        }
        private void ResetKnobStyle()
        {
            this.KnobStyle = Knob.DefaultKnobStyle;
        }

        /// <summary>
        /// Initializes the visual properties of the control and the manager.
        /// </summary>
        public Knob() : base()
        {
            // The explicit base() call means the RadialNumericPointer constructor has already
            // applied the dial and pointer colors before this license check.
            using (LicenseManager.Validate(typeof(Knob), this)) { }

            this.KnobStyle = Knob.DefaultKnobStyle;
        }

        internal override Unit DefaultWidth
        {
            get
            {
                // Both dimensions come from the manager's DefaultKnobSize, so a size of 120×100
                // gives Unit.Pixel(120) wide and Unit.Pixel(100) high.
                Size defaultKnobSize = KnobManager.DefaultKnobSize;
                return Unit.Pixel(defaultKnobSize.Width);
            }
        }

        internal override Unit DefaultHeight
        {
            get
            {
                Size defaultKnobSize = KnobManager.DefaultKnobSize;
                return Unit.Pixel(defaultKnobSize.Height);
            }
        }

        /// <summary>
        /// Replaces the inherited default interaction mode with Postback for knobs.
        /// </summary>
        internal override NumericPointerWebInteractionMode DefaultInteractionMode
        {
            get
            {
                return NumericPointerWebInteractionMode.Postback;
            }
        }

        /// <summary>
        /// The base constructor reads this virtual property, so it runs before the Knob constructor
        /// body. It returns a constant and reads no Knob state, which keeps that early call valid.
        /// The same holds for DefaultPointerColor below.
        /// </summary>
        internal override System.Drawing.Color DefaultDialColor
        {
            get
            {
                return System.Drawing.Color.LightGray;
            }
        }

        internal override System.Drawing.Color DefaultPointerColor
        {
            get
            {
                return System.Drawing.Color.LightGray;
            }
        }

        internal override ControlBaseManager CreateManager()
        {
            return new KnobManager(this.Broker);
        }
    }
}
