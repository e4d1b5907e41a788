using System;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI.Converters
{
    /// <summary>
    /// Converts XYPlot objects to and from strings.
    /// </summary>
    internal class XYPlotConverter : CartesianPlotConverter
    {
        #region Public Constructors

        /// <summary>
        /// Creates a new XYPlotConverter instance.
        /// </summary>
        public XYPlotConverter()
            : base(ComponentType)
        {
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets the XYPlot type.
        /// </summary>
        protected override Type Type
        {
            get
            {
                return ComponentType;
            }
        }

        #endregion

        #region Private Class Members

        /// <summary>
        /// Kept in a static field because the base constructor needs the type before any instance
        /// member exists.
        /// </summary>
        private static readonly Type ComponentType = typeof(XYPlot);
        
        #endregion
    }
}
