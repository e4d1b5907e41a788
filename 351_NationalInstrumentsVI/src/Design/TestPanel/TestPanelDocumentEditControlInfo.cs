using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design.TestPanel
{
	/// <summary>
	/// An <see cref="IDocumentEditControlInfo"/> implementation for the test panel diagram editor.
	/// </summary>
	public class TestPanelDocumentEditControlInfo : DocumentEditControlViewModelInfo<DocumentEditControlViewModel, TestPanelDiagramControl>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TestPanelDocumentEditControlInfo"/> class.
		/// </summary>
		/// <param name="uniqueId">Name of the editor</param>
		/// <param name="document">Document containing the editor.</param>
		/// <param name="rootElement">Root element displayed by the editor.</param>
		/// <param name="name">Initial name for the editor.</param>
		public TestPanelDocumentEditControlInfo(string uniqueId, Document document, Element rootElement, string name)
            : base(uniqueId, document, rootElement, name, string.Empty, string.Empty, string.Empty)
		{
		}

	    /// <inheritdoc />
        public override IEnumerable<BindingKeyword> BindingKeywords
        {
            get
            {
                // The keywords let bindings registered for the standard VI diagram control and for
                // any document edit control also apply to this editor.
                yield return EditorType.FullName;
                yield return "NationalInstruments.VI.Design.VIDiagramControl";
                yield return "NationalInstruments.Shell.DocumentEditControl";
            }
        }
    }
}
