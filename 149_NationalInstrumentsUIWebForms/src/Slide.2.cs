/*
 * Provides a licensed Web Forms slide control built on the linear numeric pointer base, whose
 * appearance state lives in a SlideManager rather than in the control itself. The base class
 * obtains that manager through CreateManager, and every style read or write here goes through the
 * SlideManager accessor, which casts the base Manager. The constructor checks the license first
 * and then seeds the pointer color and slide style. The ShouldSerialize and Reset pairs compare
 * against and restore those same defaults, so designer persistence leaves the seeded values out of
 * the markup.
 */
using System;
using System.Drawing;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;

using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms.Internal;

namespace NationalInstruments.UI.WebForms
{
    /// <include file='XmlReferenceWebForms.xml' path='doc/members/member[@name="T:NationalInstruments.UI.WebForms.Slide"]/*' />		
    [ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [ Description( "A Measurement Studio Web Forms slide control to display numeric values." )]
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.SlideDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [LicenseProvider(typeof(WebFormsLicenseProvider))]
    public class Slide : LinearNumericPointer, ISlide
    {
        #region Private Static Members

        /// <summary>
        /// Shared by the constructor, ShouldSerializePointerColor and ResetPointerColor, so
        /// changing it moves the default in all three places at once.
        /// </summary>
        private static readonly Color DefaultPointerColor = Color.WhiteSmoke;
        private static readonly SlideStyle DefaultSlideStyle = SlideStyle.RaisedWithRoundedGrip;

        #endregion

        #region Constructors

        /// <include file='XmlReferenceWebForms.xml' path='members/member[@name="M:NationalInstruments.UI.WebForms.Slide.#ctor()"]/*' />
        public Slide() : base()
        {
            // verify that we are licensed to run
            LicenseManager.Validate(typeof(Slide), this).Dispose();

            // Runs only after license validation succeeds; because the ShouldSerialize methods
            // compare against these same values, these assignments are not persisted.
            this.PointerColor = DefaultPointerColor;
            this.SlideStyle = DefaultSlideStyle;
        }

        #endregion

        #region Public Properties

        /// <include file='XmlReferenceWebForms.xml' path='doc/members/member[@name="P:NationalInstruments.UI.WebForms.Slide.SlideStyle"]/*' />		
        [ Description( "The style that determines the appearance of the slide." )]
        [ Category( "Appearance" )]
        public SlideStyle SlideStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return this.SlideManager.SlideStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Null is rejected here before reaching the manager, so this setter never hands
                // the manager a null style.
                if(value == null)
                {
                    throw ExceptionBuilder.ArgumentNull("value");
                }
                this.SlideManager.SlideStyle = value;
            }
        }

        #region Public Property Serialization and Reset Methods

        /// <summary>
        /// The component model finds this method through its ShouldSerialize naming convention,
        /// which is why it can stay private; the style is persisted only when it differs from
        /// RaisedWithRoundedGrip.
        /// </summary>
        private bool ShouldSerializeSlideStyle()
        {
            return this.SlideStyle != DefaultSlideStyle;
        }

        private void ResetSlideStyle()
        {
            this.SlideStyle = DefaultSlideStyle;
        }

        #endregion

        #endregion

        #region Protected Properties
        internal override Unit DefaultWidth
        {
            get
            {
                // Both default dimensions are read from the one default slide size on the manager,
                // so width and height come from the same source.
                Size size = SlideManager.DefaultSlideSize;
                return Unit.Pixel(size.Width);
            }
        }

        internal override Unit DefaultHeight
        {
            get
            {
                Size size = SlideManager.DefaultSlideSize;
                return Unit.Pixel(size.Height);
            }
        }

        internal override NumericPointerWebInteractionMode DefaultInteractionMode
        {
            get
            {
                return NumericPointerWebInteractionMode.PointerDrag;
            }
        }

        #region Property Serialization Methods

        internal override bool ShouldSerializePointerColor()
        {
            return !PointerColor.Equals(DefaultPointerColor);
        }

        #endregion

        #region Manager Property Reset Methods

        internal override void ResetPointerColor()
        {
            PointerColor = DefaultPointerColor;
        }

        #endregion

        #endregion

        #region Protected Methods

        /// <summary>
        /// Creates a manager object that contains the business 
        /// and presentation logic for this control.
        /// </summary>
        internal override ControlBaseManager CreateManager()
        {
            return (new SlideManager(Broker));
        }

        #endregion

        #region Private Properties

        private SlideManager SlideManager
        {
            get
            {
                // The as cast yields null when the base Manager is not a SlideManager, and
                // SlideStyle dereferences the result without a check, so CreateManager must keep
                // returning a SlideManager.
                SlideManager manager = Manager as SlideManager;
                return manager;
            }
        }

        #endregion 
   }
}
