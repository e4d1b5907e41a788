// Stand-in for the syntax editor's document (a third party's library that no registry serves), compiled into the editor
// assembly with the tree's part 348: a code document with the tree's indicator manager, an outlining manager and the
// whitespace trim modes, trimming trailing whitespace from replaced text where the modes ask for it; aggregating the tags
// of its language's document taggers without a view (replacing matches of a search is the text document's).
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The document of a syntax editor.
	/// </summary>
	public class EditorDocument : CodeDocument, IEditorDocument {

		private IIndicatorManager indicatorManager;
		private IOutliningManager outliningManager;

		public EditorDocument() : this(null) { }

		public EditorDocument(string text) : base(text) { }

		public IIndicatorManager IndicatorManager { get { return this.indicatorManager ?? (this.indicatorManager = new IndicatorManager(this)); } }
		public IOutliningManager OutliningManager { get { return this.outliningManager ?? (this.outliningManager = new OutliningManager(this)); } }
		public OutliningMode OutliningMode { get; set; }
		public WhitespaceTrimModes WhitespaceTrimModes { get; set; }

		/// <summary>The tags of a type that the document language's tagger providers give.</summary>
		public ITagAggregator<T> CreateTagAggregator<T>() where T : ITag {
			return new TagAggregator<T>(this);
		}

		/// <summary>The document language's registered services of a type.</summary>
		public IList<TService> GetServices<TService>() where TService : class {
			return (this.Language == null) ? new List<TService>() : this.Language.GetServices<TService>().ToList();
		}

		/// <summary>
		/// Applies a parse result to the document.
		/// </summary>
		public void NotifyParseComplete(IParseRequest request, IParseData result) {
			this.ParseData = result;
		}

		/// <summary>
		/// After a text replacement (a change that replaces text), trims the trailing whitespace of the changed lines when
		/// the document's modes ask for it.
		/// </summary>
		protected override void OnTextChanged(TextSnapshotChangedEventArgs e) {
			base.OnTextChanged(e);
			if (((this.WhitespaceTrimModes & WhitespaceTrimModes.TrailingOnTextReplacement) == WhitespaceTrimModes.TrailingOnTextReplacement)
				&& (e.TextChange.Type == TextChangeTypes.Replace)) {
				var ranges = e.TextChange.Operations.Select(o => o.InsertedTextRange).ToArray();
				TrimTrailingWhitespaceAction.TrimTrailingWhitespace(e.NewSnapshot, ranges, new Text.Implementation.TextChangeOptions());
			}
		}
	}
}
