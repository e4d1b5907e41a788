using System;
using System.Drawing;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides data for the OnDraw event of a <see cref="ControlElement"/>.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class ControlElementDrawEventArgs : ControlElementEventArgs
	{
		/// <summary>
		/// The Graphics object is only borrowed from the raiser, so this class does not dispose of
		/// it.
		/// </summary>
		private Graphics graphics;
		/// <summary>
		/// Rectangle is a value type, so the bounds are copied in, and a handler cannot change the
		/// raiser's rectangle through this property.
		/// </summary>
		private Rectangle bounds;
		/// <summary>
		/// This starts false through the shorter constructors. Setting it asks the raiser to skip
		/// drawing.
		/// </summary>
		private bool     cancelled;
		/// <summary>
		/// This is the only other writable slot. It lets a handler give back a rendering object to
		/// the raiser, and it is null unless set.
		/// </summary>
		private object   obj;
	
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlElementDrawEventArgs"/> class.
		/// </summary>
		/// <param name="element">
		/// The <see cref="ControlElement"/> for which to provide data.
		/// </param>
		/// <param name="graphics">
		/// A <see cref="Graphics">graphic</see> instance of the control display area.
		/// </param>
		/// <param name="bounds">
		/// A <see cref="Rectangle"/> specifying the bounds of the control display area.
		/// </param>
		public ControlElementDrawEventArgs(ControlElement element, Graphics graphics, Rectangle bounds) : this(element, graphics, bounds, false)
		{}
        
		/// <summary>
		/// Initializes a new instance of the <see cref="ControlElementDrawEventArgs"/> class.
		/// </summary>
		/// <param name="element">
		/// The <see cref="ControlElement"/> for which to provide data.
		/// </param>
		/// <param name="graphics">
		/// A <see cref="Graphics">graphic</see> instance of the control display area.
		/// </param>
		/// <param name="bounds">
		/// A <see cref="Rectangle"/> specifying the bounds of the control display area.
		/// </param>
		/// <param name="cancel">
		/// If <b>true</b>, Draw should be cancelled.
		/// </param>
		public ControlElementDrawEventArgs(ControlElement element, Graphics graphics, Rectangle bounds, bool cancel) : this(element, graphics, bounds, cancel, null)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlElementDrawEventArgs"/> class.
		/// </summary>
		/// <param name="element">
		/// The <see cref="ControlElement"/> for which to provide data.
		/// </param>
		/// <param name="graphics">
		/// A <see cref="Graphics">graphic</see> instance of the control display area.
		/// </param>
		/// <param name="bounds">
		/// A <see cref="Rectangle"/> specifying the bounds of the control display area.
		/// </param>
		/// <param name="cancel">
		/// If <b>true</b>, Draw should be cancelled.
		/// </param>
		/// <param name="obj">
		/// Returns an object used for rendering the annotation.
		/// </param>
		public ControlElementDrawEventArgs(ControlElement element, Graphics graphics, Rectangle bounds, bool cancel, object obj) : base(element)
		{
			this.graphics  = graphics;
			this.bounds    = bounds;
			this.cancelled = cancel;
			// No argument here is checked, so a null Graphics reaches handlers as it is.
			this.obj = obj;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets the <see cref="Graphics"/> instance of the control display area.
		/// </summary>
		public Graphics Graphics { get{ return this.graphics; } }
	
		/// <summary>
		/// Gets a <see cref="Rectangle"/> specifying the bounds of the control display area.
		/// </summary>
		public Rectangle Bounds{ get{ return this.bounds; } }
    
		/// <summary>
		/// Gets or sets a value indicating whether Draw should be cancelled.
		/// </summary>
		public bool Cancel
		{ 
			get{ return this.cancelled; } 
			set{ this.cancelled = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating an object used for rendering the annotation.
		/// </summary>
		public object Object
		{
			// This holds any object without type checks, so the raiser must cast it back and cope
			// with null.
			get{ return this.obj; }
			set{ this.obj = value; }
		}
		#endregion
    
	}
}
