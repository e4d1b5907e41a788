using NationalInstruments.Shell;
using NationalInstruments.ThemeEditor.SourceModel;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ThemeEditor.Design
{
    /// <summary>
    /// ThemeEditorDocument that will be opened when a theme file is edited.
    /// </summary>
    public class ThemeEditorDocument : SourceFileDocument
    {
        /// <summary>
        /// Creates shell edit documents to show in the UI.
        /// </summary>
        /// <returns>an enumerable of shell edit documents to show in UI</returns>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // The first argument is the editor id and must equal ThemeEditorEditControl.UniqueId
            // so this info maps to the edit control; the icon paths are resolved as resources.
            DocumentEditControlInfo<ThemeEditorEditControl> info = new DocumentEditControlInfo<ThemeEditorEditControl>(ThemeEditorEditControl.UniqueId, this, ThemeEditorDefinition, PanelCommon.Resources.LocalizedStrings.ThemeEditorDocumentEditorName, string.Empty, "Images/hippo_32x32.png", "Images/hippo_16x16.png");
            yield return info;
        }

        /// <summary>
        /// Gets the ThemeEditorDefinition that is being edited.
        /// </summary>
        public ThemeEditorDefinition ThemeEditorDefinition
        {
            // Is null when the document's definition is not a ThemeEditorDefinition.
            get { return this.Definition as ThemeEditorDefinition; }
        }

        /// <summary>
        /// Gets a value indicating whether the ToolBar should be displayed.
        /// </summary>
        public override bool ShowToolBar
        {
            get { return true; }
        }
    }
}
