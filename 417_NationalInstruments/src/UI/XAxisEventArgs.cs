using System;
using System.Diagnostics;
using NationalInstruments.Restricted;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Provides data for events occuring on an <see cref="XAxis"/>.
	/// </summary>
    [DebuggerDisplay(@"\{XAxis={XAxis}}")]
    public class XAxisEventArgs : EventArgs
    {
		#region Private instance variables
        private GraphAction action;
        private XAxis xAxis;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="XAxisEventArgs"/> class.
		/// </summary>
		/// <param name="xAxis"> The X axis.</param>
		public XAxisEventArgs(XAxis xAxis)
		{
            // Both constructors reject null, so ToString can read XAxis.Range without a null
            // check.
            if(xAxis == null) { throw ExceptionBuilderBase.ArgumentNull("xAxis"); }
			// This constructor always records the action as Programmatic; the two-argument
			// overload takes the action from the caller.
			action = GraphAction.Programmatic;
			this.xAxis = xAxis;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XAxisEventArgs"/> class.
		/// </summary>
		/// <param name="xAxis">The X axis.</param>
		/// <param name="action">The graph action.</param>
		public XAxisEventArgs(XAxis xAxis, GraphAction action)
		{
            if(xAxis == null) { throw ExceptionBuilderBase.ArgumentNull("xAxis"); }            
			this.xAxis = xAxis;
			// The action is stored without an Enum.IsDefined check.
			this.action = action;
		}
		#endregion

		#region Properties
        /// <summary>
        /// The <see cref="XAxis"/> the event happened for.
        /// </summary>
		public XAxis XAxis
        {
			get
            {
                return xAxis;
            }
        }
        /// <summary>
        /// Indicates how the user interacted with the graph.
        /// </summary>
        public GraphAction Action
        {
            get
            {
                return action;
            }
        }
		#endregion

        /// <summary>
        /// Provides a string of the <see cref="XAxisEventArgs"/> arguments.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object,System.Object)", Justification = "The ToString is usually to just aid in debugging and invalid arguments have been handled.")]	
        public override string ToString()
        {
            // The current culture's list separator goes between the minimum and maximum. With ","
            // as the separator this gives "XAxisEventArgs:  XAxis={Minimum=0,Maximum=10}". The
            // doubled braces print literal braces.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"{0}:  XAxis={{Minimum={1}{2}Maximum={3}}}", this.GetType().Name, this.XAxis.Range.Minimum, System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator, this.XAxis.Range.Maximum);
        }
    }
}
