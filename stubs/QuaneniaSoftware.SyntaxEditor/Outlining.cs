// Stand-in for the syntax editor's outlining contracts (a third party's library that no registry serves), compiled into
// the editor assembly with the tree's part 348. The outlining engine (building nodes from a language's outliner) is not
// rebuilt: the manager keeps its mode and no nodes.
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining {

	public enum OutliningMode {
		None,
		Manual,
		Automatic,
	}

	public enum OutliningNodeAction {
		None,
		Start,
		End,
	}

	public enum AutomaticOutliningUpdateTrigger {
		TextChanged,
		ParseDataChanged,
	}

	/// <summary>The kind of an outlining node.</summary>
	public interface IOutliningNodeDefinition : Text.Utility.IKeyedObject {
	}

	/// <summary>A collapsible node of a document's outline.</summary>
	public interface IOutliningNode {
		bool IsCollapsed { get; set; }
		TextSnapshotRange SnapshotRange { get; }
	}

	/// <summary>Gives the outlining nodes that start and end in a snapshot.</summary>
	public interface IOutliningSource {
		OutliningNodeAction GetNodeAction(ref int offset, out IOutliningNodeDefinition definition);
	}

	/// <summary>A language's outliner.</summary>
	public interface IOutliner {
		AutomaticOutliningUpdateTrigger UpdateTrigger { get; }
		IOutliningSource GetOutliningSource(ITextSnapshot snapshot);
	}

	/// <summary>Manages the outline of a document.</summary>
	public interface IOutliningManager {
		OutliningMode ActiveMode { get; }
	}
}

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation {

	/// <summary>
	/// The outline of an editor document; without the outlining engine it keeps its mode only.
	/// </summary>
	public class OutliningManager : IOutliningManager {

		private readonly IEditorDocument document;

		public OutliningManager(IEditorDocument document) {
			this.document = document;
		}

		public OutliningMode ActiveMode { get { return this.document.OutliningMode; } }

		/// <summary>The tag of a collapsed region's text.</summary>
		public class CollapsedRegionTag : IIntraTextSpacerTag {
			public CollapsedRegionTag(object key) { this.Key = key; }
			public double Baseline { get { return 0; } }
			public object Key { get; }
			public System.Windows.Size Size { get { return System.Windows.Size.Empty; } }
		}
	}
}
