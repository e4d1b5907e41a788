/*
 * A ribbon group with no state or logic of its own; all its content and behaviour come from the
 * markup loaded by InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    public partial class GraphAxesDeleteRibbonGroup : RibbonGroup
    {
        #region Constructors
        public GraphAxesDeleteRibbonGroup()
        {
            InitializeComponent();
        }
        #endregion
    }
}
