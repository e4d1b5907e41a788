/*
 * Axis ribbon group that passes its graph model to GraphAxesRibbonGroup and exposes an (object,
 * EventArgs) handler that forwards the sender to the base method, which begins a transaction and
 * opens the axis dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    public partial class GraphAxesStyleRibbonGroup : GraphAxesRibbonGroup
    {
        public GraphAxesStyleRibbonGroup(GraphModelElement graphModel)
            : base(graphModel)
        {
            InitializeComponent();
        }

        protected void RibbonGroupLaunchDialog(object sender, EventArgs e)
        {
            RibbonGroupLaunchDialog(sender);
        }
    }   
}
