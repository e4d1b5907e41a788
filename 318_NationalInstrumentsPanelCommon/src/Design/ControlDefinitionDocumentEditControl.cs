using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Written new (PanelCommon.Design's is in no part; 309 holds a later part's): the edit control of a control
    /// definition document, a visual definition edit control whose designer shows the definition's panel in its margin
    /// grid (the designer's panel), in a scroll viewer.
    /// </summary>
    public class ControlDefinitionDocumentEditControl : VisualDefinitionDocumentEditControl
    {
        private readonly DesignerEditControl _designer;
        private readonly PanelMarginGrid _editPanelGrid;

        /// <summary>Initializes a new edit control: its designer, scroll viewer and margin grid.</summary>
        public ControlDefinitionDocumentEditControl()
        {
            _editPanelGrid = new PanelMarginGrid();
            _designer = new DesignerEditControl
            {
                Content = new ScrollViewer
                {
                    Content = _editPanelGrid,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Auto
                }
            };
            // The margin grid (the control panel's model element once initialized) is the panel of the designer's elements.
            _designer.EditPanel = new PlatformVisual(_editPanelGrid);
            Content = _designer;
        }

        /// <inheritdoc />
        public override DesignerEditControl Designer => _designer;

        /// <inheritdoc />
        public override ControlPanelModel ControlPanel => VisualDefinitionDocument.ControlPanel;

        /// <inheritdoc />
        public override PanelMarginGrid EditPanelGrid => _editPanelGrid;
    }
}
