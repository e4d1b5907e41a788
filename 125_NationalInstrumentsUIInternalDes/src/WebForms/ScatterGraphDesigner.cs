/*
 * Designs the web scatter graph by extending the XY graph designer with a plot editor verb, a
 * scatter plot as the default plot, and auto-format support. The constructor puts "Edit Plots ..."
 * at the front of the verb list, and its handler opens the modal editor for the Plots property.
 * Auto-format uses ScatterGraphAutoFormatEditor and adds the Plots property after the properties
 * the base designer collects.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design.Behavior;
using NationalInstruments;
using NationalInstruments.Internal;
using NationalInstruments.Internal.Design;
using XYGraphWeb=NationalInstruments.UI.WebForms.XYGraph;
using ScatterGraphWeb=NationalInstruments.UI.WebForms.ScatterGraph;

namespace NationalInstruments.UI.Internal.Design.WebForms
{
    internal class ScatterGraphDesigner : XYGraphDesigner
    {
        private const string PropertyNamePlots = "Plots";

        #region Constructor
        public ScatterGraphDesigner()
        {
            // The base constructor runs first and inserts its verbs at index 0, so inserting here
            // at 0 makes the order Edit Plots, Edit XAxes, Edit YAxes, Edit Cursors, Edit
            // Annotations.
            this.Verbs.Insert(0, new DesignerVerb("Edit Plots ...", new EventHandler(OnEditPlotsClicked)));
        }
        #endregion

        #region Overriden Methods
        protected override XYPlot CreateDefaultPlot()
        {
            // The XY designer calls this while initializing a graph with no plots; the new scatter
            // plot is then wired to the graph's first X and Y axes.
            return new ScatterPlot();
        }

        public override bool SupportsAutoFormat
        {
            get { return true; }
        }

        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            return new ScatterGraphAutoFormatEditor(typeof(ScatterGraphAutoFormat), Site);
        }
        #endregion

        #region Event Handler
        private void OnEditPlotsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNamePlots);
        }
        #endregion

        #region Protected Override Methods
        protected override DesignerActionList[] GetDesignerActionList()
        {
            // The as-cast yields null when the control is not a web ScatterGraph, and that null is
            // passed to the action list.
            ScatterGraphWeb scatterGraph = Control as ScatterGraphWeb;
            ScatterGraphDesignerActionList<ScatterGraphWeb, ScatterGraphDesigner> actionList = new ScatterGraphDesignerActionList<ScatterGraphWeb, ScatterGraphDesigner>(scatterGraph, this);
            return new DesignerActionList[] { actionList };
        }

        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();

            GenerateAutoFormatAppearanceProperties(typeof(ScatterGraphWeb));

            // Custom controller outside the scope of appearance property
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(Control);
            // GetPropertyDescriptor returns null if the control has no property named Plots.
            AddPropertyDescriptor(GetPropertyDescriptor(properties, PropertyNamePlots), Control);
        }
        #endregion
    }
}
