using System;
using System.Diagnostics;
using System.Drawing.Design;
using System.Globalization;
using NationalInstruments.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Provides data for events that are related to complex X Axis.
	/// </summary>
	[DebuggerDisplay("\\{XAxis={XAxis}}")]
	public class ComplexXAxisEventArgs : EventArgs
	{
		private ComplexXAxis m_ComplexXAxis;
		private GraphAction m_Action;

		/// <summary>
		/// Constructor of the class.
		/// </summary>
		/// <param name="complexXAxis">ComplexXAxis</param>
		public ComplexXAxisEventArgs(ComplexXAxis complexXAxis)
		{
			// A null axis is rejected here, so XAxis and ToString can rely on a non-null axis.
			if (complexXAxis == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("complexXAxis");
			}

			// Without an explicit action the change is treated as programmatic, not
			// user-initiated.
			m_Action = GraphAction.Programmatic;
			m_ComplexXAxis = complexXAxis;
		}

		/// <summary>
		/// Constructor of the class.
		/// </summary>
		/// <param name="complexXAxis">ComplexXAxis</param>
		/// <param name="action">GraphAction</param>
		public ComplexXAxisEventArgs(ComplexXAxis complexXAxis, GraphAction action)
		{
			if (complexXAxis == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("complexXAxis");
			}

			m_Action = action;
			m_ComplexXAxis = complexXAxis;
		}

		/// <summary>
		/// Gets the ComplexXAxis so that it can be modified in an event handler.
		/// </summary>
		public ComplexXAxis XAxis
		{
			get
			{
				// Returns the same axis instance the event was raised with, so handler changes
				// apply to the graph's axis.
				return m_ComplexXAxis;
			}
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object</returns>
		public override string ToString()
		{
			// Uses the current culture's list separator between Minimum and Maximum, so the text
			// differs by locale (for example "," in en-US, ";" in many European cultures). Reads
			// the live axis range, so the result reflects any changes handlers made.
			return String.Format(CultureInfo.CurrentCulture, "{0}:  ComplexXAxis={{Minimum={1}{2}Maximum={3}}}",
				GetType().Name,
				XAxis.Range.Minimum,
				CultureInfo.CurrentCulture.TextInfo.ListSeparator,
				XAxis.Range.Maximum);
		}

		/// <summary>
		/// Gets the action that triggered the event.
		/// </summary>
		public GraphAction Action
		{
			get
			{
				return m_Action;
			}
		}
	}
}
