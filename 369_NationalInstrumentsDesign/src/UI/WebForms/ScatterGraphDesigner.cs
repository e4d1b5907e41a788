using System;
using System.ComponentModel.Design;

using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
    ///<summary>
    /// A designer for ScatterGraph
    ///</summary>
    internal class ScatterGraphDesigner : XYGraphDesigner
    {
        ///<summary>OnEditPlotsClicked</summary>
        private void OnEditPlotsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(ScatterGraphDesigner.PropertyNamePlots);
        }


        private const string PropertyNamePlots = "Plots";

        /// <summary>
        ///Constructor
        /// </summary>
        public ScatterGraphDesigner()
            : base()
        {
            // Inserted at index 0 after the base constructor has run, so Edit Plots comes before
            // the XY graph verbs.
            Verbs.Insert(0, new DesignerVerb("Edit Plots ...", new EventHandler(OnEditPlotsClicked)));
        }

        /// <summary>
        /// Creates the default plot for this designer.
        /// </summary>
        protected override XYPlot CreateDefaultPlot()
        {
            // Lets the base designer fill an empty graph with a scatter plot, which then gets
            // bound to the first axes.
            return new ScatterPlot();
        }

        /// <summary>
        /// Indicates whether the control designer supports Auto Format.
        /// </summary>
        public override bool SupportsAutoFormat
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// Creates autoformat editor
        /// </summary>
        /// <returns></returns>
        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            // The editor is passed the ScatterGraphAutoFormat type and the designer's site.
            return new ScatterGraphAutoFormatEditor(typeof(ScatterGraphAutoFormat), Site);
        }



        /// <summary>
        /// Returns the list of designer actions.
        /// </summary>
        protected override DesignerActionList[] GetDesignerActionList()
        {
            NationalInstruments.UI.WebForms.ScatterGraph c = Control as NationalInstruments.UI.WebForms.ScatterGraph;
            ScatterGraphDesignerActionList<NationalInstruments.UI.WebForms.ScatterGraph, ScatterGraphDesigner> list =
                new ScatterGraphDesignerActionList<NationalInstruments.UI.WebForms.ScatterGraph, ScatterGraphDesigner>(c, this);
            return new DesignerActionList[] { list };
        }
    }
}
