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
	public class BeforeMoveIntensityCursorEventArgs : ActionCancelEventArgs
	{
		#region Constructors
		/// <summary>
		/// Constructs an instance of this class.
		/// </summary>
		/// <param name="cursor">The <see cref="IntensityCursor"/> about to be moved.</param>
		/// <param name="plot">The <see cref="IntensityPlot"/> associated with this event.</param>
		/// <param name="xPosition">The new X position of the cursor.</param>
		/// <param name="yPosition">The new Y position of the cursor.</param>
		/// <param name="action">The <see cref="Action"/> that will cause the cursor to move.</param>
		/// <param name="cancel">Determines if the cursor will be moved.</param>
		public BeforeMoveIntensityCursorEventArgs(IntensityCursor cursor, IntensityPlot plot, double xPosition, double yPosition, 
							Action action, bool cancel) :
								base(action, cancel)
		{
			// The null check runs before any field is set, so a failed construction leaves no
			// partly filled instance.
			if (cursor == null)
				throw ExceptionBuilderBase.ArgumentNull("cursor");
			this.cursor = cursor;
			// Plot is not checked and may be null; Cursor is the only reference guaranteed
			// non-null.
			this.plot = plot;
			// Positions are stored unvalidated, so NaN or infinite coordinates reach the handler
			// as given.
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
			// Only the type name is printed; the DebuggerDisplay attribute is what shows positions
			// and action while debugging.
			return string.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
		}
		#endregion Overrides

		#region Public Properties

		/// <summary>
		/// The IntensityCursor about to be moved.
		/// </summary>
		public IntensityCursor Cursor
		{
			get
			{
				return this.cursor;
			}
		}

		/// <summary>
		/// The IntensityPlot associated with this event.
		/// </summary>
		public IntensityPlot Plot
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

		private IntensityCursor cursor = null;
		private IntensityPlot plot = null;
		/// <summary>
		/// The zero defaults are always replaced, since the constructor assigns both positions.
		/// </summary>
		private double xPosition = 0;
		private double yPosition = 0;
		#endregion Public Properties
	}
}
