#region Using directives

using System;
using NationalInstruments.Restricted;
using System.Diagnostics;
using System.Globalization;

#endregion

namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides data for the <see cref="IntensityPlot.XAxisRangeChanged"/> event.
    /// </summary>
    [DebuggerDisplay(@"\{XAxis={XAxis}}")]
    public class IntensityXAxisEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// Both fields are set only in the constructor, so the arguments cannot change while
        /// handlers run.
        /// </summary>
        private GraphAction _action;
        private IntensityXAxis _intensityXAxis;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the IntensityXAxisEventArgs class.
        /// </summary>
        /// <param name="intensityXAxis">The <see cref="IntensityXAxis"/> of the IntensityPlot that has changed.</param>
        /// <exception cref="ArgumentNullException"><paramref name="intensityXAxis"/><b> is </b><see langword="null"/></exception>
        public IntensityXAxisEventArgs(IntensityXAxis intensityXAxis) : this(intensityXAxis, GraphAction.Programmatic)
        {
        }
        /// <summary>
        /// Initializes a new instance of the IntensityXAxisEventArgs class.
        /// </summary>
        /// <param name="intensityXAxis">The <see cref="IntensityXAxis"/> of the graph that has changed.</param>
        /// <param name="action">Specifies the reason for the change in the <see cref="IntensityXAxis"/>.</param>
        /// <exception cref="ArgumentNullException"><paramref name="intensityXAxis"/><b> is </b><see langword="null"/></exception>
        /// <exception cref="System.ComponentModel.InvalidEnumArgumentException"><paramref name="action"/><b> is an invalid value </b></exception>
        public IntensityXAxisEventArgs(IntensityXAxis intensityXAxis, GraphAction action)
        {
            // The axis is checked before the action, so a call with both a null axis and an
            // undefined action reports the null axis.
            if (intensityXAxis == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("intensityXAxis");
            }
            // Enum.IsDefined rejects any integer cast to GraphAction that matches no named member,
            // for example (GraphAction)99. Values combined as flags that match no single member
            // are rejected too.
            if (!Enum.IsDefined(typeof(GraphAction), action))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("action", (int)action, typeof(GraphAction));
            }
            // Fields are assigned only after both checks pass, so no instance exists with a null
            // axis or undefined action.
            _intensityXAxis = intensityXAxis;
            _action = action;
        }
        #endregion

        #region Public Properties

        #region IntensityXAxis

        /// <summary>
        /// Gets the axis whose range has changed.
        /// </summary>
        public IntensityXAxis IntensityXAxis
        {
            get
            {
                return _intensityXAxis;
            }
        }
        #endregion

        #region Action
        /// <summary>
        /// Gets the reason for the change in the axis' range.
        /// </summary>
        public GraphAction Action
        {
            get
            {
                return _action;
            }
        }
        #endregion

        #endregion

        #region Public Methods

        #region public override string ToString()

        /// <summary>
        /// Returns a string containing the settings of these arguments for debugging purposes.
	    /// </summary>
        /// <returns>A string containing the settings of these arguments for debugging purposes.</returns>
        public override string ToString()
        {
            // The culture's list separator joins the two bounds, and they are formatted with the
            // current culture. With a comma separator and a range of 0 to 10 this gives
            // "IntensityXAxisEventArgs: IntensityXAxis={Minimum=0,Maximum=10}". The doubled braces
            // print as literal braces.
            return string.Format(CultureInfo.CurrentCulture, "{0}: IntensityXAxis={{Minimum={1}{2}Maximum={3}}}", GetType().Name, IntensityXAxis.Range.Minimum, CultureInfo.CurrentCulture.TextInfo.ListSeparator, IntensityXAxis.Range.Maximum);
        }

        #endregion
        #endregion
    }
}
