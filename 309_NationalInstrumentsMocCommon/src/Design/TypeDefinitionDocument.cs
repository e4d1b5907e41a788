using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The document of a type definition file (.gtype): it edits the type definition's default control on its panel.
    /// TypeDefinitionDocumentType creates it for the type definition envoys; the panel editor, the member editor and the
    /// type definition commands reach the type definition through it. Written new: declared in no part; built as the
    /// control definition document (PanelCommon's ControlDefinitionDocument) is.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(TypeDefinitionDocument))]
    public class TypeDefinitionDocument : VisualDefinitionDocument
    {
        /// <summary>
        /// The name of a new type definition file.
        /// </summary>
        public static readonly string DefaultDocumentName = string.Format(CultureInfo.CurrentCulture, "{0}.gtype", LocalizedStrings.TypeDefinitionDocumentType_DefaultDocumentName);

        /// <summary>
        /// Turns a type definition into a class (329's communications product hides it; no part of this generation adds
        /// or executes it).
        /// </summary>
        public static readonly ICommandEx EnableClassCommand = new ShellRelayCommand { UniqueId = "NI.TypeDefinitionDocument:EnableClass", LabelTitle = "Enable Class" };

        /// <summary>
        /// Gets the type definition of the document (null until the document is bound to its envoy).
        /// </summary>
        public GTypeDefinition TypeDefinition => Envoy?.ReferenceDefinition as GTypeDefinition;

        /// <summary>
        /// Gets the panel of the type definition's default control.
        /// </summary>
        public override ControlPanelModel ControlPanel => (TypeDefinition?.DefaultControl as PanelDefinition)?.ControlPanel;

        /// <summary>
        /// Gets the type definition of the document active in an edit site, or null when the active document is not a
        /// type definition document.
        /// </summary>
        /// <param name="site">The edit site.</param>
        /// <returns>The type definition, or null.</returns>
        public static GTypeDefinition GetTypeDefinitionFromEditSite(DocumentEditSite site)
        {
            return (site?.ActiveDocument as TypeDefinitionDocument)?.TypeDefinition;
        }

        /// <inheritdoc />
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // The document opens with the editor of the default control's panel.
            return new List<IDocumentEditControlInfo>
            {
                new GTypeControlDefinitionDocumentEditControlInfo(this, LocalizedStrings.TypeDefinitionDocument_DisplayName, string.Empty, string.Empty, string.Empty),
            };
        }
    }
}
