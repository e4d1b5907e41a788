using System;
using System.Diagnostics;
using System.Globalization;
using NationalInstruments.Restricted;

// Written new, from XYPlotDataChangedEventArgs: declared nowhere in the tree; the complex graph (Web Forms) raises it.
namespace NationalInstruments.UI
{
    /// <include file='ComplexPlotDataChangedEventArgs.xml' path='docs/ToolboxType/*'/>
    [DebuggerDisplay("\\{Plot={Plot}}")]
    public class ComplexPlotDataChangedEventArgs : EventArgs
    {
        private ComplexPlot plot;

        #region Constructor
        /// <include file='ComplexPlotDataChangedEventArgs.xml' path='docs/Constructor/constructor1/*'>
        /// <param name="plot">plot</param>
        /// </include>
        public ComplexPlotDataChangedEventArgs(ComplexPlot plot)
        {
            // A null plot is rejected, so Plot never returns null.
            if (plot == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("plot");
            }
            this.plot = plot;
        }
        #endregion Constructor

        /// <include file='ComplexPlotDataChangedEventArgs.xml' path='docs/Public/Plot/*'>
        /// <value>The plot to which the event listener was attached.</value>
        /// </include>
        public ComplexPlot Plot
        {
            get
            {
                return plot;
            }
        }

        #region object overrides
        // equals is not overridden because default comparison does the job

        /// <include file='ComplexPlotDataChangedEventArgs.xml' path='docs/Public/ToString/*'/>
        public override string ToString()
        {
            return String.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
        }
        #endregion object overrides
    }

    /// <summary>Occurs when the data of a complex plot changes.</summary>
    public delegate void ComplexPlotDataChangedEventHandler(object sender, ComplexPlotDataChangedEventArgs e);
}
