/*
 * Provides a licensed Web Forms tank control on the linear numeric pointer base, with its style
 * and default size held in a TankManager that CreateManager builds from the shared Broker. The
 * TankStyle property and its ShouldSerialize and Reset pair all route through the TankManager
 * accessor, the latter two under the NumericPointerManager.PropertyStyle key. The constructor only
 * checks the license; colors and interaction mode keep the base class defaults because none are
 * overridden here.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;

using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms.Internal;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.UI.WebForms
{
    /// <include file='XmlReferenceWebForms.xml' path='doc/members/member[@name="T:NationalInstruments.UI.WebForms.Tank"]/*' />		
    [ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [LicenseProvider(typeof(WebFormsLicenseProvider))]
    [ Description( "A Measurement Studio Web Forms tank control to display numeric values." )]
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.TankDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    public class Tank : LinearNumericPointer,  ITank
    {
        #region Constructors

        /// <include file='XmlReferenceWebForms.xml' path='members/member[@name="M:NationalInstruments.UI.WebForms.Tank.#ctor()"]/*' />
        public Tank() : base()
        {
            // verify that we are licensed to run
            LicenseManager.Validate(typeof(Tank), this).Dispose();
        }

        #endregion 

        #region Public properties

        #region Control Specific Properties
        /// <include file='XmlReferenceWebForms.xml' path='doc/members/member[@name="P:NationalInstruments.UI.WebForms.Tank.TankStyle"]/*' />		
        [ Category( "Appearance" )]
        [ Description( "The style that determines the appearance of the tank." )]
        public TankStyle TankStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return this.TankManager.TankStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // A null style is rejected before the manager is touched.
                if(value == null)
                {
                    throw ExceptionBuilder.ArgumentNull("value");
                }
                this.TankManager.TankStyle = value;
            }
        }

        #region Public Property Serialization and Reset Methods

        private bool ShouldSerializeTankStyle()
        {
            // The key is the general PropertyStyle defined on NumericPointerManager rather than a
            // tank-specific key, so the tank style is tracked in that general style slot.
            return TankManager.ShouldSerializeValue(NumericPointerManager.PropertyStyle);
        }

        private void ResetTankStyle()
        {
            // Reset uses the same key, so serialization and reset agree on which stored value is
            // the style.
            TankManager.ResetValue(NumericPointerManager.PropertyStyle);
        }

        #endregion
        #endregion

        #endregion // public properties

        #region Protected Properties
        internal override Unit DefaultWidth
        {
            get
            {
                // Width and height both come from DefaultTankSize; each getter reads it
                // separately.
                Size size = TankManager.DefaultTankSize;
                return Unit.Pixel(size.Width);
            }
        }

        internal override Unit DefaultHeight
        {
            get
            {
                Size size = TankManager.DefaultTankSize;
                return Unit.Pixel(size.Height);
            }
        }

        #endregion
        #region Protected Methods

        internal override ControlBaseManager CreateManager()
        {
            return (new TankManager(Broker));
        }

        #endregion

        #region Private Properties

        private TankManager TankManager
        {
            get
            {
                // Null if Manager is not a TankManager, which every member here dereferences
                // without a check; CreateManager is what makes this cast succeed.
                TankManager manager = Manager as TankManager;
                return manager;
            }
        }

        #endregion
    }
}
