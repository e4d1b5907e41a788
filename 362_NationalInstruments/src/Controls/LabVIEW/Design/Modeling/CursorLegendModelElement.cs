/*
 * Models the cursor legend as a fixed front-panel element: it cannot be reparented or deleted. As
 * an IPathHelper it always reports itself as a candidate path and asks for no label.
 */
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [ExportXamlElement("NationalInstruments.Controls.CursorLegend")]
    public class CursorLegendModelElement : FrontPanelModelElement, IPathHelper
    {
        public Boolean IsCandidatePath
        {
            get { return true; }
        }
        public Boolean ShowLabel
        {
            get { return false; }
        }
        public override Boolean Reparentable
        {
            get { return false; }
        }
        public override Boolean CanDelete
        {
            get { return false; }
        }
    }
}
