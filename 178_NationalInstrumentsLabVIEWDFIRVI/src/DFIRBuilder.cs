/*
 * DFIRBuilder walks a LabVIEW source model as a visitor and builds a matching DFIR graph. Each
 * node visitor creates a DFIR node on the diagram held in _currentDiagram, records the
 * model-to-DFIR pairing in the map, and pairs each model terminal with a DFIR terminal whose type
 * has been translated. Wires are only queued while nodes are visited; ConnectWires builds them
 * later, once every terminal they touch has a mapping. A case structure takes two passes:
 * VisitCaseStructure creates and maps the DFIR structure, its diagrams, tunnels and selector, and
 * then the visits of its border nodes look those objects up in the map to pair their terminals.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.SourceModel;

using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.LabVIEW.Design;

using VirtualInstrument = NationalInstruments.LabVIEW.DFIR.VirtualInstrument;
using Direction = NationalInstruments.LabVIEW.DFIR.Direction;
using Diagram = NationalInstruments.LabVIEW.DFIR.Diagram;
using Wire = NationalInstruments.LabVIEW.DFIR.Wire;
using Terminal = NationalInstruments.LabVIEW.DFIR.Terminal;
using Node = NationalInstruments.LabVIEW.DFIR.Node;
using PluginNode = NationalInstruments.LabVIEW.DFIR.PluginNode;
using BorderNode = NationalInstruments.SourceModel.Modeling.BorderNode;
using CaseSelector = NationalInstruments.LabVIEW.VI.SourceModel.CaseSelector;
using CaseStructure = NationalInstruments.LabVIEW.VI.SourceModel.CaseStructure;
using CaseTunnel = NationalInstruments.LabVIEW.VI.SourceModel.CaseTunnel;
using DataAccessor = NationalInstruments.LabVIEW.VI.SourceModel.DataAccessor;
using DataItem = NationalInstruments.LabVIEW.VI.SourceModel.DataItem;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
	/// <summary>
	/// Translate the source LabVIEW.VIModel to a DFIR.VirtualInstrument object
	/// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIR", Justification = "TODO")]
    public partial class DFIRBuilder : IVirtualInstrumentVisitor, IElementVisitor
	{
        /// <summary>
        /// The DFIR diagram that every node-creating visitor adds its node to, so it must point at
        /// the diagram that matches the model element being visited.
        /// </summary>
        private Diagram _currentDiagram;
        /// <summary>
        /// Holds the model-to-DFIR pairings for nodes, terminals and data items; later steps such
        /// as the selector and tunnel visits and ConnectWires read back what earlier steps stored
        /// here.
        /// </summary>
        private DFIRVIModelMap _map;
        /// <summary>
        /// Model wires queued by StoreWire and turned into DFIR wires only in ConnectWires, after
        /// the node terminals they attach to have been mapped.
        /// </summary>
        private List<SourceModel.Modeling.Wire> _storedWires;
        private List<PluginNode> _nodesToDecompose;

        /// <summary>
        /// Initializes a new instance of the <see cref="DFIRBuilder"/> class.
        /// </summary>
        public DFIRBuilder()
		{
            _map = new DFIRVIModelMap();
            _storedWires = new List<SourceModel.Modeling.Wire>();
			_nodesToDecompose = new List<PluginNode>();
		}

		/// <summary>
		/// Gets the DFIRVirtualInstrument
		/// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIRVI", Justification = "TODO")]
        public VirtualInstrument DFIRVI { get; private set; }

		/// <summary>
		/// Gets the DFIRVIModelMap object
		/// </summary>
		public DFIRVIModelMap Map
		{
            get { return _map; }
		}

        /// <summary>
        /// Every terminal and tunnel type is passed through here, so a DFIR terminal never receives
        /// a null type; a non-null type is returned as it is, unchanged.
        /// </summary>
        internal static IDataType TranslateDataType(IDataType dataType)
        {
            // convert all null DataTypes to Void
            dataType = dataType ?? BuiltinDataType.Void;
            return dataType;
        }

		/// <summary>
		/// A model terminal and its DFIR terminal have the same direction, seen from their node (an
		/// input takes data in); the type propagation's reflection maps them back the same way. A
		/// terminal of no direction keeps none; one not known yet stays unknown.
		/// </summary>
		internal static Direction TranslateDirection(SourceModel.Modeling.Direction direction)
		{
			switch (direction)
			{
				case SourceModel.Modeling.Direction.Input:
					return Direction.Input;
				case SourceModel.Modeling.Direction.Output:
					return Direction.Output;
				case SourceModel.Modeling.Direction.None:
					return Direction.NoDirection;
				// Any value other than the three named ones maps to Unknown.
				default:
					return Direction.Unknown;
			}
		}

		// Loop through all of our stored wires and draw them inside the VI diagram that was created
		private void ConnectWires()
		{
		    // Replace each sequences wire with an order.
		    ChangeSequenceWiresToOrderConnection();

		    // For each model wire, the terminals attached to a node terminal become the start
		    // terminals of the DFIR wire, and the rest become new branches, so one model wire
		    // yields exactly one DFIR wire.
		    foreach (var modelWire in _storedWires)
			{
				// For every stored wire, add a branch to the start DFIR terminal per final termination.
                var startTerminals = new List<NationalInstruments.LabVIEW.DFIR.Terminal>();
                var endTerminals = new List<SourceModel.Modeling.Terminal>();

                // Add the wire segments that have been already created
                foreach (SourceModel.Modeling.Terminal terminal in modelWire.Terminals)
                {
                    // GetDFIRTerminal needs the attached node terminal to be mapped already, which
                    // is why ConnectWires must run only after all nodes have been visited.
                    if (terminal.ConnectedTerminal != null) startTerminals.Add(_map.GetDFIRTerminal(terminal.ConnectedTerminal));
                    else endTerminals.Add(terminal);
                }
                // The wire's parent must have been mapped to a DFIR Diagram; the cast throws if it
                // maps to any other kind of node.
                var dfirWire = Wire.Create(
                    (Diagram)_map.GetDFIRNode(modelWire.Parent),
                    startTerminals);

                MapNode(modelWire, dfirWire);

                // Map our existing terminal wire segments
                int tIndex = 0;
                // This filter yields the connected terminals in the same order as the first loop,
                // so the terminal at position tIndex is expected to be the wire's end at the same
                // position in startTerminals.
                foreach (SourceModel.Modeling.Terminal modelTerminal in modelWire.Terminals.Where(t => t.ConnectedTerminal != null))
                {
                    MapTerminalAndType(modelTerminal, dfirWire.Terminals[tIndex]);
                    tIndex++;
                }

				// Now loop through each end term we discovered and complete its connection
                foreach (SourceModel.Modeling.Terminal modelTerminal in endTerminals)
				{
					// Each terminal that is not attached to a node gets its own new branch, and
					// that branch is paired with the model terminal.
					var endTerm = dfirWire.CreateBranch();
                    MapTerminalAndType(modelTerminal, endTerm);
                }

                // Finally, loop through each dangling wire branch that existed in the source model and reproduce it as a wire branch in the DFIR
                int danglingCount = modelWire.Joints.Count(j => j.Dangling);
                // A model wire with two dangling joints, for example, gets two extra branches that
                // are paired with no model terminal and are typed Void.
                for (int i = 0; i < danglingCount; ++i)
                {
                    var danglingTerm = dfirWire.CreateBranch();
                    danglingTerm.DataType = BuiltinDataType.Void; // Dangling wire branches in the model are void
                }
			}
		}

        /// <summary>
        /// Records the pairing and sets SourceNodeId to the element's IdentifierPath; an element
        /// that is not a Connectable gets an empty id instead.
        /// </summary>
        private void MapNode(SourceModel.Modeling.Element element, Node node)
        {
            _map.MapNode(element, node);

            Connectable c = element as Connectable;
            if (c != null) node.SourceNodeId = c.IdentifierPath;
            else node.SourceNodeId = string.Empty;
        }

        /// <summary>
        /// Maps terminal and type.
        /// </summary>
        /// <param name="modelTerminal">The model terminal.</param>
        /// <param name="dfirTerminal">The DFIR terminal.</param>
        private void MapTerminalAndType(SourceModel.Modeling.Terminal modelTerminal, Terminal dfirTerminal)
        {
            // The mapping is recorded before the type is set, and a null model type becomes Void.
            _map.MapTerminal(modelTerminal, dfirTerminal);
            dfirTerminal.DataType = TranslateDataType(modelTerminal.DataType);
        }
        
        /// <summary>
        /// Pairs the i-th DFIR input with the i-th model input terminal, and the outputs the same
        /// way; this relies on both sides listing terminals in the same order. ElementAt throws if
        /// the model has fewer terminals than the DFIR node, so a DFIR node with three inputs maps
        /// model InputTerminals 0, 1 and 2.
        /// </summary>
        private void StandardMapTerminalsAndTypes(SourceModel.Modeling.Connectable modelNode, Node dfirNode)
        {
            // Create mappings from source model terminals to dfir terminals
            int i = 0;
            foreach (var inputTerm in dfirNode.Terminals.Where(Terminal.IsInput))
            {
                MapTerminalAndType(modelNode.InputTerminals.ElementAt(i), inputTerm);
                i++;
            }
            i = 0;
            foreach (var outputTerm in dfirNode.Terminals.Where(Terminal.IsOutput))
            {
                MapTerminalAndType(modelNode.OutputTerminals.ElementAt(i), outputTerm);
                i++;
            }
        }

		/// <summary>
		/// Only queues the wire; no DFIR wire exists until ConnectWires runs.
		/// </summary>
		private void StoreWire(SourceModel.Modeling.Wire wire)
		{
            _storedWires.Add (wire);
		}

		/// <summary>
		/// Maps the array input, then for each chunk one element terminal and one index terminal
		/// per dimension; with Rank 2 and 3 chunks that is 1 + 3 + 6 = 10 terminals.
		/// </summary>
		public void VisitArrayIndex(ArrayIndex arrayIndex)
		{
            ArrayIndexNode dfirArrayIndex = ArrayIndexNode.Create(
                _currentDiagram,
                arrayIndex.Rank,
                arrayIndex.VerticalChunkCount);
                
            dfirArrayIndex.NumberOfDimensions = arrayIndex.Rank;

            MapNode(arrayIndex, dfirArrayIndex);

            MapTerminalAndType(arrayIndex.GetInputArrayTerminal(), dfirArrayIndex.ArrayInTerminal);
            for(int chunkIndex = 0; chunkIndex < arrayIndex.VerticalChunkCount; chunkIndex++)
            {
                MapTerminalAndType(arrayIndex.GetElementTerminal(chunkIndex), dfirArrayIndex.GetElementTerminal(chunkIndex));
                for (int dimIndex = 0; dimIndex < arrayIndex.Rank; dimIndex++)
                {
                    MapTerminalAndType(arrayIndex.GetIndexTerminal(chunkIndex, dimIndex), dfirArrayIndex.GetIndexTerminal(chunkIndex, dimIndex));
                }
            }
		}
		
		/// <summary>
		/// Maps the array input and output, then an index and a length terminal per dimension; with
		/// Rank 2 that is 2 + 2 + 2 = 6 terminals.
		/// </summary>
		public void VisitArraySubset(ArraySubset arraySubset)
		{
            ArraySubsetNode dfirArraySubset = ArraySubsetNode.Create(
                _currentDiagram,
                arraySubset.Rank);

            MapNode(arraySubset, dfirArraySubset);

            MapTerminalAndType(arraySubset.GetInputArrayTerminal(), dfirArraySubset.ArrayInTerminal);
            MapTerminalAndType(arraySubset.GetOutputArrayTerminal(), dfirArraySubset.ArrayOutTerminal);

            for (int dimIndex = 0; dimIndex < arraySubset.Rank; dimIndex++)
            {
                MapTerminalAndType(arraySubset.GetIndexTerminal(dimIndex), dfirArraySubset.GetIndexTerminal(dimIndex));
                MapTerminalAndType(arraySubset.GetLengthTerminal(dimIndex), dfirArraySubset.GetLengthTerminal(dimIndex));
            }
		}
		
		/// <summary>
		/// Block diagrams and case diagrams are both handled by VisitDiagram.
		/// </summary>
		public void VisitBlockDiagram(BlockDiagram blockDiagram)
		{
			VisitDiagram(blockDiagram);
		}

		/// <summary>
		/// The chunk count sets the number of inputs, and ConcatenateInputs is passed through to
		/// the DFIR node unchanged; the terminals are then paired by position.
		/// </summary>
		public void VisitBuildArray(BuildArray buildArray)
		{
            BuildArrayNode dfirBuildArray = BuildArrayNode.Create(
                _currentDiagram,
                buildArray.VerticalChunkCount,
                buildArray.ConcatenateInputs);

            MapNode(buildArray, dfirBuildArray);

            StandardMapTerminalsAndTypes(buildArray, dfirBuildArray);
		}

		public void VisitCaseDiagram(CaseDiagram caseDiagram)
		{
			VisitDiagram(caseDiagram);
        }

		/// <summary>
		/// Reads back the DFIR selector that VisitCaseStructure mapped, so this must run after that
		/// visit. Outer terminal 0 is paired with the primary outer terminal, and inner terminal
		/// (i, 0) with the primary terminal of the i-th nested diagram, since the DFIR diagrams
		/// were created in the same order.
		/// </summary>
		public void VisitCaseSelector(CaseSelector caseSelector)
		{
            NationalInstruments.LabVIEW.DFIR.CaseSelector dfirCaseSelector = (NationalInstruments.LabVIEW.DFIR.CaseSelector) _map.GetDFIRNode(caseSelector);
            MapTerminalAndType(caseSelector.PrimaryOuterTerminal, dfirCaseSelector.GetOuterTerminal(0));

            for (int i = 0; i < caseSelector.CaseStructure.NestedDiagrams.Count; ++i)
            {
                MapTerminalAndType(caseSelector.GetPrimaryTerminal(caseSelector.CaseStructure.NestedDiagrams[i]), dfirCaseSelector.GetInnerTerminal(i, 0));
            }
		}

		/// <summary>
		/// Builds the structure first and visits its children afterwards: tunnels, the selector and
		/// diagrams are all mapped before any border node or diagram accepts the visitor, because
		/// those visits look them up in the map.
		/// </summary>
		public void VisitCaseStructure(CaseStructure caseStructure)
		{
            NationalInstruments.LabVIEW.DFIR.CaseStructure dfirCaseStructure = NationalInstruments.LabVIEW.DFIR.CaseStructure.Create(_currentDiagram);
            MapNode(caseStructure, dfirCaseStructure);
            // The first model diagram is paired with Diagrams[0], the diagram the DFIR structure
            // already has after Create; only the remaining diagrams are created here, which keeps
            // model and DFIR diagram indices equal.
            MapNode(caseStructure.NestedDiagrams[0], dfirCaseStructure.Diagrams[0]);

            for (int i = 1; i < caseStructure.NestedDiagrams.Count; i++)
            {
                Diagram dfirCaseDiagram = dfirCaseStructure.CreateDiagram();
                MapNode(caseStructure.NestedDiagrams[i], dfirCaseDiagram);                
            }

            // Create the tunnels
            foreach (BorderNode borderNode in caseStructure.BorderNodes)
            {
                // Border nodes that are not CaseTunnels get no tunnel here, but they are still
                // visited below. The selector is left out because it is paired with the DFIR
                // structure's own selector.
                CaseTunnel caseTunnel = borderNode as CaseTunnel;
                // Do not create tunnels for the selector border node.
                if ((caseTunnel != null) && (caseTunnel != caseStructure.Selector))
                {

                    // Each tunnel is non-indexing; its direction and outer type come from the
                    // primary outer terminal and its inner type from the first inner terminal, and
                    // First throws if there is none.
                    NationalInstruments.LabVIEW.DFIR.Tunnel dfirTunnel = dfirCaseStructure.CreateTunnel(
                        TranslateDirection(caseTunnel.PrimaryOuterTerminal.Direction),
                        TunnelIndexingMode.NonIndexing,
                        TranslateDataType(caseTunnel.PrimaryOuterTerminal.DataType),
                        TranslateDataType(caseTunnel.PrimaryInnerTerminals.First().DataType));

                    MapNode(caseTunnel, dfirTunnel);
                }

            }
            // Verify the Selector was created
            if (caseStructure.Selector != null)
            {
                MapNode(caseStructure.Selector, dfirCaseStructure.Selector);
            }

            // Populate the selector
            for (int i = 0; i < caseStructure.NestedDiagrams.Count; i++)
            {
                CaseDiagram caseDiagram = caseStructure.NestedDiagrams[i] as CaseDiagram;
                if (caseDiagram != null)
                {
                    foreach (DataRange dataRange in caseDiagram.Ranges)
                    {
                        // Ranges are recorded under the index of their diagram, so the selector
                        // can choose diagram i for the values in its ranges.
                        dfirCaseStructure.Selector.CreateRange(i, dataRange);
                    }

                    // If DefaultCase matches none of the nested diagrams, DefaultDiagramIndex is
                    // not set here.
                    if (caseDiagram == caseStructure.DefaultCase)
                    {
                        dfirCaseStructure.Selector.DefaultDiagramIndex = i;
                    }
                }
            }

            // visit all the ModelData elements inside the structure
            foreach (BorderNode borderNode in caseStructure.BorderNodes)
            {
                // Each border node visit, such as VisitCaseTunnel or VisitCaseSelector, pairs its
                // terminals using the DFIR objects that were mapped above.
                borderNode.AcceptVisitor(this);
            }

            foreach (SourceModel.Modeling.Diagram diagram in caseStructure.NestedDiagrams)
            {
                // Nested diagrams are visited last, so their contents are built only after the
                // structure's border is fully mapped.
                diagram.AcceptVisitor(this);
            }
		}

		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public void VisitConfigurableCaseStructure(ConfigurableCaseStructure configurableCaseStructure)
		{
            // Built exactly like a plain case structure, after which ConnectPairedWireIfPossible
            // is given the paired method call.
            VisitCaseStructure(configurableCaseStructure);
            ConnectPairedWireIfPossible(configurableCaseStructure.PairedConfigurableMethodCall, configurableCaseStructure);
		}

		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		public void VisitConfigurableFlatCaseStructure(ConfigurableFlatCaseStructure configurableFlatCaseStructure)
		{
            // The flat variant takes the same path as the configurable case structure.
            VisitConfigurableCaseStructure(configurableFlatCaseStructure);
        }

        public void VisitCaseTunnel(CaseTunnel caseTunnel)
		{
            // Reads back the tunnel that VisitCaseStructure created and mapped; the cast throws if
            // the mapped node is not a Tunnel.
            NationalInstruments.LabVIEW.DFIR.Tunnel dfirTunnel = (NationalInstruments.LabVIEW.DFIR.Tunnel)_map.GetDFIRNode(caseTunnel);
            MapTerminalAndType(caseTunnel.PrimaryOuterTerminal, dfirTunnel.GetOuterTerminal(0));

            // The loop counts DFIR diagrams, which equals the number of model nested diagrams
            // because VisitCaseStructure made one DFIR diagram for each.
            for (int i = 0; i < dfirTunnel.ParentStructure.Diagrams.Count; i++)
            {
                MapTerminalAndType(caseTunnel.GetPrimaryTerminal(caseTunnel.CaseStructure.NestedDiagrams[i]), dfirTunnel.GetInnerTerminal(i, 0));
            }
		}

		public void VisitConcatenateStrings(ConcatenateStrings concatenateStrings)
		{
            // The chunk count sets the number of string inputs, and the terminals are then paired
            // by position.
            ConcatenateNode dfirConcatenateNode = ConcatenateNode.Create(_currentDiagram, concatenateStrings.VerticalChunkCount);
            MapNode(concatenateStrings, dfirConcatenateNode);
            StandardMapTerminalsAndTypes(concatenateStrings, dfirConcatenateNode);
		}
        
        public void VisitDataAccessor(DataAccessor dataAccessor)
        {
            Verifier.VerifyArgumentIsNotNull(dataAccessor.DataItem, "dataAccessor.DataItem");

            // Finds the DFIR data item by name, so VisitDataItem must already have created it;
            // Find returns null when no item has that name.
            var dataItem = DFIRVI.DataItems.Find(d => d.Name == dataAccessor.DataItemName);

            // The model gives an accessor the direction of its data item (an input item's accessor feeds the
            // diagram), the DFIR the direction of its terminal.
            NationalInstruments.LabVIEW.DFIR.DataAccessor dfirDataAccessor = NationalInstruments.LabVIEW.DFIR.DataAccessor.Create(
                _currentDiagram,
                dataItem,
                Terminal.InvertDirection(TranslateDirection(dataAccessor.Direction)));
            MapNode(dataAccessor, dfirDataAccessor);

            // Only the accessor's first model terminal is paired, with the DFIR accessor's single
            // terminal.
            MapTerminalAndType(dataAccessor.Terminals[0], dfirDataAccessor.Terminal);
        }
        
		public void VisitDataItem(DataItem dataItem)
		{
            // Items used by a call also carry a connector pane setting and a call index; other
            // items are created without them.
            if (dataItem.ForCall)
            {
                DataItemConnectorPaneConfiguration paneConfig;

                switch (dataItem.CallDirection)
                {
                    case ParameterCallDirection.Input:
                        paneConfig = DataItemConnectorPaneConfiguration.Input;
                        break;
                    case ParameterCallDirection.Output:
                        paneConfig = DataItemConnectorPaneConfiguration.Output;
                        break;
                    // A passthrough parameter both takes and returns a value, so it is given
                    // InputOutput.
                    case ParameterCallDirection.Passthrough:
                        paneConfig = DataItemConnectorPaneConfiguration.InputOutput;
                        break;
                    default:
                        // Any other call direction on a call item stops translation with an
                        // ArgumentException.
                        throw new ArgumentException("DataItem is ForCall but has invalid CallDirection");
                }

                var dfirDataItem = DFIRVI.CreateDataItem(
                    dataItem.Name.ToString(),
                    TranslateDataType(dataItem.DataType),
                    dataItem.DefaultValue,
                    dataItem.AdaptToDiagramType,
                    dataItem.BufferSize,
                    dataItem.IsLatched,
                    CollectBindingInfo(dataItem),
                    paneConfig,
                    dataItem.CallIndex);
                // The mapping is what lets later steps find the DFIR item from the model item.
                Map.MapDataItem(dataItem, dfirDataItem);
            }
            else
            {
                var dfirDataItem = DFIRVI.CreateDataItem(
                    dataItem.Name.ToString(),
                    TranslateDataType(dataItem.DataType),
                    dataItem.DefaultValue,
                    dataItem.AdaptToDiagramType,
                    dataItem.BufferSize,
                    dataItem.IsLatched,
                    CollectBindingInfo(dataItem));
                Map.MapDataItem(dataItem, dfirDataItem);
            }
        }
        
		/// <summary>
		/// Maps the single array input, then one output per chunk; with 3 chunks that is 4
		/// terminals.
		/// </summary>
		public void VisitDecimateArray(DecimateArray decimateArray)
		{
            Decimate1DArrayNode dfirDecimateArray = Decimate1DArrayNode.Create(
                _currentDiagram,
                decimateArray.VerticalChunkCount);

            MapNode(decimateArray, dfirDecimateArray);

            MapTerminalAndType(decimateArray.GetArrayTerminal(), dfirDecimateArray.ArrayInTerminal);

            for (int chunkIndex = 0; chunkIndex < decimateArray.VerticalChunkCount; chunkIndex++)
            {
                MapTerminalAndType(decimateArray.GetElementsTerminal(chunkIndex), dfirDecimateArray.GetOutputTerminal(chunkIndex));
            }
        }
     }
}
