using System;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides data for the events of a <see cref="ControlElement"/>.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class ControlElementEventArgs : EventArgs
	{
		/// <summary>
		/// This is the only state shared by every derived argument class. It is read-only after
		/// construction, so a handler cannot point the event at another element.
		/// </summary>
		private ControlElement element;

		#region Constructors


		/// <summary>
		/// Initializes a new instance of the <see cref="ControlElementEventArgs"/> class.
		/// </summary>
		/// <param name="element">
		/// The <see cref="ControlElement"/> for which to provide data.
		/// </param>
		public ControlElementEventArgs(ControlElement element)
		{
			// Null is accepted and stored as it is, so a handler should not assume Element is
			// non-null.
			this.element   = element;
		}
		#endregion
    
		#region Properties
    
		/// <summary>
		/// Gets the <see cref="ControlElement"/> for which to provide data.
		/// </summary>
		public ControlElement Element { get{ return this.element; } }
		#endregion
	}
}
