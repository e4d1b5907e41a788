using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A base class for a graph node that can be traversed as a tree node but belongs to a different graph world.
    /// </summary>
    public abstract class NonDiagramNode : DfirElement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NonDiagramNode"/> class.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot.</param>
        /// <param name="parent">The parent of the new instance.</param>
        protected NonDiagramNode(DfirRoot dfirRoot, NonDiagramNode parent)
        {
            // The id comes from the root's counter, so ids are distinct only among non-diagram
            // nodes of the same root.
            UniqueId = dfirRoot.GetNextNonDiagramNodeUniqueId();
            // Parent may be null, which makes this node a tree root; it is stored as given and
            // never changed afterwards.
            Parent = parent;
            this.DfirRoot = dfirRoot;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NonDiagramNode"/> class.
        /// </summary>
        /// <param name="nonDiagramNodeToCopy">The nondiagram node to copy.</param>
        /// <param name="copyInfo">The copy info.</param>
        protected NonDiagramNode(NonDiagramNode nonDiagramNodeToCopy, NodeCopyInfo copyInfo)
        {
            // The copy belongs to the target root, not the source root, so its id and owner come
            // from copyInfo.
            var targetRoot = copyInfo.TargetDfirRoot;
            Verifier.VerifyValueIsNotNull(targetRoot, "newDfirRoot");
            this.DfirRoot = targetRoot;
            SetSourceModelIds(nonDiagramNodeToCopy as DfirElement);
            // A fresh id is drawn from the target root, so a copy never shares the UniqueId of the
            // node it came from.
            this.UniqueId = targetRoot.GetNextNonDiagramNodeUniqueId();

            // The mapping is registered before any child is copied, so children copied later can
            // find this node as their new parent.
            copyInfo.AddOldToNewMapping(nonDiagramNodeToCopy, this);
            // The parent must already have been copied into copyInfo, so copying goes top-down;
            // copying a child before its parent fails the check below.
            if (nonDiagramNodeToCopy.Parent != null)
            {
                NonDiagramNode newParent = copyInfo.GetMappingFor(nonDiagramNodeToCopy.Parent);
                Verifier.VerifyValueIsNotNull(newParent, nameof(newParent));
                Parent = newParent;
            }

            this.UseFullSourceModelId = nonDiagramNodeToCopy.UseFullSourceModelId;
        }

        /// <summary>
        /// Gets a unique Id for a non-diagram node.
        /// </summary>
        public int UniqueId { get; private set; }

        /// <summary>
        /// Gets the parent NonDiagramNode of this node.
        /// </summary>
        public NonDiagramNode Parent { get; }

        /// <summary>
        /// Gets the DfirRoot this NonDiagramNode is part of.
        /// </summary>
        public override DfirRoot DfirRoot { get; }

        /// <summary>
        /// Copies <b>this</b> and all children into <paramref name="copyInfo.TargetDfirRoot"/>.
        /// </summary>
        /// <param name="copyInfo">An object containing information related to the copy process.</param>
        /// <returns>A new node which is a copy of <b>this</b>.</returns>
        public abstract NonDiagramNode Copy(NodeCopyInfo copyInfo);

        /// <summary>
        /// Enumerates descendants of <b>this</b> node, which includes direct children of <b>this</b> node, preorder.
        /// </summary>
        public IEnumerable<NonDiagramNode> EnumerateDescendants()
        {
            var children = EnumerateChildren();
            // Preorder only within each level: all direct children come first, then each child's
            // descendants, so it reads more like a level-first listing. The sequence is lazy and
            // calls EnumerateChildren again each time it is enumerated.
            return children.Concat(children.SelectMany(c => c.EnumerateDescendants()));
        }

        /// <summary>
        /// Enumerates the direct children of <b>this</b> node, unsorted.
        /// </summary>
        public abstract IEnumerable<NonDiagramNode> EnumerateChildren();

        /// <summary>
        /// Gets an attribute value.
        /// </summary>
        /// <typeparam name="T">The type of the instance to retrieve.</typeparam>
        /// <param name="token">The attribute token associated with the attribute instance.</param>
        /// <returns>The attribute if it exists, if not then a new instance of the attribute.</returns>
        public T GetAttribute<T>(AttributeToken<T> token) where T : new()
        {
            // Attribute storage is managed by the token, which keys the value to this node.
            return token.GetAttribute(this);
        }

        /// <summary>
        /// Gets an attribute value.
        /// </summary>
        /// <typeparam name="T">The type of the instance to retrieve.</typeparam>
        /// <param name="token">The attribute token associated with the attribute instance.</param>
        /// <returns>The attribute if it exists, if not then a new instance of the attribute.</returns>
        public T GetAttribute<T>(SparseAttributeToken<T> token) where T : new()
        {
            return token.GetAttribute(this);
        }

        /// <summary>
        /// Determines whether the specified token has attribute storage.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns>
        ///   <c>true</c> if the specified token has attribute storage; otherwise, <c>false</c>.
        /// </returns>
        public bool HasAttributeStorage(BaseAttributeTokenCore token)
        {
            return token.HasAttributeStorage(this);
        }

        /// <summary>
        /// Sets an attribute value.
        /// </summary>
        /// <typeparam name="T">The type of the instance to set.</typeparam>
        /// <param name="token">The attribute token associated with the attribute instance.</param>
        /// <param name="value">The value to set.</param>
        public void SetAttribute<T>(AttributeToken<T> token, T value) where T : new()
        {
            token.SetAttribute(this, value);
        }

        /// <summary>
        /// Sets an attribute value.
        /// </summary>
        /// <typeparam name="T">The type of the instance to set.</typeparam>
        /// <param name="token">The attribute token associated with the attribute instance.</param>
        /// <param name="value">The value to set.</param>
        public void SetAttribute<T>(SparseAttributeToken<T> token, T value) where T : new()
        {
            token.SetAttribute(this, value);
        }

        /// <summary>
        /// Clears an attribute value from this node, if one exists.
        /// </summary>
        /// <typeparam name="T">The type of the instance to set.</typeparam>
        /// <param name="token">The attribute token associated with the attribute instance to clear.</param>
        public void ClearAttribute<T>(AttributeToken<T> token) where T : new()
        {
            token.ClearAttribute(this);
        }

        /// <summary>
        /// Clears an attribute value from this node, if one exists.
        /// </summary>
        /// <typeparam name="T">The type of the instance to set.</typeparam>
        /// <param name="token">The attribute token associated with the attribute instance to clear.</param>
        public void ClearAttribute<T>(SparseAttributeToken<T> token) where T : new()
        {
            token.ClearAttribute(this);
        }
    }
}
