/*
 * Code-behind for the hyperlink ribbon group: the constructor only calls InitializeComponent,
 * which builds the group's declared controls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Divelements.SandRibbon;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Provides a GUI for the HyperlinkControl properties.
    /// </summary>
    public partial class HyperlinkRibbonGroup : NationalInstruments.ShellControls.Ribbon.RibbonGroup
    {        
        public HyperlinkRibbonGroup()
        {
            this.InitializeComponent();
        }        
    }
}
