using System;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides data for the OnBeforeCursorMove event of a <see cref="ControlElement"/>.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]

	public class ControlElementCursorMoveEventArgs : ControlElementEventArgs
	{
		/// <summary>
		/// This is null when the two-argument constructor is used, so the cursor has no target plot
		/// in that case.
		/// </summary>
		private ControlElement plot;
		/// <summary>
		/// The x position is stored without range checks. It is 0 when no position was given, so 0
		/// cannot tell a missing position from a real one.
		/// </summary>
		private double x;
		private double y;
		/// <summary>
		/// Only this flag is writable. A handler can veto the move but cannot change the target
		/// position or the plot.
		/// </summary>
		private bool   cancelled;
		/// <summary>
		/// This records the action that raised the event and is stored without checks.
		/// </summary>
		private NationalInstruments.UI.Action action;
	
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlElementCursorMoveEventArgs"/> class.
		/// </summary>
		/// <param name="element">
		/// The <see cref="ControlElement"/> for which to provide data.
		/// </param>
		/// <param name="action">
		/// The action that initiated the event.
		/// </param>
		public ControlElementCursorMoveEventArgs(ControlElement element, NationalInstruments.UI.Action action) : this(element, null, 0, 0, action)
		{}
    
		/// <summary>
		/// Initializes a new instance of the <see cref="ControlElementCursorMoveEventArgs"/> class.
		/// </summary>
		/// <param name="element">
		/// The <see cref="ControlElement"/> for which to provide data.
		/// </param>
		/// <param name="plot">
		/// The <see cref="ControlElement"/> to which the cursor is to be attached.
		/// </param>
		/// <param name="xPosition">
		/// The x-coordinate set by the user to which the cursor is to be moved.
		/// </param>
		/// <param name="yPosition">
		/// The y-coordinate set by the user to which the cursor is to be moved.
		/// </param>
		/// <param name="action">
		/// The action that initiated the event.
		/// </param>
		public ControlElementCursorMoveEventArgs(ControlElement element, ControlElement plot, double xPosition, double yPosition, NationalInstruments.UI.Action action) : this(element, plot, xPosition, yPosition, action, false)
		{}
    
		/// <summary>
		/// Initializes a new instance of the <see cref="ControlElementCursorMoveEventArgs"/> class.
		/// </summary>
		/// <param name="element">
		/// The <see cref="ControlElement"/> for which to provide data.
		/// </param>
		/// <param name="plot">
		/// The <see cref="ControlElement"/> to which the cursor is to be attached.
		/// </param>
		/// <param name="xPosition">
		/// The x-coordinate set by the user to which the cursor is to be moved.
		/// </param>
		/// <param name="yPosition">
		/// The y-coordinate set by the user to which the cursor is to be moved.
		/// </param>
		/// <param name="action">
		/// The action that initiated the event.
		/// </param>
		/// <param name="cancel">
		/// If <b>true</b>, the action that initiated the event should be cancelled.
		/// </param>
		public ControlElementCursorMoveEventArgs(ControlElement element, ControlElement plot, double xPosition, double yPosition, NationalInstruments.UI.Action action, bool cancel) : base(element)
		{
			// Each shorter constructor passes on null, 0, 0 and false, so an event with no plot
			// and zero coordinates is a valid combination.
			this.plot      = plot;
			this.x         = xPosition;
			this.y         = yPosition;
			// If the raiser passes true, the move starts out cancelled, and a handler must set
			// Cancel to false for it to go ahead.
			this.cancelled = cancel;
			this.action    = action;
		}
    
		#endregion

		#region Properties
    
		/// <summary>
		/// Gets the <see cref="ControlElement"/> to which the cursor is to be attached.
		/// </summary>
		public ControlElement Plot{ get{ return this.plot; } }
    
		/// <summary>
		/// Gets the x-coordinate set by the user to which the cursor is to be moved.
		/// </summary>
		public double XPosition{ get{ return this.x; } }
    
		/// <summary>
		/// Gets the y-coordinate set by the user to which the cursor is to be moved.
		/// </summary>
		public double YPosition{ get{ return this.y; } }

		/// <summary>
		/// Gets or sets a value indicating that the event should be cancelled. Cancelling this event will prevent the cursor from moving.
		/// </summary>
		public bool Cancel{ get{ return this.cancelled; } set{ this.cancelled = value; } }
    
		/// <summary>
		/// Gets the action that initiated the event.
		/// </summary>
		public NationalInstruments.UI.Action Action { get{ return this.action; } }
		#endregion
	}
}
