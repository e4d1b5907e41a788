using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Base container for attribute tokens - not intended to be used directly
    /// </summary>
    public abstract class BaseAttributeTokenCore
    {
        /// <summary>
        /// Resets all DataItem attributes to a zeroed out state.
        /// </summary>
        public abstract void ClearAllAttributes();

        /// <summary>
        /// Gets the string representation of the attribute for the given Node.
        /// </summary>
        /// <param name="dataItem">The DataItem on which to get the string for the attribute.</param>
        /// <returns>The string representation of the attribute for the given Node.</returns>
        public abstract string AttributeDataToString(DataItem dataItem);

        /// <summary>
        /// Gets the string representation of the attribute for the given Node.
        /// </summary>
        /// <param name="node">The Node on which to get the string for the attribute.</param>
        /// <returns>The string representation of the attribute for the given Node.</returns>
        public abstract string AttributeDataToString(Node node);

        /// <summary>
        /// Gets the string representation of the attribute for the given Node.
        /// </summary>
        /// <param name="terminal">The Terminal on which to get the string for the attribute.</param>
        /// <returns>The string representation of the attribute for the given Node.</returns>
        public abstract string AttributeDataToString(Terminal terminal);

        /// <summary>
        /// Determine if the attribute has set data for a specific item.
        /// </summary>
        /// <param name="dataItem">Item to check for attribute data.</param>
        /// <returns>True if the attribute has associated data.</returns>
        public abstract bool HasAttributeStorage(DataItem dataItem);

        /// <summary>
        /// Determine if the attribute has set data for a specific item.
        /// </summary>
        /// <param name="node">Item to check for attribute data.</param>
        /// <returns>True if the attribute has associated data.</returns>
        public abstract bool HasAttributeStorage(Node node);

        /// <summary>
        /// Determine if the attribute has set data for a specific item.
        /// </summary>
        /// <param name="terminal">Item to check for attribute data.</param>
        /// <returns>True if the attribute has associated data.</returns>
        public abstract bool HasAttributeStorage(Terminal terminal);

        /// <summary>
        /// Determine if the attribute has set data for a specific item.
        /// </summary>
        /// <param name="nonDiagramNode">Item to check for attribute data.</param>
        /// <returns>True if the attribute has associated data.</returns>
        public abstract bool HasAttributeStorage(NonDiagramNode nonDiagramNode);

        /// <summary>
        /// Copy attribute from source node to destination node.
        /// This allows attributes to be selectively serialized and copied.
        /// </summary>
        /// <param name="source">Source node to copy data from.</param>
        /// <param name="destination">Destination node to copy data into.</param>
        /// <param name="copyInfo">Node copy info contains a remapping of the copied DFIR elements.</param>
        public abstract void CopyAttribute(Node source, Node destination, NodeCopyInfo copyInfo);

        /// <summary>
        /// Copy attribute from source terminal to destination terminal.
        /// This allows attributes to be selectively serialized and copied.
        /// </summary>
        /// <param name="source">Source terminal to copy data from.</param>
        /// <param name="destination">Destination terminal to copy data into.</param>
        /// <param name="copyInfo">Node copy info contains a remapping of the copied DFIR elements.</param>
        public abstract void CopyAttribute(Terminal source, Terminal destination, NodeCopyInfo copyInfo);

        /// <summary>
        /// Copy attribute from source data item to destination data item.
        /// This allows attributes to be selectively serialized and copied.
        /// </summary>
        /// <param name="source">Source data item to copy data from.</param>
        /// <param name="destination">Destination data item to copy data into.</param>
        /// <param name="copyInfo">Node copy info contains a remapping of the copied DFIR elements.</param>
        public abstract void CopyAttribute(DataItem source, DataItem destination, NodeCopyInfo copyInfo);

        /// <summary>
        /// Copy attribute from source non-diagram node to destination non-diagram node.
        /// This allows attributes to be selectively serialized and copied.
        /// </summary>
        /// <param name="source">Source non-diagram node to copy data from.</param>
        /// <param name="destination">Destination non-diagram node to copy data into.</param>
        /// <param name="copyInfo">Node copy info contains a remapping of the copied DFIR elements.</param>
        public abstract void CopyAttribute(NonDiagramNode source, NonDiagramNode destination, NodeCopyInfo copyInfo);

        internal abstract void CloneAttribute(DfirRoot destination, NodeCopyInfo copyInfo);

        internal abstract Action RemoveAttributeAndGetCallbackToReparentOnNewDfirRoot(Node node);

        internal abstract Action RemoveAttributeAndGetCallbackToReparentOnNewDfirRoot(Terminal terminal);

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseAttributeTokenCore"/> class.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root this attribute should be attached to.</param>
        /// <param name="descriptor">Descriptor to identify the attribute.</param>
        protected BaseAttributeTokenCore(DfirRoot dfirRoot, AttributeDescriptor descriptor)
        {
            Log.Assert(3240924952, dfirRoot.AttributeDictionary != null, "BaseAttributeTokenCore assertion failures");
            // An attribute to be copied must have a name, because copying and reparenting find the
            // destination token by name through the dictionary.
            Log.Assert(1559304446, !descriptor.ShouldCopy || descriptor.Name != null, "Can't copy an attribute that does not have a name.");

            // Each token gets its own number from the root's dictionary counter.
            Index = dfirRoot.GetNewAttribute();
            Descriptor = descriptor;
            OwnerDictionary = dfirRoot.AttributeDictionary;

            // Unnamed tokens are not registered, so AllNamedAttributes does not return them, and
            // they are not carried over when a node moves to another root.
            if (this.Name != null)
            {
                OwnerDictionary.RegisterToken(this);
            }
        }

        internal AttributeDictionary OwnerDictionary
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the index of the attribute.
        /// </summary>
        public int Index
        {
            get;
            protected set;
        }

        /// <summary>
        /// Gets the name associated with the attribute.
        /// </summary>
        public string Name
        {
            get { return Descriptor.Name; }
        }

        /// <summary>
        /// Gets a value indicating whether the attribute should be copied for a copy
        /// of a node, terminal or data item.
        /// </summary>
        public bool ShouldCopy
        {
            get { return Descriptor.ShouldCopy; }
        }

        /// <summary>
        /// Gets the attribute descriptor.
        /// </summary>
        public AttributeDescriptor Descriptor
        {
            get;
            private set;
        }

        /// <summary>
        /// Performs a copy of the attribute value, either through copying the members if it is an IAttributeCopier,
        /// or just returning the source value.
        /// </summary>
        /// <typeparam name="T">The type of the attribute.</typeparam>
        /// <param name="source">The attribute data to copy from.</param>
        /// <param name="destination"> If destination is an IAttributeCopier, we'll copy into this instance,
        /// and if destination is null, we'll create a new instance of the attribute type.</param>
        /// <param name="copyInfo">Info used when copying a Diagram - used to provide information about other
        /// attribute mappings that might be necessary to copy an attribute.</param>
        /// <returns>Returns an instance of the destination value (which may not be the same object).</returns>
        public static T CopyAttributeValue<T>(T source, T destination, NodeCopyInfo copyInfo) where T : new()
        {
            // Copiers fill a destination object, so the copy does not share state with the source.
            // Any other value is returned as is, which means reference types end up shared.
            if (source is IAttributeCopier<T> attributeCopier)
            {
                // A null destination, such as a slot cleared to default(T), is replaced with new
                // T() so the copier always has an object to fill.
                if (destination == null)
                {
                    destination = new T();
                }

                attributeCopier.CopyAttributeFieldsTo(destination, copyInfo);
                return destination;
            }

            return source;
        }
    }
}
