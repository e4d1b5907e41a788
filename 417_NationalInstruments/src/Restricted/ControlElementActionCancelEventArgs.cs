using System;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides data for the cancelable action events of a <see cref="ControlElement"/>.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]

	public class ControlElementActionCancelEventArgs : ControlElementEventArgs
	{
		/// <summary>
		/// Cancel is the only state a handler can change; every other value is fixed once the
		/// constructor runs.
		/// </summary>
		private bool   cancelled;
		/// <summary>
		/// Kept so that a handler can tell which action raised the event; the value is never
		/// validated here.
		/// </summary>
		private NationalInstruments.UI.Action action;
	
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlElementActionCancelEventArgs"/> class.
		/// </summary>
		/// <param name="element">
		/// The <see cref="ControlElement"/> for which to provide data.
		/// </param>
		/// <param name="action">
		/// The action that initiated the event.
		/// </param>
		public ControlElementActionCancelEventArgs(ControlElement element, NationalInstruments.UI.Action action) : this(element, action, false)
		{}
    
		/// <summary>
		/// Initializes a new instance of the <see cref="ControlElementActionCancelEventArgs"/> class.
		/// </summary>
		/// <param name="element">
		/// The <see cref="ControlElement"/> for which to provide data.
		/// </param>
		/// <param name="action">
		/// The action that initiated the event.
		/// </param>
		/// <param name="cancel">
		/// If <b>true</b>, the action that initiated the event should be cancelled.
		/// </param>
		public ControlElementActionCancelEventArgs(ControlElement element, NationalInstruments.UI.Action action, bool cancel) : base(element)
		{
			// No argument is checked, so a null element or an undefined action value is stored as
			// it is.
			this.action    = action;
			// The two-argument constructor passes false, so the action goes ahead unless the
			// raiser or a handler sets Cancel.
			this.cancelled = cancel;
		}
    
		#endregion

		#region Properties
  
		/// <summary>
		/// Gets the action that initiated the event.
		/// </summary>
		public NationalInstruments.UI.Action Action { get{ return this.action; } }
    
		/// <summary>
		/// Gets or sets a value indicating that the action that initiated the event should 
		/// be cancelled.
		/// </summary>
		public bool Cancel{ get{ return this.cancelled; } set{ this.cancelled = value; } }
		#endregion
	}
}
