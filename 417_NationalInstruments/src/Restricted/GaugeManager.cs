using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Drawing;
using System.Xml.Serialization;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// GaugeManager serves as an interface between a Gauge Renderer and the Gauge.
	/// </summary>
	/// <remarks>This class is for internal use only and is subject to change without notice.</remarks>
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [EditorBrowsable(EditorBrowsableState.Never)]
	public class GaugeManager : RadialNumericPointerManager
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GaugeManager"/> class.
		/// </summary>
		/// <param name="broker">The broker.</param>
		public GaugeManager(ControlBroker broker)
			:
			base(broker)
		{
		}

        /// <summary>
        /// An overridden method to create the GaugeElement
        /// </summary>
        /// <returns>GaugeElement</returns>
        protected override object CreateElement()
        {
            // The "as" cast gives null when Object does not implement IGauge, and that null is
            // handed to the GaugeElement constructor.
            return new GaugeElement(this.Object as IGauge);
        }

		private GaugeElement Gauge
		{
			get
			{
				// Gives null when the element is not a GaugeElement, so GaugeStyle would then
				// throw NullReferenceException.
				return Element as GaugeElement;
			}
		}

		/// <summary>
		/// Gets or sets the style of the gauge.
		/// </summary>
		public GaugeStyle GaugeStyle
		{
			get
			{
				return this.Gauge.GaugeStyle;
			}
			set
			{
				this.Gauge.GaugeStyle = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the renderer is 3D.
		/// </summary>
		/// <value><c>true</c> if this instance uses 3D style; otherwise, <c>false</c>.</value>
		internal override bool Uses3DStyle
		{
			get
			{
				// A 3D gauge style is enough to report 3D; otherwise the base class decides.
				return this.GaugeStyle.Is3D || base.Uses3DStyle ;
			}
		}

		/// <summary>
		/// The default size for the gauge.
		/// </summary>
		public static readonly Size DefaultGaugeSize = new Size(160, 152);
	}
}
