using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using NationalInstruments.Restricted;
using NationalInstruments.UI.WebForms.Internal;
namespace NationalInstruments.UI.WebForms
{
    /// <summary>
    /// Represents the Knob control for Measurement Studio Web Forms.
    /// </summary>
    /// <version>Measurement Studio 7.1</version>
    [ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [Description("A Measurement Studio Web Forms knob control to display numeric values.")]
    [LicenseProvider(typeof(WebFormsLicenseProvider))]
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.KnobDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    public class Knob : RadialNumericPointer, IKnob
    {
        /// <summary>
        /// Shared instance: ShouldSerializeKnobStyle compares by reference, so replacing this with
        /// a fresh instance would make the default style serialize.
        /// </summary>
        private static readonly KnobStyle DefaultKnobStyle = NationalInstruments.UI.KnobStyle.RaisedWithThumb;
        /// <include file='doc\Knob.uex' path='docs/doc[@for="Knob.Ctor"]/*' />
        public Knob()
        {
            // The license is checked first; the base constructor has already applied the Knob
            // overrides of the dial and pointer colours.
            LicenseManager.Validate(typeof(Knob), this).Dispose();
            KnobStyle = DefaultKnobStyle;
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the style of the knob.
        /// </summary>
        /// <value>
        /// A <see cref="NationalInstruments.UI.KnobStyle"/> value.
        /// <para>
        /// This determines the appearance of the knob.
        /// </para>
        /// </value>
        /// <version>Measurement Studio 7.1</version>
        /// <remarks>
        /// The default is <see cref="NationalInstruments.UI.KnobStyle.RaisedWithThumb"/>.
        /// </remarks>
        /// <exception cref="T:System.ObjectDisposedException">
        /// The value of <see cref="P:NationalInstruments.UI.WebForms.ControlBase.Disposed"/> is <see langword="true"/>.
        /// </exception>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="value"/> is null.
        /// </exception>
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
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

				KnobManager.KnobStyle = value;
			}
		}

        
        private bool ShouldSerializeKnobStyle()
        {
            // Reference comparison, as in Gauge, so only the shared default instance counts as
            // default.
            return !object.ReferenceEquals(KnobStyle, DefaultKnobStyle);
        }

        
        private void ResetKnobStyle()
        {
            KnobStyle = DefaultKnobStyle;
        }

        #endregion

        /// <summary>
        /// Gets the default width.
        /// </summary>
        internal override Unit DefaultWidth
        {
            get
            {
                Size size = NationalInstruments.Restricted.KnobManager.DefaultKnobSize;
                return Unit.Pixel(size.Width);
            }
        }

        /// <summary>
        /// Gets the default height.
        /// </summary>
        internal override Unit DefaultHeight
        {
            get
            {
                Size size = NationalInstruments.Restricted.KnobManager.DefaultKnobSize;
                return Unit.Pixel(size.Height);
            }
        }

        internal override NumericPointerWebInteractionMode DefaultInteractionMode
        {
            get
            {
                // A knob defaults to Basic interaction, unlike the base default, since a knob
                // takes user input.
                return NumericPointerWebInteractionMode.Basic;
            }
        }

        internal override Color DefaultDialColor
        {
            get
            {
                // Overrides the White dial default of RadialNumericPointer. The base constructor
                // and ShouldSerializeDialColor pick this up through the virtual call.
                return Color.LightGray;
            }
        }

        internal override Color DefaultPointerColor
        {
            get
            {
                // Pointer matches the dial colour by default.
                return Color.LightGray;
            }
        }

        /// <summary>
        /// Creates the control manager.
        /// </summary>
        internal override ControlBaseManager CreateManager()
        {
            // The KnobManager property casts Manager to KnobManager, so this must create that type
            // or property access fails with null.
            return new NationalInstruments.Restricted.KnobManager(Broker);
        }

        private KnobManager KnobManager
        {
            get { return Manager as KnobManager; }
        }
    }

}
