using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Provides the base functionality for visual definition document.
    /// </summary>
    public abstract class VisualDefinitionDocument : SourceFileDocument
    {
        /// <summary>
        /// Gets the graphical definition of the visual representation of this source file.
        /// </summary>
        public VisualDefinition VisualDefinition => Envoy.ReferenceDefinition as VisualDefinition;

        /// <summary>
        /// The control panel model of this document.
        /// </summary>
        public abstract ControlPanelModel ControlPanel { get; }

        /// <summary>
        /// Gets a boolean indicating whether this instance represents a SubPanel or a HTML SubPanel.
        /// </summary>
        public bool IsHtmlPanel => ControlPanel?.IsHtmlPanel ?? false;
    }
}
