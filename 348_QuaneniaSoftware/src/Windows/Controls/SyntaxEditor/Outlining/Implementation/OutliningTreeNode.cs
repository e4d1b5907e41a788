namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Represents an outlining node hierarchy.
	/// </summary>
	internal class OutliningTreeNode
	{
		// Constants
		internal const int NoEndOffset = -1;

		private IOutliningNodeDefinition definition;
		/// <summary>
		/// A capacity of zero means leaf nodes hold no backing array until a first child is added.
		/// ChildNodes hands out this list itself, so callers add and remove children directly.
		/// </summary>
		private List<OutliningTreeNode> childNodes = new List<OutliningTreeNode>(0);
		private FlagManager flags = new FlagManager();
		/// <summary>
		/// Nodes start open. IsOpen stays true until an end offset other than NoEndOffset is set,
		/// and assigning NoEndOffset again reopens the node.
		/// </summary>
		private int relativeEndOffset = OutliningTreeNode.NoEndOffset;
		private int relativeStartOffset;

		/// <summary>
		/// Each value is a distinct bit, so IsRoot and IsCollapsed are stored independently in one
		/// field.
		/// </summary>
		[Flags]
		private enum Flags
		{
			None = 0,
			IsRoot = 1,
			IsCollapsed = 2,
		}

		private class FlagManager
		{
			private OutliningTreeNode.Flags flags;

			internal bool GetFlag(OutliningTreeNode.Flags flag)
			{
				// A flag counts as set only if all its bits are, so asking for None always returns
				// true.
				return ((this.flags & flag) == flag);
			}

			internal void SetFlag(OutliningTreeNode.Flags flag, bool @set)
			{
				// Clearing masks out only the given bits and leaves the others untouched.
				if (@set)
					this.flags |= flag;
				else
					this.flags &= ~flag;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OutliningTreeNode"/> class.
		/// </summary>
		public OutliningTreeNode(IOutliningNodeDefinition definition)
		{
			this.definition = definition;
		}

		/// <summary>
		/// Gets the child nodes collection.
		/// </summary>
		public IList<OutliningTreeNode> ChildNodes { get { return this.childNodes; } }

		/// <summary>
		/// Gets or sets whether the outline node is currently collapsed.
		/// </summary>
		public bool IsCollapsed
		{
			get { return this.flags.GetFlag(Flags.IsCollapsed); }
			set { this.flags.SetFlag(Flags.IsCollapsed, value); }
		}

		/// <summary>
		/// Gets whether the outline node has no end offset yet.
		/// </summary>
		public bool IsOpen { get { return (this.relativeEndOffset == OutliningTreeNode.NoEndOffset); } }

		/// <summary>
		/// Gets or sets whether the outline node is the root of all other nodes.
		/// </summary>
		public bool IsRoot
		{
			get { return this.flags.GetFlag(Flags.IsRoot); }
			set { this.flags.SetFlag(Flags.IsRoot, value); }
		}

		/// <summary>
		/// Gets the definition that represents the outline node.
		/// </summary>
		public IOutliningNodeDefinition Definition { get { return this.definition; } }

		/// <summary>
		/// Gets or sets the relative ending offset.
		/// </summary>
		public int RelativeEndOffset
		{
			get { return this.relativeEndOffset; }
			set { this.relativeEndOffset = value; }
		}

		/// <summary>
		/// Gets or sets the relative starting offset.
		/// </summary>
		public int RelativeStartOffset
		{
			get { return this.relativeStartOffset; }
			set { this.relativeStartOffset = value; }
		}

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>A <see cref="string"/> that represents the object.</returns>
		public override string ToString()
		{
			return "OutliningTreeNode[Key=" + this.definition.Key + ", IsCollapsed=" + this.IsCollapsed.ToString() + "]";
		}
	}
}
