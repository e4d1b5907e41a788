using System;
using System.Globalization;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Supplies information for the event raised after a complex cursor moves.
	/// </summary>
    public class AfterMoveComplexCursorEventArgs : ActionEventArgs
	{
        /// <summary>
        /// Both fields are set only in the constructor, so the args stay fixed for every handler.
        /// </summary>
        private ComplexCursor m_Cursor;
        private ComplexDouble m_Position;

		/// <summary>
        /// Initializes a new instance of the <see cref="AfterMoveComplexCursorEventArgs"/> class with the 
        /// specified cursor, position, and action.
		/// </summary>
        /// <param name="cursor">The cursor that moved.</param>
        /// <param name="position">The new position of the cursor.</param>
		/// <param name="action"><see cref="NationalInstruments.UI.Action"/>that defines
        /// the event.</param>
        public AfterMoveComplexCursorEventArgs(ComplexCursor cursor, ComplexDouble position, Action action) 
            : base(action)
		{
            // The cursor must not be null; the position is a value and needs no check.
            if (null == cursor)
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("cursor");

            m_Cursor = cursor;
            m_Position = position;
		}

        /// <summary>
		/// Gets the string representation of this instance.
		/// </summary>
		/// <returns>The string representation of the current event properties.</returns>
		public override string ToString()
		{
			// Gives only the type name; cursor, position and action are not included in the text.
			return String.Format(CultureInfo.CurrentCulture, "{0}", this.GetType().Name);
		}

		/// <summary>
        /// Gets the cursor that moved.
		/// </summary>
		/// <value>An instance of the <see cref="ComplexCursor"/> class.</value>
        public ComplexCursor Cursor
		{
			get
			{
                return m_Cursor;
			}
		}

		/// <summary>
        /// Gets the position of the cursor.
		/// </summary>
        /// <value>An instance of the <see cref="ComplexDouble"/> class,
		/// which specifies the position of the cursor.</value>
        public ComplexDouble Position
		{
			get 
			{
                return m_Position;
			}
		}
	}
}
