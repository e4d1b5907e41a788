using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Deals with type propagation of any node in DFIR.
    /// </summary>
    public class NodeByNodeTypePropagationVisitor
    {
        /// <summary>
        /// Creates a new instance of the <see cref="NodeByNodeTypePropagationVisitor"/> class
        /// </summary>
        /// <param name="analyzer">The <see cref="SemanticAnalyzer"/> object used for the type propagation,</param>
        /// <param name="borderNodesCallback">The callback for exterior border nodes.</param>
        /// <param name="nodesCallback">The callback for non-border nodes.</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        public NodeByNodeTypePropagationVisitor(SemanticAnalyzer analyzer, BorderNodesCallback borderNodesCallback, NodesCallback nodesCallback, CompileCancellationToken cancellationToken)
        {
            Analyzer = analyzer;
            // The inner visitor is built here so both wrappers share the same analyzer and
            // cancellation token; callers reach it through the public property.
            TypePropagationVisitor = new InternalTypePropagationVisitor(analyzer, cancellationToken);
            ClientBorderNodesCallback = borderNodesCallback;
            ClientNodesCallback = nodesCallback;
        }

        /// <summary>
        /// Gets the semantic analyzer.
        /// </summary>
        public SemanticAnalyzer Analyzer { get; private set; }

        /// <summary>
        /// Gets the type propagation visitor.
        /// </summary>
        public InternalTypePropagationVisitor TypePropagationVisitor { get; private set; }

        /// <summary>
        /// Invoked once per structure pass at IterationEnd and once more at StructureDone, after
        /// the loop has settled.
        /// </summary>
        private BorderNodesCallback ClientBorderNodesCallback { get; set; }

        /// <summary>
        /// Invoked once per diagram pass with the current phase, between the setup call and the
        /// IterationEnd setup call.
        /// </summary>
        private NodesCallback ClientNodesCallback { get; set; }

        /// <summary>
        /// Type propagate a structure. Every time the inner diagrams are recursively type propagated,
        /// if the type propagation changed, the type propagation needs to be restarted since tunnels
        /// inside the structure may have changed types between iterations.
        /// </summary>
        /// <param name="structure">Structure to type propagate according to DFIR Visitor standards.
        /// Responsible for setting internal state.</param>
        private async System.Threading.Tasks.Task TypePropStructureDiagramsAsync(Structure structure)
        {
            // The loop runs at least once; any setup call returning true forces another pass over
            // every diagram of the structure.
            bool repeat = true;
            bool firstIteration = true;
            while (repeat) // continue iterating while the structure needs another iteration
            {
                // Reset before ORing in the three setup results, so one unchanged pass ends the
                // loop.
                repeat = false;
                repeat |= TypePropagationVisitor.TypePropNodeByNodeStructureSetup(structure, firstIteration
                    ? TypePropPhase.FirstIteration
                    : TypePropPhase.NextIterationStart);
                // Only the first pass uses FirstIteration; every later pass is a RevisitIteration,
                // even if it was triggered by the StructureDone check.
                firstIteration = false;

                // type propagate all the diagrams
                foreach (var diagram in structure.Diagrams)
                {
                    await TypePropDiagramAsync(diagram); // no subexpressions in diagrams, so this is OK
                }

                // always call token and array tunnel types before the iteration end phase as this
                // may trigger a re-visit if the shift register changed. skip wire tunnels for now as they
                // still have problems
                repeat |= TypePropagationVisitor.TypePropNodeByNodeStructureSetup(structure, TypePropPhase.IterationEnd);

                // set structure type
                ClientBorderNodesCallback(this, structure, TypePropPhase.IterationEnd);

                // must be called after GetBorderNodeType as this changes the revisit flag. 
                repeat |= TypePropagationVisitor.TypePropNodeByNodeStructureSetup(structure, TypePropPhase.StructureDone);
            }

            // Runs once, only after no phase reported a change, so the client sees the settled
            // border node types.
            ClientBorderNodesCallback(this, structure, TypePropPhase.StructureDone);
        }

        /// <summary>
        /// Propagates the type of the given <paramref name="node"/>, including all input and output
        /// type propagation, and any sub-expressions if the node is a <see cref="ExpressionNode"/> 
        /// or <see cref="CaseSelector"/>.
        /// Ensures that only the single node and no subexpressions are type propagated.
        /// </summary>
        /// <param name="node">Node to type propagate</param>
        public async System.Threading.Tasks.Task TypePropNodeAsync(Node node)
        {
            await TypePropagationVisitor.TypePropJustThisNodeAsync(node);
        }


        /// <summary>
        /// Propagates the type of the given <paramref name="da"/>, including all input and output
        /// type propagation, and any sub-expressions if the node is a <see cref="ExpressionNode"/> 
        /// or <see cref="CaseSelector"/>.
        /// Ensures that only the single node and no subexpressions are type propagated.
        /// </summary>
        /// <param name="da">DA to type propagate</param>
        public async System.Threading.Tasks.Task TypePropDataAccessorAsync(DataAccessor da)
        {
            // The data item is walked through all three phases around the node, first before
            // propagating it and then again before the second propagation, so its type reflects
            // both the initial and the finished state.
            TypePropagationVisitor.VisitDataItem(da.DataItem, TypePropPhase.FirstIteration);
            await TypePropagationVisitor.TypePropJustThisNodeAsync(da);

            TypePropagationVisitor.VisitDataItem(da.DataItem, TypePropPhase.IterationEnd);
            TypePropagationVisitor.VisitDataItem(da.DataItem, TypePropPhase.StructureDone);
            await TypePropagationVisitor.TypePropJustThisNodeAsync(da);
        }

        private async System.Threading.Tasks.Task TypePropDiagramAsync(Diagram diagram)
        {
            // The diagram node itself is propagated once before its contents and never again,
            // however many passes the loop below makes.
            await TypePropNodeAsync(diagram); // Never takes subexpressions into account

            bool repeat = true;
            bool firstIteration = true;

            while (repeat)
            {
                // A pass repeats only if the setup or the IterationEnd step reports a change; the
                // client callback alone cannot force another pass.
                repeat = false;

                TypePropPhase phase = firstIteration ? TypePropPhase.FirstIteration : TypePropPhase.NextIterationStart;
                firstIteration = false;

                // loop over all nodes in the diagram
                repeat |= TypePropagationVisitor.TypePropNodeByNodeDiagramSetup(diagram, phase);

                // set nodes types of the diagram
                ClientNodesCallback(this, diagram, phase);

                // set type passing through structures
                repeat |= TypePropagationVisitor.TypePropNodeByNodeDiagramSetup(diagram, TypePropPhase.IterationEnd);
            }
        }

        /// <summary>
        /// Called before visiting structure's diagrams (called before TypePropagationVisitor.VisitStructure)
        /// </summary>
        /// <param name="structure">Structure entered</param>
        public void EnterStructure(Structure structure)
        {
            // Clearing these flags on entry means changes seen later belong to this visit and not
            // to an earlier one.
            TypePropagationVisitor.CallingSemanticAnalyzer.ClearThisNodeNeedsTypeProp(structure);
            TypePropagationVisitor.ClearSomeShiftRegisterChangedFlag(structure);

            // set structure re-visit count or create entry for new structure
            if (!_structureInfo.ContainsKey(structure))
            {
                // First visit: the revisit counter starts at 0 and each diagram starts as not
                // stabilizing.
                Dictionary<Diagram, bool> stabilizingDictionary = GenerateDiagramStabilizingDictionary(structure);
                _structureInfo[structure] = new StructureTypePropInfo(0, false, stabilizingDictionary);
            }
            else
            {
                // clear re-visit info for structures inside the newly re-visited structure
                foreach (var s in structure.Diagrams.SelectMany(d => d.GetAllNodes().OfType<Structure>()))
                {
                    // Nested structures already seen are reset to counter 0, so on the next entry
                    // they start again in FirstIteration instead of counting visits from the
                    // previous outer pass.
                    if (_structureInfo.ContainsKey(s))
                    {
                        _structureInfo[s] = new StructureTypePropInfo(0, false, GenerateDiagramStabilizingDictionary(s));
                    }
                }
            }

            // set new phase for encountered, not encountered, or being re-visited structures
            TypePropagationVisitor.SetTypePropPhase(structure, _structureInfo[structure].RevisitCounter == 0 ? TypePropPhase.FirstIteration : TypePropPhase.NextIterationStart);
            // Diagrams take the same phase as their structure, so all of them agree on first visit
            // versus revisit.
            structure.Diagrams.ForEach(d => TypePropagationVisitor.SetTypePropPhase(d, _structureInfo[structure].RevisitCounter == 0 ? TypePropPhase.FirstIteration : TypePropPhase.NextIterationStart));
        }

        /// <summary>
        /// Modifies the re-visiting state of the given structure, its type stabilization and revisit count,
        /// and checks to see if it should be re-visited. This function should be called after visiting the structure but before
        /// its parent diagram has exited.
        /// </summary>
        /// <param name="structure">Structure to check.</param>
        /// <returns>True if structure should be revisited</returns>
        public bool ShouldRevisitStructure(Structure structure)
        {
            // get structure information
            bool alreadyRemovedEphemeralTypes = this._structureInfo[structure].AlreadyRemovedEphemeralTypes;
            // This is the same dictionary instance stored in the info, so the writes below update
            // it in place before it is stored again.
            Dictionary<Diagram, bool> stabilizingEphemeralTypes = this._structureInfo[structure].StabilizingEphemeralTypes;

            // check for restarts and changecounts for each interior diagram and border node
            bool structureContentsRestarted = TypePropagationVisitor.CheckForRestartAndChangeCountEphemeralTypes(structure, ref alreadyRemovedEphemeralTypes);
            foreach (Diagram diagram in structure.Diagrams)
            {
                // Throws if the structure gained a diagram since its entry was created, because
                // the dictionary only has the keys present at that time.
                bool internalDiagramStabilizing = this._structureInfo[structure].StabilizingEphemeralTypes[diagram];
                structureContentsRestarted |= TypePropagationVisitor.CheckForRestartAndChangeCountEphemeralTypes(diagram, ref internalDiagramStabilizing);
                stabilizingEphemeralTypes[diagram] = internalDiagramStabilizing;
            }

            // set structure info
            this._structureInfo[structure] = new StructureTypePropInfo(this._structureInfo[structure].RevisitCounter + 1, alreadyRemovedEphemeralTypes, stabilizingEphemeralTypes);

            // The counter is incremented whatever the result, so a structure that restarted is
            // treated as a revisit on its next entry.
            return structureContentsRestarted;
        }

        public async System.Threading.Tasks.Task ExitStructureAsync(Structure structure)
        {
            // Border nodes are propagated in StructureDone, after every interior diagram has been
            // visited.
            TypePropagationVisitor.SetTypePropPhase(structure, TypePropPhase.StructureDone);

            // type propagate all border nodes in the structure
            foreach (BorderNode borderNode in structure.BorderNodes)
            {
                await TypePropagationVisitor.TypePropBorderNodeAsync(borderNode);
            }

            if (structure is CaseStructure)
            {
                // Case and for loop post-processing runs only after all border nodes have their
                // final types.
                TypePropagationVisitor.CaseStructureTypePropCore(structure as CaseStructure, SolvaNia.Void);
            }

            if (structure is ForLoop)
            {
                TypePropagationVisitor.ForLoopTypePropCore(structure as ForLoop);
            }
        }

        /// <summary>
        /// Resets the change count of each terminal. This should be called before type propagation begins.
        /// </summary>
        public void ResetTerminalChangeCounts()
        {
            // Wires, diagrams and structures are skipped, so only the terminals of ordinary nodes
            // and border nodes are reset.
            this.Analyzer.DfirRoot.BlockDiagram.GetAllNodes()
                .Where(x => !(x is Wire) && !(x is Diagram) && !(x is Structure))
                .ForEach(x => x.Terminals.ForEach(TypeCycleElement.ResetChangeCount));
        }

        /// <summary>
        /// Sets BorderNode's Phase, and notifies TypePropVisitor about it
        /// </summary>
        /// <param name="borderNode">Border node that changes its position in the nodes execution order</param>
        public void SetAppropriateTypePropPhase(BorderNode borderNode)
        {
            Structure parentStructure = borderNode.ParentStructure;
            // An output border node moves its structure to IterationEnd; an input border node seen
            // while the structure is in IterationEnd moves it back to the start or revisit phase.
            if (borderNode.Direction == Direction.Output)
            {
                TypePropagationVisitor.SetTypePropPhase(parentStructure, TypePropPhase.IterationEnd);
            }
            else if (borderNode.Direction == Direction.Input && TypePropagationVisitor.GetStructureTypePropPhase(borderNode) == TypePropPhase.IterationEnd)
            {
                // Throws KeyNotFoundException if EnterStructure was never called for the parent
                // structure.
                TypePropagationVisitor.SetTypePropPhase(parentStructure, _structureInfo[parentStructure].RevisitCounter == 0 ? TypePropPhase.FirstIteration : TypePropPhase.NextIterationStart);
                parentStructure.Diagrams.ForEach(d => TypePropagationVisitor.SetTypePropPhase(d, _structureInfo[parentStructure].RevisitCounter == 0 ? TypePropPhase.FirstIteration : TypePropPhase.NextIterationStart));
            }
        }

        /// <summary>
        /// Propagates the type of the given <paramref name="borderNode"/>, including all input and output
        /// type propagation, and any sub-expressions if the node is a <see cref="ExpressionNode"/> 
        /// or <see cref="CaseSelector"/>. This also means <paramref name="borderNode"/>'s parent's nodes
        /// will be type propagated, but no border nodes in the parent.
        /// </summary>
        /// <param name="borderNode">Border node to type propagate</param>
        public async System.Threading.Tasks.Task TypePropBorderNodeAsync(BorderNode borderNode)
        {
            SetAppropriateTypePropPhase(borderNode);

            // Only this border node and its contents are marked, so the call below does not spread
            // to sibling border nodes.
            TypePropagationVisitor.CallingSemanticAnalyzer.MarkOnlyThisNodeAndContentsNeedTypeProp(borderNode);
            await TypePropagationVisitor.TypePropBorderNodeAsync(borderNode);
            return;
        }

        /// <summary>
        /// Creates a dictionary associating diagrams to stability where the initial stability of each diagram is considered false.
        /// </summary>
        /// <param name="structure">Structure containing diagrams</param>
        /// <returns>Filled dictionary of diagram-stability pairs</returns>
        private static Dictionary<Diagram, bool> GenerateDiagramStabilizingDictionary(Structure structure)
        {
            Dictionary<Diagram, bool> stabilizing = new Dictionary<Diagram, bool>();
            structure.Diagrams.ForEach(d => stabilizing.Add(d, false));
            return stabilizing;
        }

        /// <summary>
        /// This class contains information about structures initial and current states.
        /// Initial state indicators are used for structures that are being re-visited.
        /// </summary>
        internal sealed class StructureTypePropInfo
        {
            /// <summary>
            /// Creates StructureTypePropInfo instance.
            /// </summary>
            /// <param name="revisitCounter">int</param>
            /// <param name="alreadyRemovedEphemeralTypes">bool</param>
            /// <param name="stabilizingEphemeralTypes">Dictionary of Diagrams</param>
            public StructureTypePropInfo(int revisitCounter, bool alreadyRemovedEphemeralTypes, Dictionary<Diagram, bool> stabilizingEphemeralTypes)
            {
                RevisitCounter = revisitCounter;
                AlreadyRemovedEphemeralTypes = alreadyRemovedEphemeralTypes;
                StabilizingEphemeralTypes = stabilizingEphemeralTypes;
            }

            /// <summary>
            /// The amount of times this structure has been visited.
            /// </summary>
            public int RevisitCounter { get; private set; }

            /// <summary>
            /// Ephemeral types need to be removed at most one time. After they are removed once, alreadyRemovedEphemeralTypes
            /// will be set to true.
            /// </summary>
            public bool AlreadyRemovedEphemeralTypes { get; private set; }

            /// <summary>
            /// Dictionary of diagrams corresponding to whether diagrams are stabilizing 
            /// </summary>
            public Dictionary<Diagram, bool> StabilizingEphemeralTypes { get; private set; }
        }

        private readonly Dictionary<Structure, StructureTypePropInfo> _structureInfo =
            new Dictionary<Structure, StructureTypePropInfo>();
    }
}
