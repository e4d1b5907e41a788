/*
 * Web Forms designer for a digital waveform graph that adds three verbs, each opening the modal
 * editor for one property of the graph, and supplies a smart-tag action list.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace NationalInstruments.Design.UI.WebForms
{
    internal class DigitalWaveformGraphDesigner : GraphDesigner
    {
        private const string PropertyNamePlots = "Plots";
        private const string PropertyNameSignalPlotTemplate = "SignalPlotTemplate";
        private const string PropertyNameWaveformPlotTemplate = "WaveformPlotTemplate";

        public DigitalWaveformGraphDesigner()
        {
            // Each verb is inserted at index 0, so the menu reads Edit Signal Plot Template, Edit
            // Waveform Plot Template, Edit Plots, then any verbs the base class already added.
            Verbs.Insert(0, new DesignerVerb("Edit Plots ...", new EventHandler(OnEditPlotsClicked)));
            Verbs.Insert(0, new DesignerVerb("Edit Waveform Plot Template...", new EventHandler(OnEditWaveformPlotTemplateClicked)));
            Verbs.Insert(0, new DesignerVerb("Edit Signal Plot Template...", new EventHandler(OnEditSignalPlotTemplateClicked)));
        }

        private void OnEditPlotsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNamePlots);
        }

        private void OnEditSignalPlotTemplateClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameSignalPlotTemplate);
        }

        private void OnEditWaveformPlotTemplateClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameWaveformPlotTemplate);
        }


        /// <summary>
        /// Builds a new action list on every call. The graph is null when Control is not a Web
        /// Forms DigitalWaveformGraph, and it is passed on as is.
        /// </summary>
        protected override System.ComponentModel.Design.DesignerActionList[] GetDesignerActionList()
        {
            NationalInstruments.UI.WebForms.DigitalWaveformGraph graph = Control as NationalInstruments.UI.WebForms.DigitalWaveformGraph;
            DigitalWaveformGraphDesignerActionList<NationalInstruments.UI.WebForms.DigitalWaveformGraph, DigitalWaveformGraphDesigner> actionList = new DigitalWaveformGraphDesignerActionList<NationalInstruments.UI.WebForms.DigitalWaveformGraph, DigitalWaveformGraphDesigner>(graph, this);
            DesignerActionList[] actionLists = { actionList };
            return actionLists;
        }
    }
}
