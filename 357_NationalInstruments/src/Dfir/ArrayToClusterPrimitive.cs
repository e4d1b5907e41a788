/*
 * Defines a diagram node with one array input and one cluster output, plus a cluster element count
 * that new nodes start at 9 and copies take from their source. Create builds a fresh node,
 * CopyNodeInto builds a copy under a new parent diagram, and AcceptVisitor hands the node to the
 * visitor's array-to-cluster method. Every terminal accessor reads the node's terminal list by
 * position, and that order comes from the static terminal table.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents an ArrayToClusterPrimitive that converts array to cluster.
    /// </summary>
    public sealed class ArrayToClusterPrimitive : Primitive, IHasSizeProperty
    {
        /// <summary>
        /// Order matters: index 0 is the cluster output and index 1 is the array input. Every
        /// terminal property below reads Terminals by these positions, so reordering the entries
        /// would swap what they return.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo { Name = "cluster",     Direction = Direction.Output, Usage = TerminalUsage.InOut, DataType = SolvaNia.Void},
            new CommonPluginNodeTerminalInfo { Name = "array",       Direction = Direction.Input,  Usage = TerminalUsage.Input, DataType = SolvaNia.Void},
        };

        private uint _clusterSize = 0;

        private ArrayToClusterPrimitive(Diagram diagram)
        : base(diagram, _terminalData)
        {
            Size = 9;
        }

        /// <summary>
        /// Runs the base copy with the same copy info, then takes Size from the source, so a copy
        /// of a node sized 5 also has Size 5.
        /// </summary>
        private ArrayToClusterPrimitive(Diagram newParentDiagram, ArrayToClusterPrimitive nodeToCopy, NodeCopyInfo copyInfo)
        : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            Size = nodeToCopy.Size;
        }

        /// <summary>
        /// Creates an ArrayToClusterPrimitive in the specified diagram.
        /// </summary>
        public static ArrayToClusterPrimitive Create(Diagram diagram)
        {
            return new ArrayToClusterPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitArrayToClusterPrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Goes through the private copy constructor so the cluster size carries over to the
            // new node.
            return new ArrayToClusterPrimitive(newParentNode as Diagram, this, copyInfo);
        }

        /// <summary>
        /// Gets the output terminal of this <see cref="ArrayToClusterPrimitive" />.
        /// </summary>
        public Terminal OutputTerminal
        {
            get
            {
                return Terminals[0];
            }
        }

        /// <summary>
        /// Gets the input terminal of this <see cref="ArrayToClusterPrimitive" />.
        /// </summary>
        public Terminal InputTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// The number of elements of the output cluster.
        /// </summary>
        public uint Size
        {
            get
            {
                return _clusterSize;
            }
            set
            {
                // Assigning the current value does nothing, and a changed value is stored without
                // calling NotifyPropertyChange.
                if (this._clusterSize != value)
                {
                    this._clusterSize = value;
                }
            }
        }

        /// <summary>
        /// Alternate names for InputTerminal and OutputTerminal, returning the same terminals by
        /// the same indices.
        /// </summary>
        public Terminal ArrayTerminal => Terminals[1];
        public Terminal ClusterTerminal => Terminals[0];

        public override int ResourceId => 1168;
    }
}
