/*
 * Designer for the web WaveformGraph, built on the XY graph designer. It puts an "Edit Plots ..."
 * verb first in the verb list, which opens the modal property editor for the Plots property. It
 * also supplies a WaveformPlot as the default plot, turns on auto format with a
 * WaveformGraphAutoFormat editor bound to Site, and returns a single designer action list.
 */
using System;
using System.ComponentModel.Design;
using NationalInstruments.Design.UI;
using NationalInstruments.UI.WebForms;
using NationalInstruments.UI;

#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace NationalInstruments.Design.UI.WebForms
{
    internal class WaveformGraphDesigner : XYGraphDesigner
    {
        private const string PropertyNamePlots = "Plots";
        public WaveformGraphDesigner()
        {
            this.Verbs.Insert(0, new DesignerVerb("Edit Plots ...", new EventHandler(OnEditPlotsClicked)));
        }

        protected override XYPlot CreateDefaultPlot()
        {
            return new WaveformPlot();
        }

        public override bool SupportsAutoFormat
        {
            get
            {
                return true;
            }
        }

        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            return new WaveformGraphAutoFormatEditor(typeof(WaveformGraphAutoFormat), Site);
        }

        private void OnEditPlotsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNamePlots);
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            // The as cast gives null when Control is not a WaveformGraph, and that null is passed
            // on to the action list unchanged.
            WaveformGraph waveformGraph = Control as WaveformGraph;
            WaveformGraphDesignerActionList<WaveformGraph, WaveformGraphDesigner> actionList = new WaveformGraphDesignerActionList<WaveformGraph, WaveformGraphDesigner>(waveformGraph, this);
            DesignerActionList[] actionlistes = new DesignerActionList[1];
            actionlistes[0] = actionList;
            return actionlistes;
        }
    }
}
#pragma warning restore 1591
