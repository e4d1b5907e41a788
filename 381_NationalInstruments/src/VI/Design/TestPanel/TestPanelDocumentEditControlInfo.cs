using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design.TestPanel
{
    /// <summary>
    /// The edit control info for the test panel diagram.
    /// </summary>
    public class TestPanelDocumentEditControlInfo : DocumentEditControlViewModelInfo<DocumentEditControlViewModel,TestPanelDiagramControl>
    {
        /// <summary>
        /// Creates a new instance of the document edit control info.
        /// </summary>
        /// <param name="uniqueId">The unique Id to use when creating a layout document for this control.</param>
        /// <param name="document">The document the editor is owned by.</param>
        /// <param name="rootElement">The root of the model.</param>
        /// <param name="name">The initial name of the tab.</param>
        public TestPanelDocumentEditControlInfo(string uniqueId, Document document, Element rootElement, string name)
            :base(uniqueId, document, rootElement, name, string.Empty, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Gets the binding keywords for this edit control info.
        /// </summary>
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            get
            {
                // Along with its own type, the control answers to the standard VI diagram and
                // document edit control keywords, so commands and content bound to those keywords
                // also apply here.
                yield return EditorType.FullName;
                yield return "NationalInstruments.VI.Design.VIDiagramControl";
                yield return "NationalInstruments.Shell.DocumentEditControl";
            }
        }
    }
}
