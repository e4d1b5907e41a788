using System;
using System.Diagnostics;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Contains related information when handling <see cref="ComplexGraph.YAxisRangeChanged"/> event of the <see cref="ComplexGraph"/>.
    /// </summary>
    [DebuggerDisplay(@"\{YAxis={YAxis}}")]
    public class ComplexYAxisEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are readonly and set once in a constructor, so the event data cannot change
        /// while handlers run.
        /// </summary>
        private readonly GraphAction _action;
        private readonly ComplexYAxis _yAxis;

        /// <overloads>
        /// Initializes a new instance of the <see cref="ComplexYAxisEventArgs"/> class.
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexYAxisEventArgs"/> class for the specified
        /// <paramref name="yAxis"/>.
        /// </summary>
        /// <param name="yAxis">The <see cref="ComplexYAxis"/> for which this <see cref="ComplexYAxisEventArgs"/>
        /// instance contains event data.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="yAxis"/> is
        /// <see langword="null"/>.</exception>
        public ComplexYAxisEventArgs(ComplexYAxis yAxis)
        {
            // The null check comes before any assignment, so an instance never holds a null axis
            // and YAxis never returns null.
            if (yAxis == null)
                throw ExceptionBuilderBase.ArgumentNull("yAxis");
            // Callers that give no action get Programmatic, marking the range change as made from
            // code rather than by user interaction.
            _action = GraphAction.Programmatic;
            _yAxis = yAxis;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexYAxisEventArgs"/> class for the specified <paramref name="yAxis"/>
        /// and <paramref name="action"/>.
        /// </summary>
        /// <param name="yAxis">The <see cref="ComplexYAxis"/> for which this <see cref="ComplexYAxisEventArgs"/>
        /// instance contains event data.</param>
        /// <param name="action">The <see cref="GraphAction"/> which is associated with this event.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="yAxis"/> is
        /// <see langword="null"/>.</exception>
        public ComplexYAxisEventArgs(ComplexYAxis yAxis, GraphAction action)
        {
            if (yAxis == null)
                throw ExceptionBuilderBase.ArgumentNull("yAxis");
            // Any action value is stored as given; only the axis is checked.
            _action = action;
            _yAxis = yAxis;
        }

        /// <summary>
        /// Gets the <see cref="YAxis"/> which is associated with this event.
        /// </summary>
        /// <value>The <see cref="YAxis"/> which is associated with this event.</value>
        public ComplexYAxis YAxis => _yAxis;

        /// <summary>
        /// Gets the <see cref="GraphAction"/> which is associated with this event.
        /// </summary>
        /// <value>The <see cref="GraphAction"/> which is associated with this event.</value>
        public GraphAction Action => _action;

        /// <summary>
        /// Converts the value of this instance to a <see cref="String"/>.
        /// </summary>
        /// <returns>A <see cref="String"/> containing a fully qualified type name and the
        /// <see cref="YAxis"/> object.</returns>
        public override string ToString()
        {
            // The separator between Minimum and Maximum is the current culture's list separator,
            // so the text differs by locale; for example "ComplexYAxisEventArgs:
            // ComplexYAxis={Minimum=0,Maximum=10}" under a culture whose separator is a comma. The
            // doubled braces print literal braces.
            return string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                "{0}: ComplexYAxis={{Minimum={1}{2}Maximum={3}}}",
                GetType().Name,
                YAxis.Range.Minimum,
                System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator,
                YAxis.Range.Maximum);
        }
    }
}
