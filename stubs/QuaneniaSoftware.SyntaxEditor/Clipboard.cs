// Stand-in for the syntax editor's clipboard pieces (a third party's library that no registry serves), compiled into the
// editor assembly with the tree's part 348, whose cut, copy and paste actions and clipboard accessor use them: the data
// stores (over a WPF data object, or kept in this process), the exporter factory, the cut/copy and paste event arguments.
using System;
using System.Collections.Generic;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace QuaneniaSoftware.Text.Exporters {

	/// <summary>Creates exporters that take their styles from one highlighting style registry.</summary>
	public class TextExporterFactory {

		private readonly IHighlightingStyleRegistry registry;

		public TextExporterFactory(IHighlightingStyleRegistry registry) {
			this.registry = registry;
		}

		public IHtmlTextExporter CreateHtmlClipboard() { return new Implementation.HtmlClipboardTextExporter() { HighlightingStyleRegistry = this.registry }; }

		public IRtfTextExporter CreateRtf() { return new Implementation.RtfTextExporter() { HighlightingStyleRegistry = this.registry }; }
	}
}

namespace QuaneniaSoftware.Text.Utility {

	public static class StringHelper {
		/// <summary>Removes the spaces and tabs before each line end and at the end; true when something was removed.</summary>
		public static bool TrimTrailingWhitespace(ref string text) {
			if (string.IsNullOrEmpty(text))
				return false;
			string trimmed = System.Text.RegularExpressions.Regex.Replace(text, "[ \t]+(?=\r\n|\r|\n|$)", string.Empty);
			if (trimmed == text)
				return false;
			text = trimmed;
			return true;
		}
	}
}

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>A data store over a WPF data object (the system clipboard's form).</summary>
	public class DataObjectDataStore : IDataStore {

		private readonly IDataObject dataObject;

		public DataObjectDataStore() : this(new DataObject()) { }

		public DataObjectDataStore(IDataObject dataObject) {
			this.dataObject = dataObject ?? new DataObject();
		}

		public object GetData(string format) { return this.dataObject.GetData(format); }
		public bool GetDataPresent(string format) { return this.dataObject.GetDataPresent(format); }
		public void SetData(string format, object data, bool autoConvert) { this.dataObject.SetData(format, data, autoConvert); }
		public IDataObject ToDataObject() { return this.dataObject; }
	}

	/// <summary>A data store kept in this process (the clipboard of a caller without clipboard rights).</summary>
	public class SimpleDataStore : IDataStore {

		private readonly Dictionary<string, object> data = new Dictionary<string, object>();

		public object GetData(string format) {
			object value;
			return this.data.TryGetValue(format, out value) ? value : null;
		}

		public bool GetDataPresent(string format) { return this.data.ContainsKey(format); }
		public void SetData(string format, object data, bool autoConvert) { this.data[format] = data; }

		public IDataObject ToDataObject() {
			var dataObject = new DataObject();
			foreach (var pair in this.data)
				dataObject.SetData(pair.Key, pair.Value);
			return dataObject;
		}
	}

	/// <summary>Raised before cut or copied data reaches the clipboard; handlers may change the store.</summary>
	public class CutCopyDragEventArgs : RoutedEventArgs {
		public CutCopyDragEventArgs(CutCopyDragAction action, IDataStore dataStore) {
			this.Action = action;
			this.DataStore = dataStore;
		}

		public CutCopyDragAction Action { get; }
		public IDataStore DataStore { get; }
	}

	public enum PasteDragDropAction {
		Paste,
		PasteComplete,
		DragEnter,
		DragDrop,
	}

	/// <summary>Raised before (and after) text is pasted; handlers may change the text, and null cancels the paste.</summary>
	public class PasteDragDropEventArgs : RoutedEventArgs {
		public PasteDragDropEventArgs(PasteDragDropAction action, IDataStore dataStore, string text) {
			this.Action = action;
			this.DataStore = dataStore;
			this.Text = text;
		}

		public PasteDragDropAction Action { get; }
		public IDataStore DataStore { get; }
		public string Text { get; set; }
	}

	/// <summary>The settings of printing (the editor does not print here; copying reads their style registry).</summary>
	public interface IPrintSettings {
		IHighlightingStyleRegistry HighlightingStyleRegistry { get; }
		/// <summary>The title printed in the document title margin.</summary>
		string DocumentTitle { get; }
		bool IsDocumentTitleMarginVisible { get; }
		bool IsLineNumberMarginVisible { get; }
		bool IsPageNumberMarginVisible { get; }
		bool IsWordWrapGlyphMarginVisible { get; }
	}
}
