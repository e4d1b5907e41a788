using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.SkylineUtilities.DotSeparatedNameCache
{
    /// <summary>
    /// This class is private internal data structure that should never get exposed publically.
    /// It represents the in-memory B-tree like data structure that was created to growth over time
    /// and be searchable.
    /// </summary>
    internal abstract class InternalNameNode
    {
        /// <summary>
        /// Value used to indicate no restriction on maximum child depth.
        /// </summary>
        public const int AllChildren = -1;
    }
        
    /// <summary>
    /// This class is private internal data structure that should never get exposed publically.
    /// It represents the in-memory B-tree like data structure that was created to growth over time
    /// and be searchable.
    /// </summary>
    internal class InternalNameNode<T> : InternalNameNode
    {
        /// <summary>
        /// Linked structure pointing to children of this node.
        /// </summary>
        private readonly Dictionary<string,InternalNameNode<T>> _children;

        /// <summary>
        /// Linked structure pointing to the parent of this node.  This member is null when this node is
        /// the root node.
        /// </summary>
        private readonly InternalNameNode<T> _parent;

        /// <summary>
        /// Defines whether this internal node is a root node or not.  Root nodes contain a link to no
        /// parent.  Root nodes should have string.Empty as the data in the variable name, output FullyQualifiedName
        /// should be an empty string as well.
        /// </summary>
        public bool IsRootNode { get; private set; }

        /// <summary>
        /// Defines whether this internal node is a terminal internal node or not.  Terminal nodes contain Data or
        /// values like names or XML documents.  Terminal nodes are typically leaf nodes but not always so.
        /// </summary>
        public bool IsTerminalNode { get; private set; }

        /// <summary>
        /// Contains this node's string fragment of the fully qualified dot-separated name.  In other words,
        /// this can be used to step back up the hierarchy tree without the dots.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Contains the fully qualified dot-separate name of this node.  This is used to step back up
        /// the tree with the dots to maintain the fully qualified dot-separated name.
        /// </summary>
        public string FullyQualifiedName { get; private set; }

        /// <summary>
        /// Contains the user data that this node stores.  This is typically runtime read-only data.  It is 
        /// expected that whole new nodes get written to replace the old rather than change the value.
        /// </summary>
        /// <remarks>
        /// Data should only be set using the SetData() function.
        /// </remarks>
        public T Data { get; private set; }

        /// <summary>
        /// Is shorthand for asking if there are any children to this node.
        /// </summary>
        public bool HasChildren { get { return _children.Any(); } }

        /// <summary>
        /// Becomes true only through SetData, and becomes false again only through Clear.
        /// </summary>
        public bool HasData { get; private set; }

        /// <summary>
        /// Sets the data together with IsTerminalNode and HasData.
        /// </summary>
        /// <param name="data">Data to associated with this node.</param>
        public void SetData(T data)
        {
            Data = data;
            HasData = true;
            // Any node given data is terminal, including an intermediate node that still has
            // children.
            IsTerminalNode = true;
        }

        /// <summary>
        /// Static factory method for creating root node.
        /// </summary>
        /// <returns>A node defined to be the root node.</returns>
        public static InternalNameNode<T> MakeRootNode()
        {
            return new InternalNameNode<T>(null, string.Empty);
        }

        public static InternalNameNode<T> MakeRootNode(string name)
        {
            // A root with its own name. Link may strip that name from names it is given.
            return new InternalNameNode<T>(null, name);
        }

        /// <summary>
        /// Clears all children and data to prepare the node for reuse.
        /// </summary>
        /// <remarks>
        /// This call is not necessary in most cases.  It should typically only 
        /// be utilized in some kind of cache I/O error situation where the cache
        /// may need to be cleared and then repopulated.
        /// </remarks>
        public void Clear()
        {
            // Name is reset to empty even for a root created with a name.
            _children.Clear();
            Name = string.Empty;
            FullyQualifiedName = string.Empty;
            IsTerminalNode = false;
            Data = default(T);
            HasData = false;
        }

        /// <summary>
        /// Inserts the supplied name entry into the data structure.
        /// </summary>
        /// <param name="name">The name to store.  This name is broken up into parent-child nodes and inserted.</param>
        /// <param name="data">
        ///     Any user data to be store.  This object should follow the same guidelines as any typical
        ///     dictionary type object.
        /// </param>
        /// <returns>A reference to the node that was written.</returns>
        /// <exception cref="ArgumentException">Thrown when Link() is called on a non-root node.</exception>
        public InternalNameNode<T> Link(string name, T data)
        {
            // Paths are always resolved from the root, so non-root nodes refuse to link.
            if (!IsRootNode)
            {
                throw new ArgumentException(string.Format("Attempt to link '{0}' to non-root '{1}'", name, FullyQualifiedName));
            }

            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException("Cannot link null/empty/whitespace-only name");
            }

            // Only outer whitespace is trimmed. Whitespace inside segments is kept.
            name = name.Trim();

            // A name that starts with the root's own name and a dot loses that prefix. For a root
            // whose Name is empty, nothing is stripped.
            if (Name.Length > 0 && name.StartsWith(Name + ".", StringComparison.OrdinalIgnoreCase))
            {
                name = name.Substring(Name.Length + 1);
            }

            // Empty segments, as in "a..b", become nodes with an empty name.
            var split = name.Split('.');
            return Link(this, split, 0, split.Length, data);
        }

        /// <summary>
        /// Default constructor.  Converts a new node into a root node.
        /// </summary>
        private InternalNameNode()
            : this(null, string.Empty)
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="parent">The parent node to this. If as a root node, this is set to null.</param>
        /// <param name="name">The name of this node if it is not a root node.  Otherwise this value should be set to string.Empty.</param>
        private InternalNameNode(InternalNameNode<T> parent, string name)
        {
            _children = new Dictionary<string, InternalNameNode<T>>();
            _parent = parent;
            Name = name;
            IsRootNode = parent == null;
            IsTerminalNode = false;
            // Direct children of the root get their bare name, and deeper nodes get their name
            // joined with the parent's. For example, "b" under "a" becomes "a.b".
            FullyQualifiedName = parent == null || parent._parent == null ? name : string.Join(".", parent.FullyQualifiedName, name);
            HasData = false;
        }

        /// <summary>
        /// Non-recursive way to store very large numbers of names into the data structure.
        /// </summary>
        /// <param name="parent">The node to link the root to.</param>
        /// <param name="elements">The string split up into parts.</param>
        /// <param name="currentIndex">The current node</param>
        /// <param name="terminatingIndex">The index to stop at.</param>
        /// <param name="data">Data to link</param>
        /// <returns>A reference to the node that was written to.</returns>
        private static InternalNameNode<T> Link(InternalNameNode<T> parent, string[] elements, int currentIndex, int terminatingIndex, T data)
        {

            // Walks existing nodes and creates missing ones without recursion, so deep names do
            // not grow the stack.
            while (currentIndex != terminatingIndex)
            {
                InternalNameNode<T> node;
                if (parent._children.TryGetValue(elements[currentIndex], out node))
                {
                    parent = node;
                    currentIndex++;
                }
                else
                {
                    var newNodeEntry = new InternalNameNode<T>(parent, elements[currentIndex]);
                    parent._children.Add(elements[currentIndex], newNodeEntry);
                    parent = newNodeEntry;
                    currentIndex++;
                }
            }
            // The final node always receives the data, even when it already existed as an
            // intermediate node.
            parent.SetData(data);
            return parent;
        }

        /// <summary>
        /// Converts an internal name node into a node that can be marshaled outside the DSN cache.
        /// </summary>
        /// <returns>A prepared internal name node ready for pass over the service call.</returns>
        public NameNode<T> ToNameNode(int maxChildDepth)
        {
            List<NameNode<T>> children;
            // Depth 0 produces no children, -1 is unlimited, and positive values drop by one per
            // level. HasChildren still reports the real children when the tree is cut short.
            if (!_children.Any() || maxChildDepth == 0)
            {
                children = new List<NameNode<T>>();
            }
            else if (maxChildDepth == -1)
            {
                children = _children.Select(entry => entry.Value.ToNameNode(-1)).ToList();
            }
            else
            {
                children = _children.Select(entry => entry.Value.ToNameNode(maxChildDepth - 1)).ToList();
            }

            return new NameNode<T>(IsRootNode, IsTerminalNode, Name, FullyQualifiedName, children, HasChildren, HasData, Data);
        }
    }
}
