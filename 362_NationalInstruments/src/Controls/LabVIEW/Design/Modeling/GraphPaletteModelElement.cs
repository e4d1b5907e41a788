/*
 * Models the graph interaction palette as a front-panel element with fixed editor behaviour. It
 * always counts as a candidate path, hides its label, and can neither be reparented nor deleted.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.SourceModel.Modeling.Proxy;
namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [ExportXamlElement("NationalInstruments.Controls.GraphInteractionPalette")]
    public class GraphPaletteModelElement : NationalInstruments.LabVIEW.VI.SourceModel.FrontPanelModelElement, NationalInstruments.LabVIEW.Editor.Interfaces.IPathHelper
    {
        public bool IsCandidatePath
        {
            get
            {
                return true;
            }
        }
        public bool ShowLabel
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Each of these overrides returns a constant, so every palette instance answers the same
        /// way regardless of its state.
        /// </summary>
        public override bool Reparentable
        {
            get
            {
                return false;
            }
        }
        public override bool CanDelete
        {
            get
            {
                return false;
            }
        }
    }
}
