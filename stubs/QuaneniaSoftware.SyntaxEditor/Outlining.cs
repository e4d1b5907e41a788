// Stand-in for the syntax editor's outlining contracts (a third party's library that no registry serves), compiled into
// the editor assembly with the tree's part 348. The outlining engine (building nodes from a language's outliner) is not
// rebuilt: the manager keeps its mode and the manual nodes added to it, nested by containment.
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
		/// <summary>A plain value: the mode a document's settings give when none is chosen.</summary>
		Default,
		/// <summary>Plain values: the text-code definition's default mode is automatic collapsible regions with marked ones.</summary>
		AutomaticCollapsibleRegions = 4,
		MarkedCollapsibleRegions = 8,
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
	public interface IOutliningNode : IEnumerable<IOutliningNode> {
		/// <summary>The number of child nodes.</summary>
		int Count { get; }
		IOutliningNodeDefinition Definition { get; }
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

	/// <summary>What the outline holds over a range (flags): nodes starting or ending there, expanded or collapsed.</summary>
	[Flags]
	public enum OutliningState {
		None = 0,
		HasExpandedNodeStart = 1,
		HasCollapsedNode = 2,
		HasExpandedNodeEnd = 4,
		/// <summary>A node of the range is a child of the root.</summary>
		IsTopLevel = 8,
		/// <summary>An expanded node holds the range without starting or ending in it.</summary>
		IsOpen = 16,
	}

	/// <summary>Manages the outline of a document; its tags are the collapsed regions.</summary>
	public interface IOutliningManager : ITagger<ICollapsedRegionTag> {
		OutliningMode ActiveMode { get; set; }
		IOutliningNode RootNode { get; }
		IOutliningNode AddManualNode(TextSnapshotRange snapshotRange, IOutliningNodeDefinition definition);
		/// <summary>Holds back the tag changes until the batch is disposed; then one change over the whole text is raised.</summary>
		IDisposable CreateBatch();
		/// <summary>Expands every collapsed node that holds the offset.</summary>
		void EnsureExpanded(TextSnapshotOffset snapshotOffset);
		OutliningState GetOutliningState(TextSnapshotRange snapshotRange);
		void CollapseToDefinitions();
		void RemoveAllManualNodes();
		void ToggleAllOutliningExpansion();
		void ToggleOutliningExpansion(TextSnapshotOffset snapshotOffset);
		IEnumerable<IOutliningNode> GetStartingNodes(TextSnapshotRange snapshotRange);
		bool RemoveManualNode(TextSnapshotOffset snapshotOffset);
	}

	public static class OutliningLanguageExtensions {
		/// <summary>The outliner the language registers as a service, if any.</summary>
		public static IOutliner GetOutliner(this ISyntaxLanguage language) { return language.GetService<IOutliner>(); }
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

		private OutliningMode? activeMode;

		/// <summary>The mode set on the manager (the outlining actions switch it), else the document's.</summary>
		public OutliningMode ActiveMode {
			get { return this.activeMode ?? this.document.OutliningMode; }
			set { this.activeMode = value; }
		}

		/// <summary>Collapses the nodes whose definition marks an implementation; the others are expanded.</summary>
		public void CollapseToDefinitions() {
			foreach (var node in ((OutliningNode)this.RootNode).Descendants())
				node.IsCollapsed = (node.Definition as OutliningNodeDefinition)?.IsImplementation ?? false;
		}

		/// <summary>Expands every node when one is collapsed, else collapses every node.</summary>
		public void ToggleAllOutliningExpansion() {
			var nodes = ((OutliningNode)this.RootNode).Descendants().ToList();
			bool collapse = !nodes.Any(n => n.IsCollapsed);
			foreach (var node in nodes)
				node.IsCollapsed = collapse;
		}

		/// <summary>Toggles the innermost node that holds the offset.</summary>
		public void ToggleOutliningExpansion(TextSnapshotOffset snapshotOffset) {
			int offset = new TextSnapshotRange(snapshotOffset.Snapshot, snapshotOffset.Offset, snapshotOffset.Offset).TranslateTo(this.document.CurrentSnapshot).StartOffset;
			var node = ((OutliningNode)this.RootNode).Descendants().LastOrDefault(n => n.SnapshotRange.TextRange.Contains(offset));
			if (node != null)
				node.IsCollapsed = !node.IsCollapsed;
		}

		/// <summary>Removes every node under the root.</summary>
		public void RemoveAllManualNodes() { ((OutliningNode)this.RootNode).Children.Clear(); this.OnTagsChanged(); }

		public event EventHandler<TagsChangedEventArgs> TagsChanged;
		/// <summary>Never raised: the outline lives as long as its document.</summary>
		public event EventHandler Closed { add { } remove { } }

		private int batchDepth;
		private bool changedInBatch;

		/// <summary>Raises TagsChanged over the whole text, or once at the end of the open batch.</summary>
		private void OnTagsChanged() {
			if (this.batchDepth > 0) {
				this.changedInBatch = true;
				return;
			}
			this.TagsChanged?.Invoke(this, new TagsChangedEventArgs(this.document.CurrentSnapshot.SnapshotRange));
		}

		public void EnsureExpanded(TextSnapshotOffset snapshotOffset) {
			int offset = new TextSnapshotRange(snapshotOffset.Snapshot, snapshotOffset.Offset, snapshotOffset.Offset).TranslateTo(this.document.CurrentSnapshot).StartOffset;
			using (this.CreateBatch()) {
				foreach (var node in ((OutliningNode)this.RootNode).Descendants().Where(n => n.IsCollapsed && n.SnapshotRange.TextRange.Contains(offset)))
					node.IsCollapsed = false;
			}
		}

		public IDisposable CreateBatch() {
			this.batchDepth++;
			return new Batch(this);
		}

		private sealed class Batch : IDisposable {
			private OutliningManager manager;
			public Batch(OutliningManager manager) { this.manager = manager; }
			public void Dispose() {
				var m = this.manager;
				this.manager = null;
				if ((m == null) || (--m.batchDepth > 0) || !m.changedInBatch)
					return;
				m.changedInBatch = false;
				m.OnTagsChanged();
			}
		}

		/// <summary>The collapsed nodes that meet the ranges (an outer collapsed node hides the ones inside it).</summary>
		public IEnumerable<TagSnapshotRange<ICollapsedRegionTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter) {
			var result = new List<TagSnapshotRange<ICollapsedRegionTag>>();
			this.AddCollapsed((OutliningNode)this.RootNode, snapshotRanges, result);
			return result;
		}

		private void AddCollapsed(OutliningNode parent, NormalizedTextSnapshotRangeCollection snapshotRanges, List<TagSnapshotRange<ICollapsedRegionTag>> result) {
			foreach (var node in parent.Children) {
				var range = node.SnapshotRange;
				if (!snapshotRanges.Any(r => r.TranslateTo(range.Snapshot).TextRange.OverlapsWith(range.TextRange)))
					continue;
				if (node.IsCollapsed)
					result.Add(new TagSnapshotRange<ICollapsedRegionTag>(range, new CollapsedRegionTag(node.Definition?.Key)));
				else
					this.AddCollapsed(node, snapshotRanges, result);
			}
		}

		/// <summary>The flags of the nodes that start or end within the range, and whether an expanded node holds it.</summary>
		public OutliningState GetOutliningState(TextSnapshotRange snapshotRange) {
			var range = snapshotRange.TranslateTo(this.document.CurrentSnapshot).TextRange;
			var root = (OutliningNode)this.RootNode;
			var state = OutliningState.None;
			foreach (var node in root.Descendants()) {
				var nodeRange = node.SnapshotRange.TextRange;
				bool starts = range.Contains(nodeRange.StartOffset);
				bool ends = range.Contains(nodeRange.EndOffset);
				if (node.IsCollapsed && (starts || ends || nodeRange.OverlapsWith(range)))
					state |= OutliningState.HasCollapsedNode;
				else if (!node.IsCollapsed && starts)
					state |= OutliningState.HasExpandedNodeStart;
				else if (!node.IsCollapsed && ends)
					state |= OutliningState.HasExpandedNodeEnd;
				else if (!node.IsCollapsed && nodeRange.Contains(range))
					state |= OutliningState.IsOpen;
				if ((starts || ends) && root.Children.Contains(node))
					state |= OutliningState.IsTopLevel;
			}
			return state;
		}

		private OutliningNode root;

		/// <summary>The node of the whole text; manual nodes stand under it, nested by containment.</summary>
		public IOutliningNode RootNode {
			get {
				if (this.root == null)
					this.root = new OutliningNode(this, this.document.CurrentSnapshot.SnapshotRange, null);
				return this.root;
			}
		}

		/// <summary>
		/// Adds a node over the range under the deepest node that holds it; the nodes the range holds become its children.
		/// </summary>
		public IOutliningNode AddManualNode(TextSnapshotRange snapshotRange, IOutliningNodeDefinition definition) {
			var parent = (OutliningNode)this.RootNode;
			var range = snapshotRange.TranslateTo(this.document.CurrentSnapshot).TextRange;
			OutliningNode inner;
			while ((inner = parent.Children.FirstOrDefault(c => c.SnapshotRange.TextRange.Contains(range))) != null)
				parent = inner;
			var node = new OutliningNode(this, snapshotRange, definition) {
				IsCollapsed = (definition as OutliningNodeDefinition)?.IsDefaultCollapsed ?? false
			};
			foreach (var child in parent.Children.Where(c => range.Contains(c.SnapshotRange.TextRange)).ToList()) {
				parent.Children.Remove(child);
				node.Children.Add(child);
			}
			parent.Children.Add(node);
			parent.Children.Sort((a, b) => a.SnapshotRange.StartOffset.CompareTo(b.SnapshotRange.StartOffset));
			return node;
		}

		/// <summary>The nodes (at any depth) that start within the range, in offset order.</summary>
		public IEnumerable<IOutliningNode> GetStartingNodes(TextSnapshotRange snapshotRange) {
			var range = snapshotRange.TranslateTo(this.document.CurrentSnapshot).TextRange;
			return ((OutliningNode)this.RootNode).Descendants()
				.Where(n => (n.SnapshotRange.StartOffset >= range.StartOffset) && (n.SnapshotRange.StartOffset <= range.EndOffset))
				.OrderBy(n => n.SnapshotRange.StartOffset).ToList();
		}

		/// <summary>Removes the innermost node starting at the offset; its children move to its parent.</summary>
		public bool RemoveManualNode(TextSnapshotOffset snapshotOffset) {
			var offset = new TextSnapshotRange(snapshotOffset.Snapshot, snapshotOffset.Offset, snapshotOffset.Offset).TranslateTo(this.document.CurrentSnapshot).StartOffset;
			var root = (OutliningNode)this.RootNode;
			var node = root.Descendants().LastOrDefault(n => n.SnapshotRange.StartOffset == offset);
			if (node == null)
				return false;
			var parent = root.Descendants().Concat(new[] { root }).First(n => n.Children.Contains(node));
			var index = parent.Children.IndexOf(node);
			parent.Children.RemoveAt(index);
			parent.Children.InsertRange(index, node.Children);
			return true;
		}

		/// <summary>A node of the outline; its range follows the document's edits.</summary>
		private sealed class OutliningNode : IOutliningNode {
			private readonly OutliningManager manager;
			private readonly IEditorDocument document;
			private readonly ITextVersionRange versionRange;
			private bool isCollapsed;
			public OutliningNode(OutliningManager manager, TextSnapshotRange snapshotRange, IOutliningNodeDefinition definition) {
				this.manager = manager;
				this.document = manager.document;
				this.versionRange = snapshotRange.ToVersionRange(TextRangeTrackingModes.Default);
				this.Definition = definition;
			}
			public List<OutliningNode> Children { get; } = new List<OutliningNode>();
			public int Count { get { return this.Children.Count; } }
			public IOutliningNodeDefinition Definition { get; }
			/// <summary>Whether the node is collapsed; a change is a change of the manager's collapsed-region tags.</summary>
			public bool IsCollapsed {
				get { return this.isCollapsed; }
				set {
					if (this.isCollapsed == value)
						return;
					this.isCollapsed = value;
					this.manager.OnTagsChanged();
				}
			}
			public TextSnapshotRange SnapshotRange {
				get { return (this.Definition == null) ? this.document.CurrentSnapshot.SnapshotRange : this.versionRange.Translate(this.document.CurrentSnapshot); }
			}
			public IEnumerable<OutliningNode> Descendants() {
				return this.Children.SelectMany(c => new[] { c }.Concat(c.Descendants()));
			}
			public IEnumerator<IOutliningNode> GetEnumerator() { return this.Children.Cast<IOutliningNode>().GetEnumerator(); }
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
		}

		/// <summary>The tag of a collapsed region's text.</summary>
		public class CollapsedRegionTag : ICollapsedRegionTag {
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
