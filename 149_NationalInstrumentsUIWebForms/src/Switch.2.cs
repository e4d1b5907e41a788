/*
 * Provides a licensed Web Forms switch control on the Boolean base, with its style held in a
 * SwitchManager that CreateManager builds from the shared Broker. Style reads and writes pass
 * through the SwitchManager accessor, and whether the style is persisted is decided by the
 * manager's ShouldSerializeValue and ResetValue under the PropertySwitchStyle key. The off and on
 * colors are handled locally instead: the constructor seeds both with the same gray, and the
 * ShouldSerialize and Reset overrides compare against and restore those defaults. The default size
 * is a fixed 60 by 90 pixels and the default interaction is a click.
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
    /// <include file='XmlReferenceWebForms.xml' path='doc/members/member[@name="T:NationalInstruments.UI.WebForms.Switch"]/*' />		
    [ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.SwitchDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [LicenseProvider(typeof(WebFormsLicenseProvider))]
    [Description("A Measurement Studio Web Forms switch control to display and input Boolean states.")]
    public class Switch : Boolean, ISwitch
    {
        #region Private Static Members

        /// <summary>
        /// Both color defaults are the same gray; each color is persisted only after it is changed
        /// away from its own default, so setting just one of them serializes only that one.
        /// </summary>
        private static readonly Color DefaultOffColor = 
            Color.Gainsboro;

        private static readonly Color DefaultOnColor = 
            Color.Gainsboro;

        /// <summary>
        /// Used directly as the default pixel width and height, independent of anything the manager
        /// holds.
        /// </summary>
        private const int DefaultSwitchWidth = 60;
        private const int DefaultSwitchHeight = 90;

        #endregion

        #region Constructors

        /// <include file='XmlReferenceWebForms.xml' path='members/member[@name="M:NationalInstruments.UI.WebForms.Switch.#ctor()"]/*' />
        public Switch() : base()
        {
            // verify that we are licensed to run
            LicenseManager.Validate(typeof(Switch), this).Dispose();
			
			// This shouldn't serialize out.
			this.OffColor = DefaultOffColor;
            this.OnColor = DefaultOnColor;
        }

        #endregion

        #region Public Properties

        #region Control Specific Properties

        /// <summary>
        /// Gets or sets the style of the switch.
        /// </summary>
        [Description("The style of the switch.")]
        [ RefreshProperties(RefreshProperties.Repaint)]
        [ Category("Appearance")]
        public SwitchStyle SwitchStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return this.SwitchManager.SwitchStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Rejecting null here keeps this setter from passing a null style to the manager.
                if(value == null)
                {
                    throw ExceptionBuilder.ArgumentNull("value");
                }
                this.SwitchManager.SwitchStyle = value;
            }
        }

        #region Public Property Serialization and Reset Methods

        private bool ShouldSerializeSwitchStyle()
        {
            // Persistence is decided by the manager, which tracks the style under the
            // PropertySwitchStyle key, rather than by comparing with a local default.
            return (SwitchManager.ShouldSerializeValue(SwitchManager.PropertySwitchStyle));
        }

        private void ResetSwitchStyle()
        {
            // Hands the reset to the manager under the same key, so the restored value is whatever
            // default the manager holds for that key.
            SwitchManager.ResetValue(SwitchManager.PropertySwitchStyle);
        }

        #endregion
        #endregion
		
		#endregion // public properties

        #region Private Properties
        
        #region Manager Access Properties
        
        private SwitchManager SwitchManager
        {
            get
            {
                // Null if the base Manager is not a SwitchManager; SwitchStyle and the style
                // serialization methods dereference it without a check.
                SwitchManager manager = 
                    Manager as SwitchManager;
                    
                return manager;
            }
        }
        
        #endregion

        internal override ControlBaseManager CreateManager()
        {
            // The disposed check runs before a new manager is built, so a disposed switch throws
            // instead of creating one.
            ThrowExceptionIfDisposed();
            return (new SwitchManager(Broker));
        }
        #endregion
        #region Protected Properties

        internal override Unit DefaultWidth
        {
            get
            {
                return Unit.Pixel(DefaultSwitchWidth);
            }
        }

        internal override Unit DefaultHeight
        {
            get
            {
                return Unit.Pixel(DefaultSwitchHeight);
            }
        }

        internal override BooleanWebInteractionMode DefaultInteractionMode
        {
            get
            {
                return BooleanWebInteractionMode.Click;
            }
        }

        #region Serialization Helper Methods
        
        /// <summary>
        /// Indicates whether the <see cref="OffColor"/> property should be persisted.
        /// </summary>
        /// <returns><see langword="true" /> if the <see cref="OffColor"/> property 
        /// should be persisted; otherwise, <see langword="false" /> .</returns>
        internal override bool ShouldSerializeOffColor()
        {
            // Because the constructor assigns exactly this value, a new switch returns false here
            // and the color stays out of the markup.
            return (!OffColor.Equals(DefaultOffColor));
        }

        /// <summary>
        /// Indicates whether the <see cref="OnColor"/> property should be persisted.
        /// </summary>
        /// <returns><see langword="true" /> if the <see cref="OnColor"/> property 
        /// should be persisted; otherwise, <see langword="false" />.</returns>
        internal override bool ShouldSerializeOnColor()
        {
            return (!OnColor.Equals(DefaultOnColor));
        }

        #endregion

        #region Manager Property Reset Methods

        internal override void ResetOffColor()
        {
            OffColor = DefaultOffColor;
        }

        internal override void ResetOnColor()
        {
            OnColor = DefaultOnColor;
        }

        #endregion

        #endregion
    }
}
