using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// For internal use only.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class SlideManager : LinearNumericPointerManager
	{
		/// <summary>
		/// For internal use only.
		/// </summary>
		public static readonly Size DefaultSlideSize = new Size(54,152);
	
		/// <summary>
		/// For internal use only.
		/// </summary>
		public SlideManager(ControlBroker broker) : base(broker)
		{}

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected override object CreateElement()
		{
			// If the owning object is not an ISlide, the element is given null.
			return new SlideElement(this.Object as ISlide);
		}

		private SlideElement Slide
		{
			get
			{
				return Element as SlideElement;
			}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public SlideStyle SlideStyle
		{
			// This depends on Element being a SlideElement. If it is not, this throws a null
			// reference exception.
			get {return Slide.SlideStyle;}
			set{Slide.SlideStyle = value;}
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		internal override bool Uses3DStyle
		{
			// Either the slide style being 3D or the base manager's own check is enough to make
			// the slide use 3D.
			get
			{return SlideStyle.Is3D || base.Uses3DStyle;}
		}

	}
}
