using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace NationalInstruments.UI.Internal.Design.WebForms
{
    /// <summary>
    /// ComplexGraph specific implementation of the AutoFormatEditor class.
    /// </summary>
    internal class ComplexGraphAutoFormatEditor : AutoFormatEditor
    {
        #region Constructors

        /// <summary>
        /// Constructs an AutoFormatEditor.
        /// </summary>
        /// <param name="formatType">The type of the AutoFormat subclass.</param>
        /// <param name="site">The site, usually from IDesignerHost.</param>
        public ComplexGraphAutoFormatEditor(
            Type formatType,
            ISite site) 
            : base(formatType, site, ComplexGraphAutoFormat.Default)
        {
        }

        #endregion

        #region Preview-related Methods

        /// <summary>
        /// Returns a new ComplexGraph with an x axis, a y axis and a plot to be used in AutoFormat previews.
        /// </summary>
        protected override IControlBase CreateFormatPreviewControl()
        {
            // The preview graph is built without a site. The plot is tied to the same axes that
            // are added to the graph, so it renders against them.
            NationalInstruments.UI.WebForms.ComplexGraph graph = new NationalInstruments.UI.WebForms.ComplexGraph();
            ComplexXAxis xAxis = new ComplexXAxis();
            ComplexYAxis yAxis = new ComplexYAxis();
            ComplexPlot plot = new ComplexPlot(xAxis, yAxis);

            graph.XAxes.Add(xAxis);
            graph.YAxes.Add(yAxis);
            graph.Plots.Add(plot);

            return graph;
        }

        #endregion Preview-related Methods
    }
}
