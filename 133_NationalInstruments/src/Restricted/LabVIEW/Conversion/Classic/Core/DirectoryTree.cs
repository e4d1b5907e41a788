/*
 * Maps paths, given as sequences of components, to values in a tree of nodes with sorted children,
 * and finds the value at the deepest stored prefix of a query path. The default value of TData
 * marks a node with no data, so storing it is the same as storing nothing.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
	class DirectoryTree<TData>
	{
		private class DirectoryTreeNode<T>
		{
			public T Data { get; set; }

			public void AddChild(String pathComponent, DirectoryTreeNode<T> child)
			{
				if (!_children.ContainsKey(pathComponent))
				{
					_children.Add(pathComponent, child);
				}
				else
				{
					throw new ArgumentException("Child with path component " + pathComponent + " already exists.");
				}
			}

			public bool TryFindChild(String pathComponent, out DirectoryTreeNode<T> child)
			{
				return _children.TryGetValue(pathComponent, out child);
			}

			private readonly SortedList<String, DirectoryTreeNode<T>> _children =
				new SortedList<String, DirectoryTreeNode<T>>();
		}

		/// <summary>
		/// Walks the path, creating missing nodes, and stores data at the last one; throws if that
		/// node already existed and holds non-default data. With an empty path the root's data is
		/// set without this check.
		/// </summary>
		public void AddPath(IEnumerable<String> pathComponents, TData data)
		{
			var original = _root;
			var pathElement = original;
			var haveDataAlready = false;

			foreach (var pathComponent in pathComponents)
			{
				haveDataAlready = original.TryFindChild(pathComponent, out pathElement);

				if (!haveDataAlready)
				{
					pathElement = new DirectoryTreeNode<TData>();
					original.AddChild(pathComponent, pathElement);
				}

				original = pathElement;
			}

			if (haveDataAlready)
			{
				var originalData = original.Data;
				if (!EqualityComparer<TData>.Default.Equals(originalData, default(TData)))
				{
					throw new ArgumentException("An element of the tree with that path already exists.");
				}
			}

			original.Data = data;
		}

		/// <summary>
		/// Returns the data of the deepest matched node that has data, falling back to the root's:
		/// with X stored at a/b, the path a/b/c yields X and a/d yields the root's data.
		/// </summary>
		public TData FindClosestPathMatch(IEnumerable<String> pathComponents)
		{
			var original = _root;
			var pathElement = original;
			var closestData = original.Data;

			foreach (var pathComponent in pathComponents)
			{
				if (!original.TryFindChild(pathComponent, out pathElement))
				{
					break;
				}

				original = pathElement;
				if (!EqualityComparer<TData>.Default.Equals(original.Data, default(TData)))
				{
					closestData = original.Data;
				}
			}

			return closestData;
		}

		private readonly DirectoryTreeNode<TData> _root = new DirectoryTreeNode<TData>();
	}
}
