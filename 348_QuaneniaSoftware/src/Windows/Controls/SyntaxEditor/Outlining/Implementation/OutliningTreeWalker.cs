using System;
using System.Collections.Generic;

using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation
{
	/// <summary>
	/// Manages walking through an outlining tree.
	/// </summary>
	internal class OutliningTreeWalker
	{
		/// <summary>
		/// Summing RelativeStartOffset down the path gives absolute offsets; a node at relative 5
		/// under a parent at relative 10 under the root sits at absolute 15.
		/// </summary>
		private int						currentBaseOffset;				// The base offset to apply to RelativeStartOffset values for the iterated tree node (accumulated as the stateStack grows)
		private OutliningTreeNode		currentTreeNode;				// The node being iterated
		private OutliningManager		manager;						// The related outlining manager
		private int						pendingChildIndex;				// The child of a tree node that should next be iterated
		/// <summary>
		/// The stack holds ancestors with the nearest parent at index 0, so Pop,
		/// OpenCurrentTreeNode and CloseCurrentTreeNode read stateStack[0] as the parent and
		/// ResetToRoot reads the last entry as the root.
		/// </summary>
		private List<StateData>			stateStack;

		/// <summary>
		/// The state data that is pushed onto the stack when moving to a child.
		/// </summary>
		private struct StateData 
		{
			public int					PendingChildIndex;
			public OutliningTreeNode	TreeNode;

			/// <summary>
			/// Creates a new StateData.
			/// </summary>
			public StateData(OutliningTreeNode treeNode, int pendingChildIndex)
			{
				this.TreeNode				= treeNode;
				this.PendingChildIndex		= pendingChildIndex;
			}
		}

		/// <summary>
		/// Creates a new OutliningTreeWalker.
		/// </summary>
		public OutliningTreeWalker(OutliningManager manager, OutliningTreeNode rootNode) : base()
		{
			// Set the properties
			this.manager				= manager;
			this.currentTreeNode		= rootNode;
		}

		/// <summary>
		/// Creates a new OutliningTreeWalker.
		/// </summary>
		private OutliningTreeWalker(OutliningTreeWalker sourceWalker) : base()
		{
			// Set the properties
			this.currentBaseOffset		= sourceWalker.currentBaseOffset;
			this.currentTreeNode		= sourceWalker.currentTreeNode;
			this.manager				= sourceWalker.manager;
			// The stack is copied rather than shared so that moving the clone never changes this
			// walker's path.
			if ((sourceWalker.stateStack != null) && (sourceWalker.stateStack.Count > 0))
				this.stateStack			= new List<StateData>(sourceWalker.stateStack);
			this.pendingChildIndex		= sourceWalker.pendingChildIndex;
		}

		/// <summary>
		/// Returns a value indicating if the child node at the specified index contains the specified offset.
		/// </summary>
		/// <param name="index">The index of the child node.</param>
		/// <param name="offset">The offset to test.</param>
		/// <returns>
		/// <c>true</c> if the child node at the specified index contains the specified offset; otherwise, <c>false</c>.
		/// </returns>
		private bool ChildContains(int index, int offset)
		{
			if ((index >= 0) && (index < this.currentTreeNode.ChildNodes.Count))
			{
				// The offset is made relative to the current node, because child offsets are
				// stored relative to their parent's start.
				int relativeOffset			= offset - this.currentBaseOffset - this.currentTreeNode.RelativeStartOffset;
				return (this.currentTreeNode.ChildNodes[index].RelativeStartOffset <= relativeOffset) && (this.GetChildRelativeEndOffset(index) > relativeOffset);
			}
			return false;
		}

		/// <summary>
		/// Closes the current tree node.
		/// </summary>
		/// <param name="closedParentTreeNode">Closed parent tree node where the current node's descendants will be added if necessary.</param>
		/// <param name="insertionIndex">The insertion index of a closed parent tree node where the current node's descendants will be added.</param>
		/// <param name="closedParentOffsetDelta">The amount to add to child offsets.</param>
		/// <param name="relativeCloseOffset">Relative offset where the tree node has been closed.</param>
		private void CloseCurrentTreeNodeCore(OutliningTreeNode closedParentTreeNode, int insertionIndex, int closedParentOffsetDelta, int relativeCloseOffset)
		{
			while (this.pendingChildIndex < this.currentTreeNode.ChildNodes.Count)
			{
				int nodeStartOffset = this.currentTreeNode.ChildNodes[this.pendingChildIndex].RelativeStartOffset;

				// If the child node begins at or after the relative position where the tree node has been closed...
				if (closedParentOffsetDelta + nodeStartOffset >= relativeCloseOffset)
				{
					// Move all of the remaining child nodes to the specified node
					while (this.pendingChildIndex < this.currentTreeNode.ChildNodes.Count)
					{
						OutliningTreeNode childNode		= this.currentTreeNode.ChildNodes[this.pendingChildIndex];
						childNode.RelativeStartOffset	+= closedParentOffsetDelta;
						if (!childNode.IsOpen)
							childNode.RelativeEndOffset	+= closedParentOffsetDelta;
						closedParentTreeNode.ChildNodes.Insert(insertionIndex++, childNode);
						this.currentTreeNode.ChildNodes.RemoveAt(this.pendingChildIndex);
					}
					break;
				}
				// If the node starts right on the new close offset...
				else if (closedParentOffsetDelta + nodeStartOffset == relativeCloseOffset - 1)
				{
					// Let's guess that the text it contains was probably just backspaced and the tree node should be removed instead
					this.MoveToChildTreeNode(this.pendingChildIndex);
					this.RemoveCurrentTreeNode(true);
				}
				else
				{
					// Check if the node ends before this relative close offset...
					int nodeEndOffset = this.GetChildRelativeEndOffset(this.pendingChildIndex);
					// A child that still reaches past the close offset is itself split
					// recursively; afterwards the next sibling is reopened by setting its end to
					// -1.
					if (closedParentOffsetDelta + nodeEndOffset >= relativeCloseOffset)
					{
						this.MoveToChildTreeNode(this.pendingChildIndex);
						// The delta grows by the child's start so that its grandchildren are
						// rebased straight into the closed node's parent.
						this.CloseCurrentTreeNodeCore(closedParentTreeNode, insertionIndex, closedParentOffsetDelta + this.currentTreeNode.RelativeStartOffset, relativeCloseOffset);
						this.Pop();
						if (this.pendingChildIndex < this.currentTreeNode.ChildNodes.Count)
							this.currentTreeNode.ChildNodes[this.pendingChildIndex++].RelativeEndOffset = -1;
					}
					// Just move to the next child node
					else
						this.pendingChildIndex++;
				}
			}
		}

		/// <summary>
		/// Returns a value indicating if the current tree node contains the specified offset.
		/// </summary>
		/// <param name="offset">The offset to test.</param>
		/// <returns>
		/// <c>true</c> if the current tree node contains the specified offset; otherwise, <c>false</c>.
		/// </returns>
		private bool CurrentContains(int offset)
		{
			// Special-case the root node which always contains everything
			if (this.currentTreeNode.IsRoot)
				return true;
			
			int relativeOffset = offset - this.currentBaseOffset;
			return (this.currentTreeNode.RelativeStartOffset <= relativeOffset) && (this.GetCurrentRelativeEndOffset() > relativeOffset);
		}

		/// <summary>
		/// Gets the relative end offset for the child node at the specified index.
		/// </summary>
		/// <param name="index">The index of the node to query.</param>
		/// <returns>
		/// The relative end offset for the specified child node.
		/// </returns>
		private int GetChildRelativeEndOffset(int index)
		{
			if (!this.currentTreeNode.ChildNodes[index].IsOpen)
				return this.currentTreeNode.ChildNodes[index].RelativeEndOffset;

			// An open child has no end of its own and ends where its parent ends, so the parent's
			// end is rebased into the child's coordinate space by subtracting the parent's start.
			return this.GetCurrentRelativeEndOffset() - this.currentTreeNode.RelativeStartOffset;
		}

		/// <summary>
		/// Gets the end offset for the current tree node.
		/// </summary>
		/// <returns>
		/// The end offset for the current tree node.
		/// </returns>
		private int GetCurrentRelativeEndOffset()
		{
			// Check if the node is currently open...
			if (this.currentTreeNode.IsOpen)
			{
				int endAdjustments = 0;
				if (this.stateStack != null)
				{
					// Add up all the current start offsets from the stack and find the first non-open tree node...
					foreach (StateData stateData in this.stateStack)
					{
						// Each ancestor's start is subtracted so that an end found higher up is
						// expressed relative to the current node's base offset.
						endAdjustments -= stateData.TreeNode.RelativeStartOffset;
						if (!stateData.TreeNode.IsOpen)
							return stateData.TreeNode.RelativeEndOffset + endAdjustments;
					}
				}

				// If we're still here, it means that no tree node on the stack was non-open and that means that we need to take the length
				//   of the entire document into account for the adjustment...
				return this.manager.DocumentLength + endAdjustments;
			}
			else
				return this.currentTreeNode.RelativeEndOffset;
		}
		
		/// <summary>
		/// Pushes the current state onto the stack and sets the new tree node.
		/// </summary>
		/// <param name="treeNode">The tree node to push.</param>
		private void Push(OutliningTreeNode treeNode)
		{
			// Create the state data
			if (this.stateStack == null)
				this.stateStack			= new List<StateData>(2);
			// Inserting at index 0 keeps the nearest parent first; the saved pendingChildIndex is
			// the index of the node being entered, so callers increment it after Pop to move to
			// the next sibling.
			this.stateStack.Insert(0, new StateData(this.currentTreeNode, this.pendingChildIndex));

			// Set the new offset and node
			this.currentBaseOffset += this.currentTreeNode.RelativeStartOffset;
			this.currentTreeNode	= treeNode;
			this.pendingChildIndex	= 0;
		}

		/// <summary>
		/// Pops the state from the top of the stack.
		/// </summary>
		private void Pop()
		{
			// Check if the stack has valid data...
			if ((this.stateStack != null) && (this.stateStack.Count > 0))
			{
				// Pop off the last value in the stack
				StateData stateData					= this.stateStack[0];
				this.stateStack.RemoveAt(0);

				// Set the new offset and node
				this.currentBaseOffset				-= stateData.TreeNode.RelativeStartOffset;
				this.currentTreeNode				= stateData.TreeNode;
				this.pendingChildIndex				= stateData.PendingChildIndex;
			}
		}

		/// <summary>
		/// Adds a child node to the current tree node.  The text range is guaranteed to not intersect any existing child nodes.
		/// </summary>
		/// <param name="definition">The definition for the child node to add.</param>
		/// <param name="textRange">The relative text range to assign to the child node.</param>
		/// <returns>
		/// <c>true</c> if the child node was successfully added; otherwise, <c>false</c>.
		/// </returns>
		public bool AddChildTreeNode(IOutliningNodeDefinition definition, TextRange textRange)
		{
			// If creating a node at the defined range results in removing one or more existing nodes, we must remove any open
			//   parents or instead create the node inside one of those open parents leading to nodes shrinking in size rather
			//   than just being added to...

			// Move the there to find out which nodes might contain the range...
			MoveToOffset(textRange.StartOffset);

			// Back out of any open parent nodes...
			while 
				(
					(!this.currentTreeNode.IsRoot) && 
					(
						(this.CurrentStartOffset == textRange.StartOffset) ||
						(this.CurrentEndOffset - 1 == textRange.StartOffset) ||
						(this.CurrentEndOffset <= textRange.EndOffset)
					)
				)
				this.RemoveCurrentTreeNode(true);

			// Move the there to find out which nodes might contain the range...
			MoveToOffset(textRange.EndOffset - 1);

			// Back out of any open parent nodes...
			while 
				(
					(!this.currentTreeNode.IsRoot) && 
					(
						(this.CurrentStartOffset == textRange.EndOffset) ||
						(this.CurrentEndOffset - 1 == textRange.EndOffset) ||
						(this.CurrentStartOffset >= textRange.StartOffset)
					)
				)
				this.RemoveCurrentTreeNode(true);

			// Move there for real
			MoveToOffset(textRange.StartOffset);

			// Create the new node...
			OutliningTreeNode newNode		= new OutliningTreeNode(definition);
			// Both ends are made relative to the node that will own the new child.
			newNode.RelativeStartOffset		= textRange.StartOffset - currentBaseOffset - currentTreeNode.RelativeStartOffset;
			newNode.RelativeEndOffset		= textRange.EndOffset - currentBaseOffset - currentTreeNode.RelativeStartOffset;
			// The post-increment leaves pendingChildIndex on the first sibling after the new node,
			// which the loop below checks for containment.
			currentTreeNode.ChildNodes.Insert(pendingChildIndex++, newNode);

			// Loop through any child nodes after this one that are contained by the new node...
			while (this.pendingChildIndex < this.currentTreeNode.ChildNodes.Count)
			{
				OutliningTreeNode childNode = this.currentTreeNode.ChildNodes[this.pendingChildIndex];

				// If the node starts after the new one ends, there won't be any more contained nodes...
				if (childNode.RelativeStartOffset >= newNode.RelativeEndOffset)
					break;

				// Remove the child node from the current node and insert it into the new node...
				this.currentTreeNode.ChildNodes.RemoveAt(this.pendingChildIndex);
				// Moved children are rebased to the new node's start; open children keep their -1
				// end.
				childNode.RelativeStartOffset -= newNode.RelativeStartOffset;
				if (!childNode.IsOpen)
					childNode.RelativeEndOffset -= newNode.RelativeStartOffset;
				newNode.ChildNodes.Add(childNode);
			}

			// Make sure that the current walker state is not left pointing at something that may have been removed...
			this.MoveToOffset(textRange.StartOffset);
			
			manager.NotifyTagsChanged(new TextSnapshotRange(manager.Document.CurrentSnapshot, textRange));
			return true;
		}

		/// <summary>
		/// Adds a child node to the current tree node.  The text range is guaranteed to not intersect any existing child nodes.
		/// </summary>
		/// <param name="definition">The definition for the child node to add.</param>
		/// <param name="startOffset">The start offset for the child node to add.</param>
		public void AddChildTreeNode(IOutliningNodeDefinition definition, int startOffset)
		{
			// Create the new node...
			OutliningTreeNode newNode		= new OutliningTreeNode(definition);
			newNode.RelativeStartOffset		= startOffset - currentBaseOffset - currentTreeNode.RelativeStartOffset;
			// A start-only node begins empty and is opened right away, so it spans until something
			// closes it.
			newNode.RelativeEndOffset		= newNode.RelativeStartOffset;
			currentTreeNode.ChildNodes.Insert(pendingChildIndex, newNode);
			manager.NotifyTagsChanged(new TextSnapshotRange(manager.Document.CurrentSnapshot, startOffset, startOffset));

			// Move to the new node
			MoveToChildTreeNode(pendingChildIndex);

			// Open the new node...
			OpenCurrentTreeNode();
		}

		/// <summary>
		/// Advances to the node containing the specified offset and returns the first offset where the node is active.
		/// </summary>
		/// <param name="offset">The offset to advance to.</param>
		/// <returns>
		/// The first offset where the target node is active.
		/// </returns>
		public int AdvanceTo(int offset)
		{
			// If the offset extends beyond the end of the document, something has gone wrong, so let's just stay where we are...
			if (offset < manager.DocumentLength)
			{
				// Check if the current node contains the requested offset, it might not since we might be at the end of a block...
				if (!this.CurrentContains(offset))
				{
					// Back out of open nodes...
					while (!this.currentTreeNode.IsRoot)
					{
						// Pop back out and move to the next node
						this.Pop();
						// After Pop, pendingChildIndex still names the node just left, so it is
						// advanced to the next sibling before testing.
						this.pendingChildIndex++;

						// Check if we are there!
						if (this.CurrentContains(offset))
							break;
					}

					// Check if the child contains the requested offset...
					if (this.pendingChildIndex < this.currentTreeNode.ChildNodes.Count)
					{
						if (this.ChildContains(this.pendingChildIndex, offset))
							this.Push(currentTreeNode.ChildNodes[this.pendingChildIndex]);
					}
				}
				else
				{
					if (this.pendingChildIndex < this.currentTreeNode.ChildNodes.Count)
					{
						if (this.ChildContains(this.pendingChildIndex, offset))
							this.Push(currentTreeNode.ChildNodes[this.pendingChildIndex]);
					}
				}
			}

			// When we get here, we've advanced to the required node (this should never fail actually)...
			if (this.pendingChildIndex < this.currentTreeNode.ChildNodes.Count)
				return this.currentBaseOffset + this.currentTreeNode.RelativeStartOffset + this.currentTreeNode.ChildNodes[this.pendingChildIndex].RelativeStartOffset;
			else
				return this.currentBaseOffset + this.GetCurrentRelativeEndOffset() - 1;
		}

		/// <summary>
		/// Advances to the next tree node.
		/// </summary>
		/// <param name="skipOverChildrenWhenCollapsed"><c>true</c> to automatically skip over the children of a tree node if it is currently collapsed; otherwise, <c>false</c>.</param>
		/// <returns>
		/// <c>true</c> if the next tree node was found; otherwise, <c>false</c>.
		/// </returns>
		public bool AdvanceToNextTreeNode(bool skipOverChildrenWhenCollapsed)
		{
			// If move to a child if we can...
			if (!skipOverChildrenWhenCollapsed || !currentTreeNode.IsCollapsed)
			{
				if (pendingChildIndex < currentTreeNode.ChildNodes.Count)
				{
					MoveToChildTreeNode(pendingChildIndex);
					return true;
				}
			}

			// Otherwise, back up out of the current node and try the next one
			if (!currentTreeNode.IsRoot)
			{
				Pop();
				// Moving to the next sibling before recursing stops the same child from being
				// entered again; the recursion ends at the root.
				this.pendingChildIndex++;
				return AdvanceToNextTreeNode(skipOverChildrenWhenCollapsed);
			}

			return false;
		}

		/// <summary>
		/// Clones the current state of the walker to a child of the walker's current tree node.
		/// </summary>
		/// <param name="index">The index of the child node to clone to.</param>
		/// <returns>
		/// A clone of the current state of the walker to a child of the walker's current tree node.
		/// </returns>
		public OutliningTreeWalker CloneToChildTreeNode(int index)
		{
			if ((index >= 0) && (index < this.currentTreeNode.ChildNodes.Count))
			{
				OutliningTreeWalker newClone	= new OutliningTreeWalker(this);
				// The clone records the chosen index before Push so that popping the clone returns
				// to that child's slot.
				newClone.pendingChildIndex		= index;
				newClone.Push(this.currentTreeNode.ChildNodes[index]);
				return newClone;
			}
			else
				return null;
		}
		
		/// <summary>
		/// Clones the current state of the walker to another walker at the same position.
		/// </summary>
		/// <returns>
		/// A clone of the current state of the walker to another walker at the same position.
		/// </returns>
		public OutliningTreeWalker CloneToCurrentTreeNode()
		{
			return new OutliningTreeWalker(this);
		}
		
		/// <summary>
		/// Clones the current state of the walker to the parent of the walker's current tree node.
		/// </summary>
		/// <returns>
		/// A clone of the current state of the walker to the parent of the walker's current tree node.
		/// </returns>
		public OutliningTreeWalker CloneToParentTreeNode()
		{
			if (this.currentTreeNode.IsRoot)
				return null;

			OutliningTreeWalker newClone	= new OutliningTreeWalker(this);
			newClone.Pop();
			return newClone;
		}
		
		/// <summary>
		/// Closes the current tree node at the specified offset.
		/// </summary>
		/// <param name="offset">The end offset at which to close the tree node.</param>
		public void CloseCurrentTreeNode(int offset)
		{
			// Do nothing it the current node is the root node
			if (this.currentTreeNode.IsRoot)
				return;

			int relativeCloseOffset = offset - this.currentBaseOffset;
			// A close offset at or before the node's start is rejected, so every closed node has
			// positive length.
			if (this.currentTreeNode.RelativeStartOffset >= relativeCloseOffset)
				throw new ArgumentOutOfRangeException("offset", "The node cannot be closed at an end offset that occurs before the node's start offset.");

			// Determine if the opened node will consume children...
			bool consumeChildren			= 
				(pendingChildIndex < this.currentTreeNode.ChildNodes.Count) &&
				(
					(currentTreeNode.ChildNodes[currentTreeNode.ChildNodes.Count - 1].RelativeEndOffset == -1) ||
					(!(currentTreeNode.ChildNodes[currentTreeNode.ChildNodes.Count - 1].RelativeEndOffset + currentTreeNode.RelativeStartOffset < relativeCloseOffset))
				);

			// Close the tree node...
			this.currentTreeNode.RelativeEndOffset	= relativeCloseOffset;

			// Move subsequent child nodes...
			if (consumeChildren)
			{
				// A cloned walker does the moving so that this walker's position stays on the node
				// being closed.
				OutliningTreeWalker cloneToParentWalker	= this.CloneToCurrentTreeNode();
				// Consumed children go to the parent immediately after this node, at its saved
				// index plus one.
				cloneToParentWalker.CloseCurrentTreeNodeCore(this.stateStack[0].TreeNode, this.stateStack[0].PendingChildIndex + 1, currentTreeNode.RelativeStartOffset, relativeCloseOffset);
			}

			manager.NotifyTagsChanged(new TextSnapshotRange(manager.Document.CurrentSnapshot, offset, offset));

			// After closing, the walker moves to the parent and on to the next sibling.
			this.Pop();
			this.pendingChildIndex++;
		}
		
		/// <summary>
		/// Gets the end offset for the current tree node.
		/// </summary>
		public int CurrentEndOffset
		{
			get { return this.currentBaseOffset + this.GetCurrentRelativeEndOffset(); }
		}

		/// <summary>
		/// Gets the snapshot range for the current tree node.
		/// </summary>
		public TextSnapshotRange CurrentSnapshotRange
		{
			get { return new TextSnapshotRange(manager.Document.CurrentSnapshot, CurrentStartOffset, CurrentEndOffset); }
		}

		/// <summary>
		/// Gets the start offset for the current tree node.
		/// </summary>
		public int CurrentStartOffset
		{
			get { return this.currentBaseOffset + this.currentTreeNode.RelativeStartOffset; }
		}
		
		/// <summary>
		/// Gets a reference to the current tree node.
		/// </summary>
		public OutliningTreeNode CurrentTreeNode
		{
			get { return this.currentTreeNode; }
		}

		/// <summary>
		/// Finds a child node that contains the specified offset.
		/// </summary>
		/// <param name="offset">The offset to check.</param>
		/// <returns>
		/// The index of the child node that contains the specified offset, or a negative number that is the bitwise complement of the index of the next child that has an offset that is greater than the search offset if no matching offset can be found.
		/// </returns>
		public int FindChild(int offset)
		{
			int relativeOffset				= offset - this.currentBaseOffset - this.currentTreeNode.RelativeStartOffset;

			// Binary search...
			int	left						= 0;
			int right						= currentTreeNode.ChildNodes.Count - 1;
			while (left <= right)
			{
				int mid						= (left + right) / 2;
				int childOffset				= currentTreeNode.ChildNodes[mid].RelativeStartOffset;

				// Check if this node contains the offset
				//   If the offset is only at the beginning of the last child, use the parent
				if ((relativeOffset >= childOffset) && (relativeOffset < this.GetChildRelativeEndOffset(mid)))
					return mid;

				// Adjust the search offsets...
				if (relativeOffset < childOffset)
					right						= mid - 1;
				else
					left						= mid + 1;
			}

			// right is below zero when the offset lies before the first child, so the insertion
			// point is 0, returned as its complement -1.
			if (right < 0)
				return -1;

			// When no child contains the offset, a negative complement of the insertion index is
			// returned; callers recover it with ~.
			if (relativeOffset < currentTreeNode.ChildNodes[right].RelativeStartOffset)
				return ~right;

			// Assume that tree nodes cannot be adjacent to each other if they are not contained...
			return ~(right + 1);
		}

		/// <summary>
		/// Gets a reference to the related <see cref="OutliningManager"/> instance.
		/// </summary>
		public OutliningManager Manager
		{
			get { return this.manager; }
		}

		/// <summary>
		/// Moves to the node containing the specified offset.
		/// </summary>
		/// <param name="offset">The offset to locate.</param>
		public void MoveToOffset(int offset)
		{
			this.ResetToRoot();

			// Special-case the end of the document which is a tricky search for a node start offset in our tree
			if (offset == manager.DocumentLength)
			{
				// Search for an open child that extends to the end of the document...
				while ((currentTreeNode.ChildNodes.Count > 0) && (currentTreeNode.ChildNodes[currentTreeNode.ChildNodes.Count - 1].IsOpen))
					this.MoveToChildTreeNode(currentTreeNode.ChildNodes.Count - 1);

				this.pendingChildIndex		= currentTreeNode.ChildNodes.Count;
				return;
			}

			// Allow proper nesting of nodes, descend into child nodes until one doesn't match...
			int childIndex;
			while ((childIndex = this.FindChild(offset)) >= 0)
			{
				this.pendingChildIndex		= childIndex;
				this.Push(currentTreeNode.ChildNodes[this.pendingChildIndex]);
			}
			// The complement turns FindChild's negative result back into the index of the next
			// child after the offset.
			this.pendingChildIndex			= ~childIndex;

			// If there isn't a child that contains the specified node, we are where we want to be...
		}

		/// <summary>
		/// Moves to a child tree node.
		/// </summary>
		/// <param name="index">The index of a child tree node to move to.</param>
		public void MoveToChildTreeNode(int index)
		{
			if ((index >= 0) && (index < this.currentTreeNode.ChildNodes.Count))
			{
				this.pendingChildIndex		= index;
				this.Push(currentTreeNode.ChildNodes[index]);
			}
		}

		/// <summary>
		/// Moves to the parent tree node.
		/// </summary>
		public void MoveToParentTreeNode()
		{
			if (!this.currentTreeNode.IsRoot)
				this.Pop();
		}

		/// <summary>
		/// Gets the nesting depth of the current node.
		/// </summary>
		public int NestingDepth
		{
			get { return (stateStack != null) ? stateStack.Count : 0; }
		}

		/// <summary>
		/// Opens the current tree node.
		/// </summary>
		public void OpenCurrentTreeNode()
		{
			// Do nothing it the current node is the root node or is already open
			if (this.currentTreeNode.IsRoot || this.currentTreeNode.IsOpen)
				return;

			// Get the current end offset...
			int startOffset					= this.CurrentEndOffset;

			// Open the tree node...
			this.currentTreeNode.RelativeEndOffset	= -1;

			// Get the required data for the parent
			OutliningTreeNode parentTreeNode	= this.stateStack[0].TreeNode;
			// Later siblings of the opened node now fall inside it, so they are moved beneath the
			// deepest trailing open descendant, which is where they belong.
			int parentChildIndex				= this.stateStack[0].PendingChildIndex + 1;

			// Move child nodes after this one relative to it...
			if (parentChildIndex < parentTreeNode.ChildNodes.Count)
			{
				// Walk down the hierachy to find the node that would really be the parent of the moving nodes once they are really moved...
				OutliningTreeNode movingNodesParent		= currentTreeNode;
				// The delta adds up the negated starts along that chain, rebasing sibling offsets
				// into the target's coordinates.
				int relativeStartOffsetDelta			= -movingNodesParent.RelativeStartOffset;
				while (movingNodesParent.ChildNodes.Count > 0)
				{
					int index							= movingNodesParent.ChildNodes.Count - 1;
					OutliningTreeNode childNodeToTest	= movingNodesParent.ChildNodes[index];
					if (childNodeToTest.IsOpen)
					{
						movingNodesParent				= childNodeToTest;
						relativeStartOffsetDelta		-= movingNodesParent.RelativeStartOffset;
						continue;
					}
					break;
				}

				// Move the nodes...
				while (parentChildIndex < parentTreeNode.ChildNodes.Count)
				{
					OutliningTreeNode childNode			= parentTreeNode.ChildNodes[parentChildIndex];
					parentTreeNode.ChildNodes.RemoveAt(parentChildIndex);
					childNode.RelativeStartOffset		+= relativeStartOffsetDelta;
					// Siblings whose rebased start is not positive are removed without being
					// re-added.
					if (childNode.RelativeStartOffset > 0)
					{
						if (!childNode.IsOpen)
							childNode.RelativeEndOffset	+= relativeStartOffsetDelta;
						movingNodesParent.ChildNodes.Add(childNode);
					}
				}
			}

			manager.NotifyTagsChanged(new TextSnapshotRange(manager.Document.CurrentSnapshot, startOffset, CurrentEndOffset));
		}

		/// <summary>
		/// Removes the current tree node.
		/// </summary>
		/// <param name="keepDescendants"><c>true</c> to keep descendants; otherwise, <c>false</c>.</param>
		public void RemoveCurrentTreeNode(bool keepDescendants)
		{
			// Do nothing it the current node is the root node
			if (this.currentTreeNode.IsRoot)
				return;

			// Reference the node to be removed and then lose track of it
			OutliningTreeNode removedNode	= this.currentTreeNode;
			// The range is reported before Pop, while the walker still points at the node.
			manager.NotifyTagsChanged(this.CurrentSnapshotRange);
			this.Pop();
			if (this.pendingChildIndex < this.currentTreeNode.ChildNodes.Count)
			{
				// Remove the node
				int insertionIndex			= this.pendingChildIndex;
				this.currentTreeNode.ChildNodes.RemoveAt(insertionIndex);
				if (keepDescendants)
				{
					// Insert each child of the removed node into the parent node
					foreach (OutliningTreeNode childNode in removedNode.ChildNodes)
					{
						// Kept descendants take the removed node's place in order, rebased by its
						// start; open ones keep the -1 end.
						childNode.RelativeStartOffset	+= removedNode.RelativeStartOffset;
						if (!childNode.IsOpen)
							childNode.RelativeEndOffset	+= removedNode.RelativeStartOffset;
						this.currentTreeNode.ChildNodes.Insert(insertionIndex++, childNode);
					}
				}
			}
		}

		/// <summary>
		/// Resets the walker to the root of the outlining tree.
		/// </summary>
		public void ResetToRoot()
		{
			this.currentBaseOffset			= 0;
			this.pendingChildIndex			= 0;
			if ((this.stateStack != null) && (this.stateStack.Count > 0))
			{
				// The last stack entry is the root, since entries are inserted at the front.
				this.currentTreeNode		= this.stateStack[this.stateStack.Count - 1].TreeNode;
				this.stateStack.Clear();
			}
		}

		/// <summary>
		/// Updates the tree for the current deletion operation.
		/// </summary>
		/// <param name="deletionStartOffset">The start offset at which deletion occurs.</param>
		/// <param name="length">The length (in offset increments) that deletion occurs for.</param>
		/// <returns>
		/// The end offset of all new tree nodes that were created that should be added to the list of tags that have been modified.
		/// </returns>
		public int UpdateForDeletion(int deletionStartOffset, int length)
		{
			int autoAddTagEndOffset			= deletionStartOffset;

			// Find the first node that starts at or after the specified deletion offset...
			this.MoveToOffset(deletionStartOffset);

			// If the current node is collapsed, always expand it since deletions will break it and we don't want the tree to be corrupted...
			if ((!this.currentTreeNode.IsRoot) && (this.currentTreeNode.IsCollapsed))
				this.manager.UpdateTreeNodeIsCollapsed(this, false);

			// If the deletion is right at the beginning of a node, backspacing should consume that node...
			if ((!this.currentTreeNode.IsRoot) && (deletionStartOffset == this.CurrentStartOffset))
			{
				// Since we are about to destroy the tree node, gather its current end offset to be returned...
				autoAddTagEndOffset			= Math.Max(autoAddTagEndOffset, this.CurrentEndOffset);

				// Consume the node
				this.RemoveCurrentTreeNode(true);
			}

			// The walk begins at the first child after the offset, since only it and later nodes
			// can be shifted or hit by the deletion.
			if (this.pendingChildIndex < this.currentTreeNode.ChildNodes.Count)
				this.MoveToChildTreeNode(this.pendingChildIndex);

			// Update the tree by walking up it, deleting and adjusting node offsets as needed...
			int deletionEndOffset			= deletionStartOffset + length;
			while (!this.currentTreeNode.IsRoot)
			{
				bool canBreak				= false;
				bool deletedCurrent			= false;

				// Check if the node starts on or after the deletion start offset
				if (deletionStartOffset <= this.CurrentStartOffset)
				{
					// Check if the deletion range extends past the node's start offset
					if (deletionEndOffset > this.CurrentStartOffset)
					{
						// Since we are about to destroy the tree node, gather its current end offset to be returned...
						autoAddTagEndOffset		= Math.Max(autoAddTagEndOffset, this.CurrentEndOffset);

						// If the deletion ends inside the node its children are kept; if it covers
						// the whole node they are dropped with it.
						if (deletionEndOffset < this.CurrentEndOffset)
						{
							// Consume the node moving its children into its place...
							this.RemoveCurrentTreeNode(true);
							deletedCurrent			= true;
						}
						else
						{
							// Consume the node removing its children as well...
							this.RemoveCurrentTreeNode(false);
							deletedCurrent			= true;
						}
						canBreak				= true;
					}
					else
					{
						// Update the node's offsets...
						this.currentTreeNode.RelativeStartOffset	-= length;
						if (!this.currentTreeNode.IsOpen)
							this.currentTreeNode.RelativeEndOffset -= length;
					}
				}
				else if (deletionEndOffset < this.CurrentEndOffset)
				{
					// The node either starts before the deletion start offset, but the end offset falls within the node which
					//   means that there aren't any nested nodes we have to worry about since this node has contained the deleted
					//   text.
					// Or the node starts and ends within the deleted range and requires no special checking...
					if (!this.currentTreeNode.IsOpen)
						this.currentTreeNode.RelativeEndOffset	-= length;
					canBreak				= true;
				}
				else
				{
					// The node starts before the deletion start offset but extends beyond the deletion range.
					// That means we have to do some special checking to find out if there were any nested nodes that ended
					//   within the deletion range...
					if (this.manager.ActiveMode == OutliningMode.Automatic)
					{
						// Auto-open nodes since they no longer will have any text...
						this.OpenCurrentTreeNode();
						canBreak				= true;
					}
					else
					{
						// Since we are about to destroy the tree node, gather its current end offset to be returned...
						autoAddTagEndOffset		= Math.Max(autoAddTagEndOffset, this.CurrentEndOffset);

						// Consume the node moving its children into its place...
						this.RemoveCurrentTreeNode(true);
						deletedCurrent			= true;
					}
				}

				// Move to child node if we can, back up otherwise...
				if ((canBreak) && (this.pendingChildIndex < this.currentTreeNode.ChildNodes.Count))
					this.MoveToChildTreeNode(this.pendingChildIndex);
				else
				{
					// After a removal, Pop has already run and pendingChildIndex names the next
					// node, so both steps are skipped.
					if (!deletedCurrent || (!canBreak))
						this.Pop();
					if (!deletedCurrent)
						this.pendingChildIndex++;
					if (this.pendingChildIndex < this.currentTreeNode.ChildNodes.Count)
						this.MoveToChildTreeNode(this.pendingChildIndex);
				}
			}

			return autoAddTagEndOffset;
		}

		/// <summary>
		/// Updates the tree for the specified insertion operation.
		/// </summary>
		/// <param name="insertionOffset">The offset at which the new text is being inserted.</param>
		/// <param name="length">The length (in offset increments) of text that is being inserted.</param>
		public void UpdateForInsertion(int insertionOffset, int length)
		{
			// Find the first node that starts at or after the specified insertion offset...
			this.MoveToOffset(insertionOffset);

			// If the current node is collapsed and we're not at its start offset, always expand it since insertions will break it and we don't want the tree to be corrupted...
			if ((!this.currentTreeNode.IsRoot) && (this.currentTreeNode.IsCollapsed) && (insertionOffset > this.CurrentStartOffset))
				this.manager.UpdateTreeNodeIsCollapsed(this, false);

			// Move to the specified node if we can...
			if ((insertionOffset >= this.CurrentStartOffset) && (this.pendingChildIndex < this.currentTreeNode.ChildNodes.Count))
				this.MoveToChildTreeNode(this.pendingChildIndex);

			// Update the tree by walking up it, adjusting node offsets as needed...
			while (!this.currentTreeNode.IsRoot)
			{
				// If the insertion is at or before the beginning of the node, shift the current node by the inserted length...
				if (insertionOffset <= this.CurrentStartOffset)
				{
					// Text inserted at or before a node's start shifts the whole node; text
					// inserted inside only stretches its end.
					this.currentTreeNode.RelativeStartOffset	+= length;
					if (!this.currentTreeNode.IsOpen)
						this.currentTreeNode.RelativeEndOffset	+= length;
				}
				else
				{
					if (!this.currentTreeNode.IsOpen)
						this.currentTreeNode.RelativeEndOffset	+= length;
				}

				// Back up and move to the immediate next sibling node...
				this.Pop();
				this.pendingChildIndex++;
				if (this.pendingChildIndex < this.currentTreeNode.ChildNodes.Count)
					this.MoveToChildTreeNode(this.pendingChildIndex);
			}
		}
	}
}
