using System;
using System.Diagnostics;
using System.Globalization;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <include file='XYPlotDataChangedEventArgs.xml' path='docs/ToolboxType/*'/>
    [DebuggerDisplay("\\{Plot={Plot}}")]
    public class XYPlotDataChangedEventArgs : EventArgs
    {
        private XYPlot plot;

        #region Constructor
        /// <include file='XYPlotDataChangedEventArgs.xml' path='docs/Constructor/constructor1/*'>
        /// <param name="plot">plot</param>
        /// </include>
        public XYPlotDataChangedEventArgs(XYPlot plot)
        {
            // A null plot is rejected, so Plot never returns null.
            if (plot == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("plot");
            }
            this.plot = plot;
        }
        #endregion Constructor

        /// <include file='XYPlotDataChangedEventArgs.xml' path='docs/Public/Plot/*'>
        /// <value>The plot to which the event listener was attached.</value>
        /// </include>
        public XYPlot Plot
        {
            get
            {
                return plot;
            }
        }

        #region object overrides
        // equals is not overridden because default comparison does the job

        /// <include file='XYPlotDataChangedEventArgs.xml' path='docs/Public/ToString/*'/>
        public override string ToString()
        {
            return String.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
        }
        #endregion object overrides
    }
}
