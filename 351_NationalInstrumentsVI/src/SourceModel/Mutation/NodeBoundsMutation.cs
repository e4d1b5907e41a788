using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// The size a <see cref="NodeBoundsMutation"/> gives the nodes of one XML name.
    /// </summary>
    internal sealed class NodeBoundsMutationInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeBoundsMutationInfo"/> class.
        /// </summary>
        /// <param name="width">The width the nodes get.</param>
        /// <param name="height">The height the nodes get.</param>
        public NodeBoundsMutationInfo(float width, float height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>Gets the width the nodes get.</summary>
        public float Width { get; }

        /// <summary>Gets the height the nodes get.</summary>
        public float Height { get; }
    }

    /// <summary>
    /// File upgrade that sets the size of the nodes of given XML names: each such node's Bounds ("left top width height")
    /// keeps its position and gets the width and height of its name's <see cref="NodeBoundsMutationInfo"/>.
    /// </summary>
    internal abstract class NodeBoundsMutation : IXmlMutation
    {
        private static readonly XName _boundsXName = XName.Get("Bounds");

        private readonly Dictionary<XName, NodeBoundsMutationInfo> _mutationInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeBoundsMutation"/> class, a forward upgrade.
        /// </summary>
        /// <param name="mutationInfo">The sizes, keyed by the XML name of the nodes they apply to.</param>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        protected NodeBoundsMutation(Dictionary<XName, NodeBoundsMutationInfo> mutationInfo, Version version, DateTime dateAdded)
            : this(mutationInfo, version, dateAdded, MutationAttributes.Forward)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NodeBoundsMutation"/> class.
        /// </summary>
        /// <param name="mutationInfo">The sizes, keyed by the XML name of the nodes they apply to.</param>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        /// <param name="attributes">The mutation's attributes.</param>
        protected NodeBoundsMutation(Dictionary<XName, NodeBoundsMutationInfo> mutationInfo, Version version, DateTime dateAdded, MutationAttributes attributes)
        {
            _mutationInfo = mutationInfo;
            Version = version;
            DateAdded = dateAdded;
            Attributes = attributes;
        }

        /// <inheritdoc />
        public MutationAttributes Attributes { get; }

        /// <inheritdoc />
        public Version Version { get; }

        /// <inheritdoc />
        public DateTime DateAdded { get; }

        /// <inheritdoc />
        public virtual bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var modified = false;
            foreach (var node in rootElement.DescendantsAndSelf().Where(element => _mutationInfo.ContainsKey(element.Name)))
            {
                var bounds = node.Attribute(_boundsXName);
                if (bounds == null)
                {
                    continue;
                }
                var values = bounds.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                var info = _mutationInfo[node.Name];
                bounds.SetValue(string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} {1} {2} {3}",
                    float.Parse(values[0], CultureInfo.InvariantCulture),
                    float.Parse(values[1], CultureInfo.InvariantCulture),
                    info.Width,
                    info.Height));
                modified = true;
            }
            return modified;
        }

        /// <inheritdoc />
        public virtual bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotSupportedException();
        }
    }
}
