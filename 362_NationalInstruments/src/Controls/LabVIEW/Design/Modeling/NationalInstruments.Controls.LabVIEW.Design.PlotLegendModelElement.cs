namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.LabVIEW.VI.SourceModel;
    using NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders;
    using NationalInstruments.LabVIEW.Editor.Interfaces;

    /// <summary>
    /// Use a path editor for plot legends
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.Legend")]
    public class PlotLegendModelElement : FrontPanelModelElement, IPathHelper
    {
        /// <summary>
        /// Gets whether this element is a candidate path for the editor
        /// </summary>
        public bool IsCandidatePath
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets whether this element has a label
        /// </summary>
        public bool ShowLabel
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this control can be reparented by the designer.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if reparenting is supported; otherwise, <c>false</c>.
        /// </value>
        public override bool Reparentable
        {
            // Reparenting is refused, so the legend cannot be moved into another container.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this control can be deleted by the designer.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if deleting is supported; otherwise, <c>false</c>.
        /// </value>
        public override bool CanDelete
        {
            // Deleting is refused, so the designer can never remove the legend on its own.
            get
            {
                return false;
            }
        }
    }
}
