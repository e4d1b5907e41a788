using System;
using System.Drawing.Printing;
using System.Drawing;
using System.Security.Permissions;
using System.Security;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides information about the AppearanceChanged event in IInternalControl.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey="00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class AppearanceChangedEventArgs : EventArgs
	{
		Rectangle clipRectangle;
		/// <summary>
		/// Constructor for the AppearanceChangedEventArgs class.
		/// </summary>
		/// <param name="clipRectangle">
		/// Rectangle that bounds the area within the panel that must be invalidated to
		/// accurately display all revised elements.
		/// </param>
		public AppearanceChangedEventArgs(Rectangle clipRectangle)
		{
			this.clipRectangle = clipRectangle;
		}

		/// <summary>
		/// Creates a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
            // The type name is fixed to this class, so a derived class prints the base name unless
            // it overrides ToString too.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}", typeof(AppearanceChangedEventArgs).Name);
		}

		/// <summary>
		/// Gets the clipRectangle for the coordinate system
		/// </summary>
		public virtual Rectangle ClipRectangle
		{
			// Virtual so a derived class can report a different area than the one passed to the
			// constructor.
			get { return clipRectangle; }
		}
	}
}
