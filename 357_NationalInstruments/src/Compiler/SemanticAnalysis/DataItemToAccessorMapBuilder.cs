using System.Collections.Generic;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Maps each data item of a graph to the data accessors that refer to it, in every diagram of the graph (accessors
    /// with no data item, such as an implicit loop data item's, are left out).
    /// </summary>
    internal sealed class DataItemToAccessorMapBuilder : NodeVisitor
    {
        /// <summary>
        /// Initializes the map of <paramref name="root"/>'s data items, each with no accessor yet.
        /// </summary>
        /// <param name="root">The graph.</param>
        public DataItemToAccessorMapBuilder(DfirRoot root)
        {
            Verifier.VerifyArgumentIsNotNull(root, nameof(root));
            Root = root;
            DataItemToAccessorMap = new Dictionary<DataItem, List<DataAccessor>>();
            foreach (DataItem dataItem in root.DataItems)
            {
                DataItemToAccessorMap[dataItem] = new List<DataAccessor>();
            }
        }

        /// <summary>Gets the graph mapped.</summary>
        public DfirRoot Root { get; }

        /// <summary>Gets the map from each data item to its accessors.</summary>
        public Dictionary<DataItem, List<DataAccessor>> DataItemToAccessorMap { get; }

        /// <summary>Adds a data accessor to its data item's list.</summary>
        /// <param name="dataAccessor">The accessor.</param>
        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            var dataItem = dataAccessor.DataItem;
            if (dataItem == null)
            {
                return;
            }
            if (!DataItemToAccessorMap.TryGetValue(dataItem, out var accessors))
            {
                accessors = new List<DataAccessor>();
                DataItemToAccessorMap[dataItem] = accessors;
            }
            accessors.Add(dataAccessor);
        }

        /// <summary>Visits the nodes of a diagram.</summary>
        /// <param name="diagram">The diagram.</param>
        protected override void VisitDiagram(Diagram diagram)
        {
            foreach (Node node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
            }
        }

        /// <summary>Other nodes refer to no data item.</summary>
        /// <param name="node">The node.</param>
        protected override void VisitNode(Node node)
        {
        }

        /// <summary>Visits the diagrams of a structure.</summary>
        /// <param name="structure">The structure.</param>
        protected override void VisitStructure(Structure structure)
        {
            foreach (Diagram diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
            }
        }
    }
}
