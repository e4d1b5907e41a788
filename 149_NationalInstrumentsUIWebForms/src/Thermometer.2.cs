/*
 * Provides a licensed Web Forms thermometer control on the linear numeric pointer base, storing
 * its style and maximum bulb diameter in a ThermometerManager that CreateManager builds from the
 * shared Broker. Both public properties check for disposal, validate the incoming value and write
 * it through the ThermometerManager accessor. Their ShouldSerialize and Reset pairs ask the
 * manager by property key. The default size combines a fixed width with the manager's default
 * height, and the default fill color is red.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;

using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms.Internal;

namespace NationalInstruments.UI.WebForms
{
    /// <include file='XmlReferenceWebForms.xml' path='doc/members/member[@name="T:NationalInstruments.UI.WebForms.Thermometer"]/*' />		
    [ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [LicenseProvider(typeof(WebFormsLicenseProvider))]
    [Description( "A Measurement Studio Web Forms thermometer control to display numeric values." )]
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.ThermometerDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    public class Thermometer : LinearNumericPointer, IThermometer
    {
        #region Private static members

        /// <summary>
        /// The width default is fixed here, while DefaultHeight reads the manager's default
        /// thermometer size, so the two defaults come from different sources.
        /// </summary>
        private const int DefaultThermometerWidth = 78;

        #endregion

        #region Constructors

        /// <include file='XmlReferenceWebForms.xml' path='members/member[@name="M:NationalInstruments.UI.WebForms.Thermometer.#ctor()"]/*' />
        public Thermometer() : base()
		{
            // verify that we are licensed to run
            LicenseManager.Validate(typeof(Thermometer), this).Dispose();

        }

        #endregion

        #region Public Properties

        #region Control Specific Properties
        /// <include file='XmlReferenceWebForms.xml' path='doc/members/member[@name="P:NationalInstruments.UI.WebForms.Thermometer.ThermometerStyle"]/*' />		
        [ Description( "The style that determines the appearance of the thermometer." )]
        [ Category( "Appearance" )]
        public ThermometerStyle ThermometerStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return this.ThermometerManager.ThermometerStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // A null style is rejected before the manager is touched.
                if(value == null)
                {
                    throw ExceptionBuilder.ArgumentNull("value");
                }
                this.ThermometerManager.ThermometerStyle = value;
            }
        }

        #region Public Property Serialization and Reset Methods

        private bool ShouldSerializeThermometerStyle()
        {
            // Uses the general PropertyStyle key defined on NumericPointerManager rather than one
            // on ThermometerManager.
            return ThermometerManager.ShouldSerializeValue(NumericPointerManager.PropertyStyle);
        }

        private void ResetThermometerStyle()
        {
            ThermometerManager.ResetValue(NumericPointerManager.PropertyStyle);
        }

        #endregion
        
        /// <include file='XmlReferenceWebForms.xml' path='doc/members/member[@name="P:NationalInstruments.UI.WebForms.Thermometer.MaximumBulbDiameter"]/*' />		
        [ Category( "Appearance" )]
        [ Description( "The maximum bulb diameter." )]
        public Single MaximumBulbDiameter
        {
            get
            {
                ThrowExceptionIfDisposed();
                return this.ThermometerManager.MaximumBulbDiameter;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // The order decides which error is raised: NaN fails every comparison, so it
                // passes this check and is caught below, while negative infinity is <= 0 and gets
                // the negative-or-zero error here.
                if(value <= 0.0f)
                {
                    throw ExceptionBuilder.ArgumentOutOfRangeNegativeOrZero("value");
                }

                // Negative values are already rejected, so of these three tests only NaN and
                // positive infinity can still match; a value such as 2.5f passes both checks and
                // is stored.
                if(Single.IsNaN(value) || Single.IsNegativeInfinity(value) || Single.IsPositiveInfinity(value) )
                {
                    throw (ExceptionBuilder.ArgumentOutOfRangeNaNOrInfinity("value"));
                }
                this.ThermometerManager.MaximumBulbDiameter = value;
            }
        }

        #region Public Property Serialization and Reset Methods

        private bool ShouldSerializeMaximumBulbDiameter()
        {
            // Unlike the style, this uses a key defined on ThermometerManager itself.
            return ThermometerManager.ShouldSerializeValue(ThermometerManager.PropertyMaximumBulbDiameter);
        }

        private void ResetMaximumBulbDiameter()
        {
            ThermometerManager.ResetValue(ThermometerManager.PropertyMaximumBulbDiameter);
        }

        #endregion

        #endregion
 
        #endregion

        #region Protected Properties
        internal override Unit DefaultWidth
        {
            get
            {
                return Unit.Pixel(DefaultThermometerWidth);
            }
        }

        internal override Unit DefaultHeight
        {
            get
            {
                // Only the height of the manager's default size is used; its width is replaced by
                // DefaultThermometerWidth.
                Size size = ThermometerManager.DefaultThermometerSize;
                return Unit.Pixel(size.Height);
            }
        }

        internal override Color DefaultFillColor
        {
            get
            {
                // Red replaces whatever default fill color the base class supplies.
                return Color.Red;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Creates a manager object that contains the business 
        /// and presentation logic for this control.
        /// </summary>
        internal override ControlBaseManager CreateManager()
        {
            return (new ThermometerManager(Broker));
        }

        #endregion

        #region Private Properties

        private ThermometerManager ThermometerManager
        {
            get
            {
                // Null when Manager is not a ThermometerManager; every property here dereferences
                // it without a check, so CreateManager must keep returning this type.
                ThermometerManager manager = 
                    Manager as ThermometerManager;

                return manager;
            }
        }

        #endregion
    }
}
