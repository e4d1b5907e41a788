// Stand-in for the syntax editor's outlining contracts (a third party's library that no registry serves), compiled into
// the editor assembly with the tree's part 348. The outlining engine (building nodes from a language's outliner) is not
// rebuilt: the manager keeps its mode and no nodes.
using System;
using System.Collections.Generic;
using System.Linq;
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
		/// <summary>When the editor goes idle after a change.</summary>
		StartEditorIdle,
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
	/// <summary>The kind of an outlining node: its key, collapsing behaviour and the text shown when collapsed.</summary>
	public class OutliningNodeDefinition : IOutliningNodeDefinition {
		public OutliningNodeDefinition(string key) {
			this.Key = key;
			this.IsCollapsible = true;
		}
		public object DefaultCollapsedContent { get; set; }
		public bool HasEndDelimiter { get; set; }
		public bool IsCollapsible { get; set; }
		public bool IsDefaultCollapsed { get; set; }
		public bool IsImplementation { get; set; }
		public string Key { get; }
	}

	/// <summary>
	/// An outlining source built from explicit ranges: each node starts at its range's start and ends at its end (an
	/// open node only starts). The nodes' starts and ends are handed out in offset order, ends before starts at one offset.
	/// </summary>
	public abstract class RangeOutliningSourceBase : IOutliningSource {

		private readonly List<Tuple<int, OutliningNodeAction, IOutliningNodeDefinition>> actions = new List<Tuple<int, OutliningNodeAction, IOutliningNodeDefinition>>();
		private readonly int length;
		private bool isSorted = true;

		protected RangeOutliningSourceBase(ITextSnapshot snapshot) {
			if (snapshot == null)
				throw new ArgumentNullException("snapshot");
			this.length = snapshot.Length;
		}

		protected void AddNode(TextRange textRange, IOutliningNodeDefinition definition) {
			this.AddAction(textRange.StartOffset, OutliningNodeAction.Start, definition);
			this.AddAction(textRange.EndOffset, OutliningNodeAction.End, definition);
		}

		protected void AddOpenNode(int startOffset, IOutliningNodeDefinition definition) {
			this.AddAction(startOffset, OutliningNodeAction.Start, definition);
		}

		private void AddAction(int offset, OutliningNodeAction action, IOutliningNodeDefinition definition) {
			this.actions.Add(Tuple.Create(offset, action, definition));
			this.isSorted = false;
		}

		/// <summary>
		/// At an offset where a node starts or ends: that action and its definition (offset stays while more actions
		/// stand there); else None, with offset moved to the next action's offset (or the snapshot's end).
		/// </summary>
		public virtual OutliningNodeAction GetNodeAction(ref int offset, out IOutliningNodeDefinition definition) {
			if (!this.isSorted) {
				var sorted = this.actions.Select((a, i) => new { a, i }).OrderBy(x => x.a.Item1).ThenBy(x => x.a.Item2 == OutliningNodeAction.End ? 0 : 1).ThenBy(x => x.i).Select(x => x.a).ToList();
				this.actions.Clear();
				this.actions.AddRange(sorted);
				this.isSorted = true;
			}
			definition = null;
			var start = offset;
			var index = this.actions.FindIndex(a => a.Item1 >= start);
			if (index < 0) {
				offset = Math.Max(offset, this.length);
				return OutliningNodeAction.None;
			}
			var action = this.actions[index];
			if (action.Item1 > offset) {
				offset = action.Item1;
				return OutliningNodeAction.None;
			}
			this.actions.RemoveAt(index);
			definition = action.Item3;
			return action.Item2;
		}
	}
}
