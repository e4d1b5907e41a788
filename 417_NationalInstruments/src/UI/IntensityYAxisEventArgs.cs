using System;
using System.Diagnostics;
using System.Globalization;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Holds an intensityYAxis and a graphAction.
    /// </summary>
    [DebuggerDisplay(@"\{YAxis={YAxis}}")]
    public class IntensityYAxisEventArgs : EventArgs
    {
        /// <summary>
        /// The kind of graph action - pan, zoom, scroll, etc.
        /// </summary>
        private GraphAction graphActionValue;
        
        /// <summary>
        /// The intensityYAxis that was changed by the GraphAction
        /// </summary>
        private IntensityYAxis intensityYAxis;

        /// <summary>                
        /// Initializes a new instance of the IntensityYAxisEventArgs class
        /// </summary>
        /// <param name="intensityYAxis">
        /// The new intensityYAxis
        /// </param>
        public IntensityYAxisEventArgs(IntensityYAxis intensityYAxis)
            : this(intensityYAxis, GraphAction.Programmatic)
        {
        }

        /// <summary>                
        /// Initializes a new instance of the IntensityYAxisEventArgs class
        /// </summary>
        /// <param name="intensityYAxis">
        /// The new intensityYAxis
        /// </param>
        /// <param name="action">
        /// Whether the scale was changed by panning, zooming, or resizing, etc.
        /// </param>
        public IntensityYAxisEventArgs(IntensityYAxis intensityYAxis, GraphAction action)
        {
            // The axis must be present because ToString reads its range, so every instance always
            // holds a non-null axis.
            if (intensityYAxis == null)
                throw ExceptionBuilderBase.ArgumentNull("yAxis");

            // Rejects any integer cast to GraphAction that is not a named member, so Action always
            // reports a defined value.
            if (!Enum.IsDefined(typeof(GraphAction), action))
                throw ExceptionBuilderBase.InvalidEnumArgument("action", (int)action, typeof(GraphAction));

            // The fields are set only here, so both values stay fixed for the life of the event
            // data.
            this.intensityYAxis = intensityYAxis;
            this.graphActionValue = action;
        }

        /// <summary>                
        /// Gets the new axis
        /// </summary>
        public IntensityYAxis IntensityYAxis
        { 
            get 
            {
                return intensityYAxis;
            }
        }        
        
        /// <summary>                
        /// Gets the graph action that caused the scale to change.
        /// </summary>
        public GraphAction Action
        { 
            get 
            {
                return graphActionValue;
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>        
        public override string ToString()
        {
            // Doubled braces produce literal braces. The separator follows the current culture, so
            // with a comma separator and a range of 0 to 10 this gives "IntensityYAxisEventArgs:
            // IntensityYAxis={Minimum=0,Maximum=10}". GetType reports a derived class's own name.
            return String.Format(CultureInfo.CurrentCulture, "{0}: IntensityYAxis={{Minimum={1}{2}Maximum={3}}}",
                this.GetType().Name, IntensityYAxis.Range.Minimum, CultureInfo.CurrentCulture.TextInfo.ListSeparator, IntensityYAxis.Range.Maximum);
        }
    }
}
