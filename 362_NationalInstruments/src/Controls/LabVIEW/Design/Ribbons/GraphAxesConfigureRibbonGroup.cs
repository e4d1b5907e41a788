/*
 * Axis ribbon group that hands its graph model to GraphAxesRibbonGroup and then loads its markup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    public partial class GraphAxesConfigureRibbonGroup : GraphAxesRibbonGroup
    {
        #region Constructors
        public GraphAxesConfigureRibbonGroup(GraphModelElement graphModel)
            : base(graphModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Matches an (object, EventArgs) handler signature and passes sender unchanged to the base
        /// overload.
        /// </summary>
        protected void RibbonGroupLaunchDialog(object sender, EventArgs e)
        {
            RibbonGroupLaunchDialog(sender);
        }
        #endregion
    }
}
