using System;
using System.Globalization;

using System.Windows.Forms;

using NationalInstruments;

using NationalInstruments.Restricted;


namespace NationalInstruments.UI
{
	// The action(s) in which the user moves a cursor on the graph
	// ActionCancelEventArgs manages the cancel and action type logic.
	/// <summary>
	/// Provides data about a BeforeMoveCursor event.
	/// </summary>
	public class BeforeMoveComplexCursorEventArgs : ActionCancelEventArgs
	{

		#region Constructors
		/// <summary>
		/// Constructs an instance of this class.
		/// </summary>
		/// <param name="cursor">The <see cref="ComplexCursor"/> about to be moved.</param>
		/// <param name="plot">The <see cref="ComplexPlot"/> associated with this event.</param>
		/// <param name="position">The new xy position of the cursor.</param>
		/// <param name="action">The <see cref="Action"/> that will cause the cursor to move.</param>
		/// <param name="cancel">Determines if the cursor will be moved.</param>
		public BeforeMoveComplexCursorEventArgs(ComplexCursor cursor, ComplexPlot plot, ComplexDouble position, 
							Action action, bool cancel) :
			 base(action, cancel)
		{
			// Only the cursor is required; plot may be null, so handlers must check Plot before
			// using it.
			if (cursor == null)
				throw ExceptionBuilderBase.ArgumentNull("cursor");
			this.cursor = cursor;
			this.plot = plot;
			this.position = position;
		}
		#endregion Constructors

		#region Overrides

		/// <summary>
		/// Converts to a string that represents this object.
		/// </summary>
		/// <returns>A string that represents this object.</returns>
		public override string ToString()
		{
			// Reports only the type name, so position and action stay out of logs and debugger
			// text unless read through the properties.
			return string.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
		}
		#endregion Overrides

		#region Public Properties

		/// <summary>
		/// The ComplexCursor about to be moved.
		/// </summary>
		public ComplexCursor Cursor
		{
			get
			{
				return this.cursor;
			}
		}

		/// <summary>
		/// The ComplexPlot associated with this event.
		/// </summary>
		public ComplexPlot Plot
		{
			get
			{
				return this.plot;
			}
		}

		/// <summary>
		/// The new position of the cursor, in data space.
		/// </summary>
		public ComplexDouble Position
		{
			get
			{
				return this.position;
			}
		}

		private ComplexCursor cursor = null;
		private ComplexPlot plot = null;
		/// <summary>
		/// The NaN default is always overwritten by the constructor, which assigns position
		/// unconditionally.
		/// </summary>
		private ComplexDouble position = new ComplexDouble(double.NaN, double.NaN);
		#endregion Public Properties
	}
}
