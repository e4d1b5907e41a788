/*
 * Supplies the editor view for JavaScript library documents, exported as a DocumentEditViewModel
 * and tied to JSLibraryEditorViewModel and JSLibraryDocument through its generic base.
 * JSLibraryDocument refers to it by full type name and copies its ClipboardDataFormat. The
 * drag-drop handler is static, so one instance serves every editor.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls.Primitives;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Design;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
    /// <summary>
    /// Base editor for one JSLibraryelement
    /// </summary>
    [Export(typeof(DocumentEditViewModel))]
    [PartMetadata("RequiredFeatureToggle", "VireoTarget.FeatureToggle.JSLibrary")]
    public partial class JSLibraryDocumentEditor : JSLibraryElementEditor<JSLibraryEditorViewModel, JSLibraryDocument>
    {
        /// <summary>
        /// The JSLibraryDragDropHandler instance.
        /// </summary>
        protected static readonly JSLibraryDragDropHandler JSLibraryDragDropHandler = new JSLibraryDragDropHandler();

        /// <summary>
        /// Initializes a new instance of the <see cref="JSLibraryDocumentEditor"/> class.
        /// </summary>
        public JSLibraryDocumentEditor()
        {
            // Loads the markup half of this partial class; without it the editor has no visual
            // content.
            InitializeComponent();
        }
    }
}
