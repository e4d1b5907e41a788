using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Defines the paramters for laying out and drawing Meters when using an <see cref="ControlBroker"/>.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class MeterManager : RadialNumericPointerManager
	{
		/// <summary>
		/// Default size of the meter.
		/// </summary>
		public static readonly Size DefaultMeterSize = new Size(214, 100);

		/// <summary>
		/// Initializes a new instance of the <see cref="MeterManager"/> class.
		/// </summary>
		/// <param name="broker"><see cref="ControlBroker"/> that this manager will be used in.</param>
		public MeterManager(ControlBroker broker)
			:
			base(broker)
		{
		}


		#region Overriden Functions
		/// <summary>
		/// Returns a new <see cref="MeterElement"/> instance.
		/// </summary>
		/// <returns>A new <see cref="MeterElement"/>.</returns>
		protected override object CreateElement() 
		{ 
			// Object is cast with "as", so if it does not implement IMeter the element is built
			// with null rather than throwing here.
			return new MeterElement(Object as IMeter);
		}
		#endregion

		#region Properties
		private MeterElement Meter
		{
			// This returns null when Element is not a MeterElement, and MeterStyle below would
			// then throw a NullReferenceException.
			get { return Element as MeterElement; }
		}

		/// <summary>
		/// Gets or sets the style to use when drawing the meters.
		/// </summary>
		/// <value>The style to use when drawing the meters.</value>
		public MeterStyle MeterStyle
		{
			get
			{
				return Meter.MeterStyle;
			}
			set
			{
				// The style is stored on the element and not on the manager, so the manager keeps
				// no copy that could drift from what is drawn.
				Meter.MeterStyle = value;
			}
		}
		#endregion
	}
}
