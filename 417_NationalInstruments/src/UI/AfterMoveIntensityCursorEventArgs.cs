using System;
using System.Diagnostics;
using System.Globalization;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Supplies information for the <see cref="IntensityGraph.AfterMoveIntensityCursor"/> event.
	/// </summary>
	[DebuggerDisplay("\\{XPosition={XPosition} YPosition={YPosition} Action={Action}}")]
	public class AfterMoveIntensityCursorEventArgs : ActionEventArgs
	{
        /// <summary>
        /// All three fields are set only in the constructor, so the args stay fixed for every
        /// handler.
        /// </summary>
        private IntensityCursor m_Cursor;
        private double m_XPosition;
		private double m_YPosition;

		/// <summary>
        /// Initializes a new instance of the <see cref="AfterMoveIntensityCursorEventArgs"/> class with the 
		/// specified cursor, x-position, and y-position.
		/// </summary>
        /// <param name="cursor">The cursor that moved.</param>
		/// <param name="xPosition">The x-position of the cursor.</param>
		/// <param name="yPosition">The y-position of the cursor.</param>
		/// <param name="action"><see cref="NationalInstruments.UI.Action"/>that defines
        /// the event.</param>
        public AfterMoveIntensityCursorEventArgs(IntensityCursor cursor, double xPosition, double yPosition, Action action) 
            : base(action)
		{
            // The cursor must not be null; positions are passed through unchecked, including NaN
            // or infinity.
            if (null == cursor)
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("cursor");

            m_Cursor = cursor;
            m_XPosition = xPosition;
			m_YPosition = yPosition;
		}

        /// <summary>
		/// Gets the string representation of this instance.
		/// </summary>
		/// <returns>The string representation of the current event properties.</returns>
		public override string ToString()
		{
			// Gives only the type name, while the debugger display shows positions and action.
			return String.Format(CultureInfo.CurrentCulture, "{0}", this.GetType().Name);
		}

		/// <summary>
        /// Gets the cursor that moved.
		/// </summary>
		/// <value>An instance of the <see cref="IntensityCursor"/> class.</value>
        public IntensityCursor Cursor
		{
			get
			{
                return m_Cursor;
			}
		}

		/// <summary>
        /// Gets the x-position of the cursor.
		/// </summary>
		/// <value>A value that specifies the x-position of the cursor.</value>
		public double XPosition
		{
			get 
			{
				return m_XPosition;
			}
		}
		
		/// <summary>
        /// Gets the y-position of the cursor.
		/// </summary>
		/// <value>A value that specifies the y-position of the cursor.</value>
		public double YPosition
		{
			get 
			{
				return m_YPosition;
			}
		}
	}
}
