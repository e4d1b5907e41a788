using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineUtilities.DotSeparatedNameCache
{
    /// <summary>
    /// Contains  an immutable plain old C# object that represents a name node.
    /// </summary>
    /// <typeparam name="T">The data type for the node data.</typeparam>
    public class NameNode<T>
    {
        /// <summary>
        /// Contains true if this node is the root node of a name tree, false otherwise.
        /// </summary>
        public bool IsRootNode { get; private set; }

        /// <summary>
        /// Contains true if this node has attached data, false otherwise.
        /// </summary>
        public bool IsTerminalNode { get; private set; }

        /// <summary>
        /// Contains the partial name of this node only.  If you need the full dot-separated name, use
        /// FullyQualifiedName()
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Contains the fully qualified name including parents.  This can be null if the supplied node
        /// is the root node.
        /// </summary>
        public string FullyQualifiedName { get; private set; }

        /// <summary>
        /// Contains a list of children, if any, to this parent node.  This will be an empty list if there
        /// are no children. 
        /// </summary>
        public List<NameNode<T>> Children { get; private set; }

        /// <summary>
        /// If the map was built with a max level depth, this value defines whether the node originally had
        /// children.
        /// </summary>
        public bool OriginalHasChildren { get; private set; }

        /// <summary>
        /// Contains true if data has been attached to this node, false otherwise.
        /// </summary>
        public bool HasData { get; private set; }

        /// <summary>
        /// Contains user data if IsTerminalNode is true.  For efficiency if IsTerminalNode is false,
        /// this value may not be initialized.  Check IsTerminalNode before utilizing this value.
        /// </summary>
        public T Data { get; private set; }

        /// <summary>
        /// Initializes a new name node.
        /// </summary>
        /// <param name="isRootNode">Defines whether a name node is a root node.</param>
        /// <param name="isTerminalNode">Defines whether a name node is 'closed' or has attached data.</param>
        /// <param name="name">The partial name of the node.</param>
        /// <param name="fullyQualifiedName">The fully qualified name including parent names.</param>
        /// <param name="children">A list of children to this node.  Can be empty, but never null.</param>
        /// <param name="originalHasChildren">When the data is produced with a max level depth params, this value
        /// defines if this is node originally had children.</param>
        /// <param name="hasData">Defines whether a name has attached data.</param>
        /// <param name="data">The data attached to the name node.</param>
        public NameNode(bool isRootNode, bool isTerminalNode, string name, string fullyQualifiedName, List<NameNode<T>> children, bool originalHasChildren, bool hasData, T data)
        {
            // Children is stored by reference, not copied.
            IsRootNode = isRootNode;
            IsTerminalNode = isTerminalNode;
            Name = name;
            FullyQualifiedName = fullyQualifiedName;
            Children = children;
            OriginalHasChildren = originalHasChildren;
            Data = data;
            // IsTerminalNode and HasData are set independently from the arguments.
            HasData = hasData;
        }

        /// <summary>
        /// Recursively searches through nodes for a given node based on full name.
        /// </summary>
        /// <param name="fullyQualifiedName">Search term.</param>
        /// <returns></returns>
        public NameNode<T> FindNode(string fullyQualifiedName)
        {
            // Comparison is ordinal and case-sensitive, and the first depth-first match wins. The
            // root's name is empty, so FindNode("") returns the root.
            if (fullyQualifiedName == FullyQualifiedName)
            {
                return this;
            }
            foreach (var child in Children)
            {
                var result = child.FindNode(fullyQualifiedName);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }
    }
}
