using System.Collections.Generic;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.SourceModel.Modeling;
using DfirDataItem = NationalInstruments.LabVIEW.DFIR.DataItem;
using DfirNode = NationalInstruments.LabVIEW.DFIR.Node;
using DfirTerminal = NationalInstruments.LabVIEW.DFIR.Terminal;
using ModelDataItem = NationalInstruments.LabVIEW.VI.SourceModel.DataItem;
using ModelNode = NationalInstruments.SourceModel.Modeling.Node;
using ModelTerminal = NationalInstruments.SourceModel.Modeling.Terminal;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
    /// <summary>
    /// Maps the DFIR VI Model objects to the LabVIEW Model objects and vice versa.
    /// </summary>
    /// <remarks>
    /// Tracking of this association is necessary for surfacing back end errors to the front end.
    /// </remarks>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIRVI", Justification = "TODO")]
    public class DFIRVIModelMap
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore", Justification = "TODO")]
        private Dictionary<Element, DfirNode> _modelToDFIRNodeMap;
        private Dictionary<DfirNode, Element> _dfirToModelNodeMap;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore", Justification = "TODO")]
        private Dictionary<ModelTerminal, DfirTerminal> _modelToDFIRTerminalMap;
        private Dictionary<DfirTerminal, ModelTerminal> _dfirToModelTerminalMap;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore", Justification = "TODO")]
        private Dictionary<ModelDataItem, DfirDataItem> _modelToDFIRDataItemMap;
        private Dictionary<DfirDataItem, ModelDataItem> _dfirToModelDataItemMap;
        /// <summary>
        /// Keyed by model node only. It is kept separate from the element-to-node maps.
        /// </summary>
        private Dictionary<ModelNode, PluginNodeTerminalAssociator> _modelToTerminalAssociatorMap; 
        internal DFIRVIModelMap()
        {
            _modelToDFIRNodeMap = new Dictionary<Element, DfirNode>();
            _dfirToModelNodeMap = new Dictionary<DfirNode, Element>();
            _modelToDFIRTerminalMap = new Dictionary<ModelTerminal, DfirTerminal>();
            _dfirToModelTerminalMap = new Dictionary<DfirTerminal, ModelTerminal>();
            _modelToDFIRDataItemMap = new Dictionary<ModelDataItem, DfirDataItem>();
            _dfirToModelDataItemMap = new Dictionary<DfirDataItem, ModelDataItem>();
            _modelToTerminalAssociatorMap = new Dictionary<ModelNode, PluginNodeTerminalAssociator>();
        }

        /// <summary>
        /// Get the corresponding DFIR data item for the given VI model data item.
        /// </summary>
        /// <param name="dataItem">The data item in the source model.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIR", Justification = "TODO")]
        public DfirDataItem GetDFIRDataItem(ModelDataItem dataItem)
        {
            // The indexer throws KeyNotFoundException if the data item was never passed to
            // MapDataItem. Use it only for items known to be mapped.
            return _modelToDFIRDataItemMap[dataItem];
        }

        /// <summary>
        /// Get the corresponding DFIR Node for the specific VI Model Element.
        /// </summary>
        /// <param name="element">The element in the source model.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIR", Justification = "TODO")]
        public DfirNode GetDFIRNode(Element element)
        {
            return _modelToDFIRNodeMap[element];
        }

        /// <summary>
        /// Gets the DFIR node corresponding with the given source model element.
        /// </summary>
        /// <param name="element">The element in the source model.</param>
        /// <remarks>
        /// If the element provided has no DFIR node, this method returns null.
        /// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIR", Justification = "TODO")]
        public DfirNode TryGetDFIRNode(Element element)
        {
            DfirNode node;
            // TryGetValue leaves the out value at its default when the key is absent, so an
            // unmapped element gives null rather than an exception.
            _modelToDFIRNodeMap.TryGetValue(element, out node);
            return node;
        }

        /// <summary>
        /// Get the Corresponding DFIR Terminal for the given Terminal in the source model.
        /// </summary>
        /// <param name="terminal">The terminal in the source model.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIR", Justification = "TODO")]
        public DfirTerminal GetDFIRTerminal(ModelTerminal terminal)
        {
            return _modelToDFIRTerminalMap[terminal];
        }
        
        /// <summary>
        /// Gets the DFIR terminal corresponding with the given source model terminal.
        /// </summary>
        /// <param name="terminal">The terminal in the source model.</param>
        public DfirTerminal TryGetDFIRTerminal(ModelTerminal terminal)
        {
            DfirTerminal dfirTerminal;
            // Returns null for a terminal that was never mapped, unlike GetDFIRTerminal, which
            // throws KeyNotFoundException.
            _modelToDFIRTerminalMap.TryGetValue(terminal, out dfirTerminal);
            return dfirTerminal;
        }
        
        /// <summary>
        /// Gets the model data item associated with the DFIR data item.
        /// </summary>
        /// <param name="dataItem">DFIR data item</param>
        public ModelDataItem GetModelDataItem(DfirDataItem dataItem)
        {
            // Reverse lookup used to report back-end results on the source model; throws if the
            // DFIR data item has no model counterpart.
            return _dfirToModelDataItemMap[dataItem];
        }

        /// <summary>
        /// Gets the element associated with the DFIR node.
        /// </summary>
        /// <param name="node">DFIR node.</param>
        public Element GetModelElement(DfirNode node)
        {
            // Throws for DFIR nodes that have no diagram element, such as nodes created without a
            // MapNode call.
            return _dfirToModelNodeMap[node];
        }

        /// <summary>
        /// Gets the model terminal corresponding with the given DFIR terminal.
        /// </summary>
        /// <param name="terminal">DFIR terminal.</param>
        public ModelTerminal GetModelTerminal(DfirTerminal terminal)
        {
            return _dfirToModelTerminalMap[terminal];
        }

        /// <summary>
        /// Adds the pair in both directions. Dictionary.Add throws ArgumentException when a key is
        /// already present, so each model data item and each DFIR data item can be mapped only
        /// once. If the second Add throws, the first entry stays, leaving the two maps out of step.
        /// </summary>
        internal void MapDataItem(ModelDataItem modelDataItem, DfirDataItem dfirDataItem)
        {
            _modelToDFIRDataItemMap.Add(modelDataItem, dfirDataItem);
            _dfirToModelDataItemMap.Add(dfirDataItem, modelDataItem); 
        }

        /// <summary>
        /// Maps the specified node and the corresponding element to each other.
        /// </summary>
        /// <param name="element">Element in the input VI Model.</param>
        /// <param name="node">Node in the DFIR.</param>
        internal void MapNode(Element element, DfirNode node)
        {
            // Both directions are filled so that an error reported on a DFIR node can be traced
            // back to its diagram element. A repeated element or node makes Add throw, and if the
            // reverse Add is the one that fails, the forward entry has already been stored.
            _modelToDFIRNodeMap.Add(element, node);
            _dfirToModelNodeMap.Add(node, element);
        }

        /// <summary>
        /// Maps the specified terminal and the corresponding DFIR terminal to each other.
        /// </summary>
        /// <param name="modelTerminal">Terminal in the source model.</param>
        /// <param name="dfirTerminal">Terminal in the DFIR.</param>
        internal void MapTerminal(ModelTerminal modelTerminal, DfirTerminal dfirTerminal)
        {
            // Same one-to-one rule as for nodes: a terminal on either side may be mapped only
            // once, or Add throws.
            _modelToDFIRTerminalMap.Add(modelTerminal, dfirTerminal);
            _dfirToModelTerminalMap.Add(dfirTerminal, modelTerminal);
        }

        /// <summary>
        /// Throws KeyNotFoundException unless MapPlugInNodeTerminalAssociator was called for this
        /// node first.
        /// </summary>
        internal PluginNodeTerminalAssociator GetPlugInNodeTerminalAssociator(ModelNode plugInNode)
        {
            return _modelToTerminalAssociatorMap[plugInNode];
        }

        /// <summary>
        /// This map has one direction only; there is no lookup from an associator back to its node.
        /// A second associator for the same node makes Add throw.
        /// </summary>
        internal void MapPlugInNodeTerminalAssociator(ModelNode plugInNode, PluginNodeTerminalAssociator associator)
        {
            _modelToTerminalAssociatorMap.Add(plugInNode, associator);
        }
    }
}
