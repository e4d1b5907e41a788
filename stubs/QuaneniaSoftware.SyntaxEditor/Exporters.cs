// Stand-in for the syntax editor's exporter contracts (a third party's library that no registry serves), compiled into
// the editor assembly with the tree's part 348, whose exporters implement them.
using System.Collections.Generic;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace QuaneniaSoftware.Text.Exporters {

	/// <summary>Exports ranges of a snapshot as text of a data format.</summary>
	public interface ITextExporter {
		string DataFormat { get; }
		IHighlightingStyleRegistry HighlightingStyleRegistry { get; set; }
		LineTerminator LineTerminator { get; set; }
		string Export(ITextSnapshot snapshot, ICollection<TextRange> textRanges);
	}

	/// <summary>Exports HTML.</summary>
	public interface IHtmlTextExporter : ITextExporter {
		string Title { get; set; }
	}

	/// <summary>Exports RTF.</summary>
	public interface IRtfTextExporter : ITextExporter {
	}
}
