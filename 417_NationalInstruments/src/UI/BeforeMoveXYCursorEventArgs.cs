using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NationalInstruments.Restricted;


namespace NationalInstruments.UI
{
	// The action(s) in which the user moves a cursor on the graph
	// ActionCancelEventArgs manages the cancel and action type logic.
	/// <summary>
	/// Provides data about a BeforeMoveCursor event.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential)]
	[System.Diagnostics.DebuggerDisplay("\\{XPosition={XPosition} YPosition={YPosition} Action={Action}}")]
	public class BeforeMoveXYCursorEventArgs : ActionCancelEventArgs
	{

		#region Constructors
		/// <summary>
		/// Constructs an instance of this class.
		/// </summary>
		/// <param name="cursor">The <see cref="XYCursor"/> about to be moved.</param>
		/// <param name="plot">The <see cref="XYPlot"/> associated with this event.</param>
		/// <param name="xPosition">The new X position of the cursor.</param>
		/// <param name="yPosition">The new Y position of the cursor.</param>
		/// <param name="action">The <see cref="Action"/> that will cause the cursor to move.</param>
		/// <param name="cancel">Determines if the cursor will be moved.</param>
		public BeforeMoveXYCursorEventArgs(XYCursor cursor, XYPlot plot, double xPosition, double yPosition, 
							Action action, bool cancel) :
			 base(action, cancel)
		{
			// Cursor is the only argument checked; an exception here stops the event from being
			// raised with a missing cursor.
			if (cursor == null)
				throw ExceptionBuilderBase.ArgumentNull("cursor");
			this.cursor = cursor;
			// Plot may be null, so handlers reading Plot must allow for that.
			this.plot = plot;
			// X and Y are taken as given in data space, with no clamping to the plot's axes.
			this.xPosition = xPosition;
			this.yPosition = yPosition;
		}
		#endregion Constructors

		#region Overrides

		/// <summary>
		/// Converts to a string that represents this object.
		/// </summary>
		/// <returns>A string that represents this object.</returns>
		public override string ToString()
		{
			// Only the type name is returned, leaving position details to the DebuggerDisplay
			// attribute.
			return string.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
		}
		#endregion Overrides

		#region Public Properties

		/// <summary>
		/// The XYCursor about to be moved.
		/// </summary>
		public XYCursor Cursor
		{
			get
			{
				return this.cursor;
			}
		}

		/// <summary>
		/// The XYPlot associated with this event.
		/// </summary>
		public XYPlot Plot
		{
			get
			{
				return this.plot;
			}
		}

		/// <summary>
		/// The new X position of the cursor, in data space.
		/// </summary>
		public double XPosition
		{
			get
			{
				return this.xPosition;
			}
		}

		/// <summary>
		/// The new Y position of the cursor, in data space.
		/// </summary>
		public double YPosition
		{
			get
			{
				return this.yPosition;
			}
		}

		private XYCursor cursor = null;
		private XYPlot plot = null;
		/// <summary>
		/// These initial values never reach callers, because the constructor sets both positions.
		/// </summary>
		private double xPosition = 0;
		private double yPosition = 0;
		#endregion Public Properties

	}
}
