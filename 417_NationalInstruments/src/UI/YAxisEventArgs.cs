using System;
using System.Diagnostics;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Represents the event data for the events that occur when a <see cref="YAxis"/> is changed.
	/// </summary>
	[DebuggerDisplay(@"\{YAxis={YAxis}}")]
	public class YAxisEventArgs : EventArgs
	{
		private GraphAction action;
		private YAxis yAxis;

		/// <summary>
		/// Initializes a new instance of the <see cref="YAxisEventArgs"/> class.
		/// </summary>
		/// <param name="yAxis">The <see cref="YAxis"/> object.</param>
		public YAxisEventArgs(YAxis yAxis)
		{
			// Both constructors reject null because ToString and callers read YAxis without
			// checking.
			if (yAxis == null)
				throw ExceptionBuilderBase.ArgumentNull("yAxis");

			// The one-argument form always reports a programmatic change.
			this.action = GraphAction.Programmatic;
			this.yAxis = yAxis;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="YAxisEventArgs"/> class.
		/// </summary>
		/// <param name="yAxis">The <see cref="YAxis"/> object.</param>
		/// <param name="action">A <see cref="GraphAction"/> that indicates whether the action
		/// was user-initiated or occurred programmatically.</param>
		public YAxisEventArgs(YAxis yAxis , GraphAction action)
		{
			if(yAxis == null)
				throw ExceptionBuilderBase.ArgumentNull("yAxis");

			this.yAxis = yAxis;
			this.action = action;
		}

		/// <summary>
		/// Gets the modified y-axis.
		/// </summary>
		/// <value>The modified <see cref="YAxis"/>.</value>
		public YAxis YAxis
		{
			get {return this.yAxis;}
		}

		/// <summary>
		/// Gets whether the action was user-initiated or occurred programmatically.
		/// </summary>
		/// <value>A <see cref="GraphAction"/> that indicates whether the change was 
		/// user-initiated or occurred programmatically.</value>
		public GraphAction Action
		{
			get {return this.action;}
		}

		/// <summary>
		/// Creates a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
            // Range.Minimum and Maximum are joined by the current culture's list separator, so
            // with a comma separator and range 0 to 10 this gives "YAxisEventArgs:
            // YAxis={Minimum=0,Maximum=10}".
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: YAxis={{Minimum={1}{2}Maximum={3}}}", this.GetType().Name, this.YAxis.Range.Minimum, System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator, this.YAxis.Range.Maximum);                
		}
	}
}
