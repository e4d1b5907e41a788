using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Manager class that can be used in conjunction with data providers to populate a tree.
    /// </summary>
    public class TreeManager<T>
    {
        /// <summary>
        /// Several items may share one path, so each path maps to a set. Items are dictionary keys,
        /// so T's equality decides item identity. Path lookup relies on PathData's equality and
        /// hash.
        /// </summary>
        private readonly Dictionary<PathData, HashSet<T>> _pathToItemsMap = new Dictionary<PathData, HashSet<T>>();
        private readonly Dictionary<T, List<T>> _itemToChildrenMap = new Dictionary<T, List<T>>();
        private readonly Dictionary<T, T> _itemToParentMap = new Dictionary<T, T>();
        private readonly HashSet<T> _roots = new HashSet<T>();

        private PathColumnDescriptor _pathColumnDescriptor;

        /// <summary>
        /// Gets the root element items of this <see cref="TreeManager{T}"/>.
        /// </summary>
        public IEnumerable<T> Roots => _roots;

        internal PathColumn PathColumn => _pathColumnDescriptor.Column as PathColumn;

        /// <summary>
        /// Gets the dictionary containing all of the items for a given path.
        /// </summary>
        public IReadOnlyDictionary<PathData, HashSet<T>> PathToItemsDictionary => _pathToItemsMap;

        /// <summary>
        /// Initializes a new of the <see cref="TreeManager{T}"/> class using a given <see cref="PathColumnDescriptor"/>
        /// and <see cref="IEnumerable{T}"/>.
        /// </summary>
        public TreeManager(PathColumnDescriptor pathColumnDescriptor, IEnumerable<T> items)
        {
            _pathColumnDescriptor = pathColumnDescriptor;
            AddItems(items);
        }

        /// <summary>
        /// Clears the existing items in the tree.
        /// </summary>
        public void Clear()
        {
            _pathToItemsMap.Clear();
            _itemToChildrenMap.Clear();
            _itemToParentMap.Clear();
            _roots.Clear();
        }

        /// <summary>
        /// Gets a list of children of the given item.
        /// </summary>
        public IReadOnlyList<T> GetChildren(T item)
        {
            _itemToChildrenMap.TryGetValue(item, out List<T> children);
            // A leaf gets a new empty list that is not stored. Otherwise the stored list itself is
            // returned.
            return children ?? new List<T>();
        }

        /// <summary>
        /// Gets the parent of the given item.
        /// </summary>
        public T GetParent(T item)
        {
            // Returns default(T) when the item has no recorded parent, for roots and unknown items
            // alike.
            _itemToParentMap.TryGetValue(item, out T parent);
            return parent;
        }

        /// <summary>
        /// Gets the ancestors of the given item.
        /// </summary>
        public IEnumerable<T> GetAncestors(T item)
        {
            T parent = GetParent(item);
            // Walks upward until an item has no recorded parent.
            while (!(parent is null))
            {
                yield return parent;
                parent = GetParent(parent);
            }
        }

        /// <summary>
        /// Gets the descendants, in depth-first order, of the given item.
        /// </summary>
        public IEnumerable<T> GetDescendantsDepthFirst(T root)
        {
            // Yields lazily in pre-order, and the root is not included. 100 is only the initial
            // capacity.
            Stack<T> stack = new Stack<T>(100);

            //Right child is traversed first because stacks are last-in-first-out
            //Left child needs to be processed first, so right is pushed first.
            IReadOnlyList<T> children = GetChildren(root);
            for (int i = children.Count - 1; i >= 0; i--)
            {
                stack.Push(children[i]);
            }

            while (stack.Any())
            {
                T current = stack.Pop();
                yield return current;

                //Right child is traversed first because stacks are last-in-first-out
                //Left child needs to be processed first, so right is pushed first.
                children = GetChildren(current);
                for (int i = children.Count - 1; i >= 0; i--)
                {
                    stack.Push(children[i]);
                }
            }
        }

        /// <summary>
        /// Gets the number of descendants of the given item, optionally checking
        /// each item against a filter.
        /// </summary>
        public int CountNumberOfDescendants(T root, Predicate<T> filter)
        {
            int descendant = 0;
            // Breadth-first despite the variable name. The filter only decides what is counted.
            // Items below a rejected item are still visited, and the root is never counted. For
            // root→A→B with A rejected, the result is 1.
            Queue<T> stack = new Queue<T>(100);

            foreach (var child in GetChildren(root))
            {
                stack.Enqueue(child);
            }

            while (stack.Count > 0)
            {
                var current = stack.Dequeue();
                if (filter is null || filter(current))
                {
                    descendant++;
                }

                foreach (var child in GetChildren(current))
                {
                    stack.Enqueue(child);
                }
            }
            return descendant;
        }

        /// <summary>
        /// Gets the total number of items that were provided to this <see cref="TreeManager{T}"/>.
        /// </summary>
        public int CountTotalNumberOfItems()
        {
            // Each root adds itself plus its descendants. For one root with children A and B,
            // where A has one child, the total is 4. Items not reachable from a root are not
            // counted.
            return Roots.Sum(root => CountNumberOfDescendants(root, null) + 1);
        }

        internal void UpdatePath(T item, PathData oldValue, PathData newValue)
        {
            // Only the path index changes. Parent and child links stay as they were. Nothing
            // happens if the item was not registered under oldValue.
            if (RemovePathFromItemsMap(oldValue, item))
            {
                AddPathToItemsMap(newValue, item);
            }
        }

        /// <summary>
        /// Adds the items in the given <see cref="IEnumerable{T}"/> to this <see cref="TreeManager{T}"/>.
        /// </summary>
        public void AddItems(IEnumerable<T> items)
        {
            // The input is materialized once because it is walked twice.
            var itemArray = items as T[] ?? items.ToArray();
            // The first pass indexes every path before any parent lookup, so "A/B" finds "A" even
            // when it comes first in the input.
            foreach (var item in itemArray)
            {
                PathData path = GetPath(item);
                if (!(path is null))
                {
                    AddPathToItemsMap(path, item);
                }
                else
                {
                    _roots.Add(item);
                }
            }

            foreach (var item in itemArray)
            {
                PathData path = GetPath(item);
                if (!(path is null))
                {
                    PathData parentPath = path.GetParentPath();

                    // A path whose parent has no elements is top-level, so the item is a root.
                    if (parentPath.ElementCount > 0)
                    {
                        if (_pathToItemsMap.TryGetValue(parentPath, out var parentItems))
                        {
                            // When several items share the parent path, only the first one the set
                            // yields receives children.
                            T firstParent = parentItems.First();
                            if (!_itemToChildrenMap.TryGetValue(firstParent, out var childItems))
                            {
                                childItems = new List<T>();
                                _itemToChildrenMap.Add(firstParent, childItems);
                            }
                            childItems.Add(item);
                            _itemToParentMap[item] = firstParent;
                        }
                        else
                        {
                            // No item carries the parent path, so the orphan is treated as a root.
                            _roots.Add(item);
                        }
                    }
                    else
                    {
                        _roots.Add(item);
                    }
                }
            }
        }

        internal void RemoveItems(IEnumerable<T> items)
        {
            // Children of removed items are detached here and re-added at the end. They reattach
            // to another item with the same parent path or become roots.
            HashSet<T> valuesToReworkOn = new HashSet<T>();

            foreach (var item in items)
            {
                // Drops an item collected as a child of an earlier removed item, so it is not
                // re-added.
                valuesToReworkOn.Remove(item);
                PathData originalPath = GetPath(item);
                RemovePathFromItemsMap(originalPath, item);

                _roots.Remove(item);
                if (_itemToChildrenMap.TryGetValue(item, out var children))
                {
                    _itemToChildrenMap.Remove(item);
                    foreach (var child in children)
                    {
                        valuesToReworkOn.Add(child);
                        PathData childPath = GetPath(child);
                        // The child's path entry and parent link are cleared so that AddItems can
                        // rebuild them. Its own children stay attached to it.
                        RemovePathFromItemsMap(childPath, child);
                        RemoveItemFromParent(child);
                    }
                }

                RemoveItemFromParent(item);
            }
            AddItems(valuesToReworkOn);
        }

        private void RemoveItemFromParent(T item)
        {
            if (_itemToParentMap.TryGetValue(item, out var parent))
            {
                _itemToParentMap.Remove(item);
                if (_itemToChildrenMap.TryGetValue(parent, out var children))
                {
                    children.Remove(item);
                }
            }
        }

        private PathData GetPath(T item)
        {
            // The descriptor must yield a PathData or null, because a null path makes the item a
            // root.
            return (PathData)_pathColumnDescriptor.GetValue(item);
        }

        private void AddPathToItemsMap(PathData path, T item)
        {
            if (_pathToItemsMap.TryGetValue(path, out var items))
            {
                items.Add(item);
            }
            else
            {
                _pathToItemsMap[path] = new HashSet<T>() { item };
            }
        }

        private bool RemovePathFromItemsMap(PathData path, T item)
        {
            bool hasOtherItemsWithSamePath = false;
            if (!(path is null) && _pathToItemsMap.TryGetValue(path, out var items))
            {
                // True only when the item was in this path's set. The path key is removed once its
                // set becomes empty.
                hasOtherItemsWithSamePath = items.Remove(item);
                if (hasOtherItemsWithSamePath && !items.Any())
                {
                    _pathToItemsMap.Remove(path);
                }
            }
            return hasOtherItemsWithSamePath;
        }
    }
}
