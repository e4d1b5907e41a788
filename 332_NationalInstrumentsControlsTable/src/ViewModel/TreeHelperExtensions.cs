using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
	public static class TreeHelperExtensions
	{
		/// <summary>
		/// Helper method to return the path inside this SctRowViewModel.
		/// </summary>
		/// <returns>A path.</returns>
		public static PathData GetPath(this SctRowViewModel rowViewModel, PathColumn pathColumn)
		{
			// A row with no path value is treated as an empty path, which makes it a root.
			var path = rowViewModel.GetCellValue(pathColumn) as PathData;
			if (path == null)
				path = new PathData(string.Empty);
			return path;
		}

		/// <summary>
		/// Indicates if this SctRowViewModel has any children.
		/// </summary>
		/// <returns>If the current SctRowViewModel has any children, false otherwise.</returns>
		public static bool HasChildren(this SctRowViewModel row)
		{
			// A null row, or a null Children collection, counts as having no children.
			return row != null && row.Children != null && row.Children.Any();
		}

		/// <summary>
		/// Provides the number of parent SctRowViewModel that this SctRowViewModel has.
		/// </summary>
		/// <returns>Number of ancestor SctRowViewModels.</returns>
		public static int GetNumberOfAncestors(this SctRowViewModel row)
		{
			var parent = row.Parent;
			var numberOfAncestors = 0;
			while (parent != null)
			{
				numberOfAncestors++;
				parent = parent.Parent;
			}
			return numberOfAncestors;
		}

		/// <summary>
		/// The root itself is not counted. A null filter counts every descendant.
		/// </summary>
		internal static int GetNumberOfDescendants(this SctRowViewModel root, Predicate<SctRowViewModel> filter)
		{
			return TreeItemHelper<SctRowViewModel>.GetNumberOfDescendants(root, filter);
		}

		/// <summary>
		/// A breadth-first traversal of the current SctRowViewModel root's descendents.
		/// </summary>
		/// <returns>Enumeration of breadth-first traversal SctRowViewModels.</returns>
		internal static IEnumerable<SctRowViewModel> GetSelfAndDescendantsBreadthFirst(this SctRowViewModel root)
		{
			return TreeItemHelper<SctRowViewModel>.GetSelfAndDescendantsBreadthFirst(root);
		}

		/// <summary>
		/// A depth-first traversal of the current SctRowViewModel root's descendents.
		/// </summary>
		/// <returns>Enumeration of depth-first traversal SctRowViewModels.</returns>
		internal static IEnumerable<SctRowViewModel> GetDescendantsDepthFirst(this SctRowViewModel root)
		{
			return TreeItemHelper<SctRowViewModel>.GetDescendantsDepthFirst(root, null);
		}

		internal static IEnumerable<SctRowViewModel> GetDescendantsDepthFirst(this SctRowViewModel root, Predicate<SctRowViewModel> condition)
		{
			return TreeItemHelper<SctRowViewModel>.GetDescendantsDepthFirst(root, condition);
		}

		/// <summary>
		/// Identifies this SctRowViewModel's index among the root's descendents, based on a depth-first traversal.
		/// </summary>
		/// <param name="row">The row of which the index is retrieved.</param>
		/// <param name="roots">The list of roots.</param>
		/// <returns>SctRowViewModel's index, -1 if none is found.</returns>
		internal static int GetIndexOf(this SctRowViewModel row, IList<SctRowViewModel> roots)
		{
			return TreeItemHelper<SctRowViewModel>.GetIndexOf(row, roots);
		}
	}

	internal static class TreeItemHelper<T> where T : ITreeItem<T>
	{
		internal static int GetNumberOfDescendants(T root, Predicate<T> filter)
		{
			var count = 0;
			// The 100 is only the initial queue capacity. Deeper or wider trees grow it as needed.
			var queue = new Queue<T>(100);
			foreach (var child in root.Children)
			{
				queue.Enqueue(child);
			}
			while (queue.Count > 0)
			{
				var current = queue.Dequeue();
				if (filter == null || filter(current))
				{
					count++;
				}

				foreach (var child in current.Children)
				{
					queue.Enqueue(child);
				}
			}
			return count;
		}

		/// <summary>
		/// A breadth-first traversal of the current root's descendants.
		/// </summary>
		/// <returns>Enumeration of breadth-first traversal.</returns>
		internal static IEnumerable<T> GetSelfAndDescendantsBreadthFirst(T root)
		{
			yield return root;
			var queue = new Queue<T>(100);
			foreach (var child in root.Children)
			{
				queue.Enqueue(child);
			}
			while (queue.Count > 0)
			{
				var current = queue.Dequeue();
				yield return current;
				foreach (var child in current.Children)
				{
					queue.Enqueue(child);
				}
			}
		}
		/// <summary>
		/// A depth-first traversal of the current SctRowViewModel root's descendents.
		/// </summary>
		/// <returns>Enumeration of depth-first traversal.</returns>
		internal static IEnumerable<T> GetDescendantsDepthFirst(T root, Predicate<T> condition)
		{
			var stack = new Stack<T>(100);
			// Children are pushed in reverse so they pop in list order, giving a pre-order walk.
			for (var i = root.Children.Count - 1; i >= 0; i--)
			{
				stack.Push(root.Children[i]);
			}
			while (stack.Any())
			{
				var current = stack.Pop();
				if (condition == null || condition(current))
				{
					// A node that fails the condition is skipped, but its children are still
					// visited.
					yield return current;
				}
				for (var i = current.Children.Count - 1; i >= 0; i--)
				{
					stack.Push(current.Children[i]);
				}
			}
		}

		/// <summary>
		/// Identifies this item's index among a roots' descendents, based on a depth-first traversal.
		/// </summary>
		/// <param name="item">The item to find the index for.</param>
		/// <param name="roots">The list of roots to search through.</param>
		/// <returns>The index of the specified item, relative to hte root items, or -1 if item not found.</returns>
		internal static int GetIndexOf(T item, IList<T> roots)
		{
			var stack = new Stack<T>(100);
			for (var i = roots.Count - 1; i >= 0; i--)
			{
				stack.Push(roots[i]);
			}
			// The index counts every node popped in pre-order across all roots, so the first root
			// is 0.
			for (var index = 0; stack.Any(); index++)
			{
				var current = stack.Pop();
				// Matching is by reference, so equal-valued items are never confused.
				if (ReferenceEquals(current, item))
				{
					return index;
				}
				for (var i = current.Children.Count - 1; i >= 0; i--)
				{
					stack.Push(current.Children[i]);
				}
			}
			return -1;
		}
	}
}
