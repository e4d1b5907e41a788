using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW;
using NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    using DataAccessors = List<DataAccessor>; // Key - dataItem, Value - list of accessors
    
    /// <summary>
    /// Calculates a dictionary that contain the mapping of each data item to list of its accessors
    /// </summary>
    [SuppressMessage(@"NationalInstruments.MeasurementStudio.Libraries", @"LRT007:InternalTypesAreInInternalNamespace", Justification=@"TODO")]
    internal class DataItemToAccessorMapBuilder : NodeVisitor
    {
        internal DataItemToAccessorMapBuilder(VirtualInstrument vi)
        {
            Verifier.VerifyArgumentIsNotNull(vi, @"vi");
            VI = vi;
            // Every data item is given an empty list up front, so items with no accessors still
            // appear in the map with an empty list.
            DataItemToAccessorMap = new Dictionary<DataItem, DataAccessors>(vi.DataItems.Count);
            foreach (DataItem dataItem in vi.DataItems)
            {
                DataItemToAccessorMap.Add(dataItem, new DataAccessors());
            }
        }
        /// <summary>
        /// The virtual instrument the build assoicated with
        /// </summary>
        internal VirtualInstrument VI { get; private set; }
        /// <summary>
        /// The data item to accessor map
        /// </summary>
        internal Dictionary<DataItem, DataAccessors> DataItemToAccessorMap { get; private set; }

        /// <summary>
        /// Overriden from NodeVisitor
        /// </summary>
        /// <param name="dataAccessor">The data accessor visited</param>
        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            // An accessor whose data item was not in the VI's DataItems at construction throws
            // KeyNotFoundException here.
            DataItemToAccessorMap[dataAccessor.DataItem].Add(dataAccessor);
        }
        /// <summary>
        /// Overriden from NodeVisitor
        /// </summary>
        /// <param name="diagram">The diagram visited</param>
        protected override void VisitDiagram(Diagram diagram)
        {
            foreach (Node node in diagram.Nodes)
            {
                // Each node is dispatched to its own visit method, so accessors are collected and
                // structures recurse into their diagrams.
                node.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Overriden from NodeVisitor
        /// </summary>
        /// <param name="node">The node visited</param>
        protected override void VisitNode(Node node)
        {
        }
        /// <summary>
        /// Overriden from NodeVisitor
        /// </summary>
        /// <param name="structure">The structure visited</param>
        protected override void VisitStructure(Structure structure)
        {
            // Every diagram of a structure is walked, so accessors in nested diagrams are
            // collected too.
            foreach (Diagram diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
            }
        }              
    }
}
