/*
 * Manages a thermometer control on top of the linear numeric pointer manager by creating a
 * ThermometerElement for the managed object and forwarding its style and maximum bulb diameter to
 * that element. The bulb diameter's property key is the element's own key, so code that identifies
 * the property by key works the same against either type. It also overrides the base's design-mode
 * preview width ratios and its 3D check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using NationalInstruments.UI.Internal;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
    /// <include file='Controls/Thermometer/Doc/ThermometerManager.xml' path='doc/ThermometerManager/class/*'/>
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [EditorBrowsable(EditorBrowsableState.Never)]
	public class ThermometerManager : LinearNumericPointerManager
	{
        /// <include file='Controls/Thermometer/Doc/ThermometerManager.xml' path='doc/ThermometerManager.ThermometerManager/*'/>
        public ThermometerManager(ControlBroker broker)
			: base(broker)
		{
		}

        /// <exclude />
		protected override object CreateElement()
		{
			// The managed object is passed as IThermometer, so an object that does not implement
			// it reaches the element as null.
			return new ThermometerElement(this.Object as NationalInstruments.UI.IThermometer);
		}

		/// <summary>
		/// Casts the element the base obtained from CreateElement; the forwarding properties below
		/// assume the cast succeeds.
		/// </summary>
		private ThermometerElement Thermometer
		{
			get { return this.Element as ThermometerElement; }
		}

        /// <include file='Controls/Thermometer/Doc/ThermometerManager.xml' path='doc/ThermometerManager.ThermometerStyle/*'/>
        public ThermometerStyle ThermometerStyle
		{
			get { return this.Thermometer.ThermometerStyle; }
			set { this.Thermometer.ThermometerStyle = value; }
		}
	    
        /// <include file='Controls/Thermometer/Doc/ThermometerManager.xml' path='doc/ThermometerManager.PropertyMaximumBulbDiameter/*'/>
        public static readonly PropertyKey PropertyMaximumBulbDiameter = ThermometerElement.PropertyMaximumBulbDiameter;

        /// <include file='Controls/Thermometer/Doc/ThermometerManager.xml' path='doc/ThermometerManager.DefaultThermometerSize/*'/>
        public static readonly Size DefaultThermometerSize = new Size(72, 184);

		/// <include file='Controls/Thermometer/Doc/ThermometerManager.xml' path='doc/ThermometerManager.MaximumBulbDiameter/*'/>
        public float MaximumBulbDiameter
		{
			// This property adds no range checks of its own; whatever the element does with the
			// value applies.
			get { return this.Thermometer.MaximumBulbDiameter; }
			set { this.Thermometer.MaximumBulbDiameter = value; }
		}

        /// <exclude />
        internal override float DesignModePreviewWidthSingleScaleRatio => 0.6f;

        /// <exclude />
        internal override float DesignModePreviewWidthDoubleScaleRatio => 0.6f;

        /// <summary>
        /// True when the thermometer style is 3D or when the base's own check is.
        /// </summary>
        internal override bool Uses3DStyle
        {
            get { return this.ThermometerStyle.Is3D || base.Uses3DStyle; }
        }
	}
}
