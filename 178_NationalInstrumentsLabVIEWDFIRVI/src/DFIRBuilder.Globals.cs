/*
 * Translates while loops, configurable while loops, wires, diagrams, number join and split nodes,
 * start blocks and configurable globals from the VI source model into DFIR nodes. Each visit
 * creates its DFIR node on _currentDiagram and records the pairing through MapNode, so terminals
 * of the source element can later be resolved through Map. Loop translation maps the loop, its
 * nested diagram and its tunnels before any border node or inner element is visited. A
 * configurable global becomes a DFIR constant, a plain ConfigurableGlobal, or, when it has an
 * input interrupt terminal, a flat sequence frame that runs the global inside a case structure
 * guarded by an interrupt test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.DFIRTransforms;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.SemanticAnalysis;
using NationalInstruments.LabVIEW.VI.Modeling;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Parsing;
using SourceModelDataTypes = NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
    /// <summary>
    /// DFIRBuilder
    /// </summary>
    public partial class DFIRBuilder : IVirtualInstrumentVisitor, IElementVisitor
    {
        #region Private Methods

        /// <summary>
        /// Builds a DFIR while loop whose condition is StopIfTrue or ContinueIfTrue and maps the
        /// loop and its nested diagram. It creates a DFIR tunnel for each LoopTunnel border node
        /// and skips other border nodes here, then visits every border node and finally the nested
        /// diagram. The loop is returned so callers can add wiring and attributes after the inner
        /// content has been mapped.
        /// </summary>
        private DFIR.WhileLoop VisitWhileLoopCore(WhileLoop whileLoop, bool stopIfTrue)
        {
            var loop = DFIR.WhileLoop.Create(_currentDiagram, stopIfTrue ? DFIR.LoopConditionType.StopIfTrue : DFIR.LoopConditionType.ContinueIfTrue);
            MapNode(whileLoop, loop);

            var loopDiagram = loop.Diagram;
            MapNode(whileLoop.NestedDiagram, loopDiagram);

            // Tunnels are created and mapped in a pass of their own, before any border node or the
            // nested diagram is visited, so each LoopTunnel already has its DFIR counterpart in
            // the map when those visits run.
            foreach (var borderNode in whileLoop.BorderNodes)
            {
                var loopTunnel = borderNode as LoopTunnel;
                if (loopTunnel == null)
                {
                    continue;
                }

                // Direction and outer type come from the primary outer terminal, the inner type
                // from the first inner terminal, and AutoIndex selects Indexing; First throws if
                // the tunnel has no inner terminals.
                var tunnel = loop.CreateTunnel(TranslateDirection(loopTunnel.PrimaryOuterTerminal.Direction), loopTunnel.AutoIndex ? DFIR.TunnelIndexingMode.Indexing : DFIR.TunnelIndexingMode.NonIndexing, TranslateDataType(loopTunnel.PrimaryOuterTerminal.DataType), TranslateDataType(loopTunnel.PrimaryInnerTerminals.First().DataType));
                MapNode(loopTunnel, tunnel);
            }

            foreach (var bn in whileLoop.BorderNodes)
            {
                bn.AcceptVisitor(this);
            }

            whileLoop.NestedDiagram.AcceptVisitor(this);
            return loop;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// VisitConfigurableWhileLoop
        /// </summary>
        /// <param name="configurableWhileLoop">Configurable While Loop</param>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public void VisitConfigurableWhileLoop(ConfigurableWhileLoop configurableWhileLoop)
        {
            // If either built-in method (loop index or stop condition) has no selection, the loop
            // is translated as a plain stop-if-true loop with no interrupt attribute and no extra
            // wiring.
            if (configurableWhileLoop.BuiltInMethodLoopIndex.SelectedMethod == null || configurableWhileLoop.BuiltInMethodStopCondition.SelectedMethod == null)
            {
                VisitWhileLoopCore(configurableWhileLoop, true);
                return;
            }

            var loop = VisitWhileLoopCore(configurableWhileLoop, true);
            // The interrupt name is stored as a sparse attribute on the DFIR loop under a named
            // token that the VI creates on first use.
            var interruptNameAttributeToken = loop.VI.GetOrCreateNamedSparseAttributeToken<object>("X3LoopInterruptName");
            loop.SetAttribute(interruptNameAttributeToken, configurableWhileLoop.InterruptName);

            // The loop's own index output comes first; every terminal collected after it is joined
            // to it by the single wire created further down.
            var terminals = new List<DFIR.Terminal>
            {
                loop.LoopIndex.Terminals[0]
            };

            var loopIndexBlockInfoForDFIR = configurableWhileLoop.BuiltInMethodLoopIndex.BlockInfoForDFIR;
            // First throws if no terminal of the loop index method carries the LoopIndex
            // directive. Map must already hold this terminal, which is looked up only after
            // VisitWhileLoopCore has visited the loop's border nodes and nested diagram.
            var loopIndexMethodCallTerminal = configurableWhileLoop.BuiltInMethodLoopIndex.Terminals.First(t => loopIndexBlockInfoForDFIR.TerminalHasDirective(t.Name, X3TerminalCompilerDirective.LoopIndex));
            var loopIndexTerminal = Map.GetDFIRTerminal(loopIndexMethodCallTerminal);
            terminals.Add(loopIndexTerminal);

            var stopConditionBlockInfoForDFIR = configurableWhileLoop.BuiltInMethodStopCondition.BlockInfoForDFIR;
            // The stop condition method's loop-index input is optional; it joins the wire only
            // when a terminal with that directive exists.
            var stopConditionMethodCallTerminal = configurableWhileLoop.BuiltInMethodStopCondition.Terminals.FirstOrDefault(t => stopConditionBlockInfoForDFIR.TerminalHasDirective(t.Name, X3TerminalCompilerDirective.LoopIndex));
            if (stopConditionMethodCallTerminal != null)
            {
                var stopConditionTerminalForLoopIndex = Map.GetDFIRTerminal(stopConditionMethodCallTerminal);
                terminals.Add(stopConditionTerminalForLoopIndex);
            }

            var sourceTerminalIndexToken = loop.VI.GetOrCreateNamedSparseAttributeToken<int>("X3SourceTerminalIndex");

            // This wire is used to identify the loop index terminal as spice terminal coming from out of block,
            // spice terminal can use sourceTerminalIndex to find whether SI optimization can be applied.
            loop.LoopIndex.SourceNodeId = loopIndexTerminal.ParentNode.SourceNodeId;

            // Picks the first non-sequence output of the loop index method and stores its Index on
            // the loop index terminal; for example, with a sequence output at index 0 and a data
            // output at index 2, the attribute receives 2.
            var loopIndexMethodCallDataInPort = configurableWhileLoop.BuiltInMethodLoopIndex.Terminals.First(t => t.Direction == SourceModel.Modeling.Direction.Output && t.DataType != SourceModelDataTypes.X3SequenceWireDataType.DataType);
            loop.LoopIndex.Terminals[0].SetAttribute(sourceTerminalIndexToken, loopIndexMethodCallDataInPort.Index);

            // One wire on the loop's first diagram connects the loop index to the method call
            // terminal and, when found, to the stop condition's index input.
            DFIR.Wire.Create(loop.Diagrams[0], terminals);

            var stopConditionMethodCall = configurableWhileLoop.BuiltInMethodStopCondition;
            // The terminal with the LoopCondition directive drives the loop condition; because the
            // loop was built StopIfTrue, a true value there ends iteration. First throws if no
            // such terminal exists.
            var stopConditionNegatedMethodCallTerminal = stopConditionMethodCall.Terminals.First(t => stopConditionBlockInfoForDFIR.TerminalHasDirective(t.Name, X3TerminalCompilerDirective.LoopCondition));
            var stopConditionNegatedTerminal = Map.GetDFIRTerminal(stopConditionNegatedMethodCallTerminal);
            DFIR.Wire.Create(loop.Diagrams[0], stopConditionNegatedTerminal, loop.LoopCondition.Terminals[0]);

            // Runs only after all loop wiring above exists.
            MarkUnwiredSequenceTerminals(configurableWhileLoop);
        }

        /// <summary>
        /// VisitWire
        /// </summary>
        /// <param name="wire">The wire.</param>
        public void VisitWire(Wire wire)
        {
            StoreWire(wire);
        }

        /// <summary>
        /// VisitComment
        /// </summary>
        /// <param name="comment">Comment</param>
        public void VisitComment(Comment comment)
        {
        }

        /// <summary>
        /// VisitNestedDiagram
        /// </summary>
        /// <param name="nestedDiagram">nestedDiagram</param>
        public void VisitNestedDiagram(NestedDiagram nestedDiagram)
        {
            // Nested and root diagrams are both handled by the shared VisitDiagram.
            VisitDiagram(nestedDiagram);
        }

        /// <summary>
        /// VisitRootDiagram
        /// </summary>
        /// <param name="rootDiagram">rootDiagram</param>
        public void VisitRootDiagram(RootDiagram rootDiagram)
        {
            VisitDiagram(rootDiagram);
        }

        /// <summary>
        /// Base Calling
        /// </summary>
        public ElementVisitorBaseCalling BaseCalling
        {
            get { return ElementVisitorBaseCalling.None; }
        }

        /// <summary>
        /// VisitJoinNumbers
        /// </summary>
        /// <param name="joinNumbers">joinNumbers</param>
        public void VisitJoinNumbers(JoinNumbers joinNumbers)
        {
            // Join and split numbers map one-to-one onto DFIR primitives;
            // StandardMapTerminalsAndTypes pairs their terminals and types.
            var joinNumbersPrimitive = DFIR.JoinNumbersPrimitive.Create(_currentDiagram);
            MapNode(joinNumbers, joinNumbersPrimitive);
            StandardMapTerminalsAndTypes(joinNumbers, joinNumbersPrimitive);
        }

        /// <summary>
        /// VisitSplitNumber
        /// </summary>
        /// <param name="splitNumber">splitNumber</param>
        public void VisitSplitNumber(SplitNumber splitNumber)
        {
            var splitNumberPrimitive = DFIR.SplitNumberPrimitive.Create(_currentDiagram);
            MapNode(splitNumber, splitNumberPrimitive);
            StandardMapTerminalsAndTypes(splitNumber, splitNumberPrimitive);
        }

        /// <summary>
        /// VisitStartBlock
        /// </summary>
        /// <param name="startBlock">startBlock</param>
        public void VisitStartBlock(StartBlock startBlock)
        {
            // The device model is read from the composition host of the start block.
            var deviceModel = startBlock.Host.GetExportedValue<IDeviceModel>();

            // Only the "NXT" runtime translates the start block as an ordinary configurable method
            // call; every other runtime builds a wait-for with a ContinueIfTrue condition.
            if (deviceModel.GetRuntimeType() == "NXT")
            {
                VisitConfigurableMethodCall(startBlock);
            }
            else
            {
                VisitConfigurableWaitForCore(startBlock, DFIR.LoopConditionType.ContinueIfTrue);
            }
        }

        /// <summary>
        /// Translates a configurable global and returns false only when a non-constant global has
        /// no name terminal or no configured name; every other path returns true or throws.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        private bool DFIRBuildConfigurableGlobal(ConfigurableMethodCall global, BlockInfoForDFIR blockInfoForDFIR)
        {
            if (global.IsConstantGlobal)
            {
                // A stored constant string is parsed against the global's data type; when none is
                // stored, the type's default value is used instead.
                object value = null;
                var constantValue = global.GlobalConstantValue;
                if (constantValue != null)
                {
                    value = X3Serialization.Parse(constantValue, global.GlobalDataType);
                }
                else
                {
                    value = global.GlobalDataType.CreateDefaultValue();
                }

                var constant = DFIR.Constant.Create(_currentDiagram, value);
                MapNode(global, constant);

                // A constant global must expose exactly one non-sequence output terminal,
                // otherwise an InvalidOperationException is thrown.
                var terminals = global.Terminals.Where(t => t.DataType != SourceModelDataTypes.X3SequenceWireDataType.DataType && t.Direction == SourceModel.Modeling.Direction.Output);
                if (terminals.Count() != 1)
                {
                    throw new InvalidOperationException("Global should only have one valid output terminal");
                }

                MapTerminalAndType(terminals.First(), constant.OutputTerminal);
            }
            else
            {
                var nameTerminal = global.GlobalNameTerminal;
                // Without a configured name nothing is created or mapped.
                if (nameTerminal == null || nameTerminal.ConfiguredValue == null)
                {
                    return false;
                }

                DFIR.ConfigurableGlobal create = null;

                IParentChildCollection<Terminal> terminals = global.Terminals;
                // The interrupt terminal is the first terminal carrying the Interrupt directive,
                // or null when there is none.
                Terminal interruptTerminal = terminals
                    .Where(t => blockInfoForDFIR.TerminalHasDirective(t.Name, X3TerminalCompilerDirective.Interrupt))
                    .FirstOrDefault();

                // Data terminals exclude sequence wires, the name terminal and the interrupt
                // terminal; their count sizes the DFIR global. For example, sequence in, sequence
                // out, name, value and interrupt terminals give a count of 1.
                var dataTerminals = global.Terminals.Where(t => t.DataType != SourceModelDataTypes.X3SequenceWireDataType.DataType
                    && t != nameTerminal
                    && t != interruptTerminal);
                var numDataTerminals = dataTerminals.Count();
                
                // The guarded form is chosen only for an input interrupt terminal. An output
                // interrupt terminal takes the plain path, where it is excluded from the data
                // terminals and left unmapped.
                if ((interruptTerminal != null) && (interruptTerminal.Direction == SourceModel.Modeling.Direction.Input))
                {
                    var flatSequenceDiagram = DFIR.FlatSequenceFrame.Create(_currentDiagram);
                    // The outer global reads "X3GlobalInterruptMaster" through a single Int32
                    // output inside the frame.
                    var outerConfigurableGlobal 
                        = DFIR.ConfigurableGlobal.Create(flatSequenceDiagram.Diagram
                                                       , "X3GlobalInterruptMaster"
                                                       , 1
                                                        );
                    outerConfigurableGlobal.Terminals[0].DataType = SourceModelDataTypes.BuiltinDataType.Int32;
                    outerConfigurableGlobal.Terminals[0].Direction = DFIR.Direction.Output;

                    // Create the operation to determine if we stop the loop
                    // Borrow "AndPrimitive" for "bitwise-And" via the tag-trick
                    // as was done for the MarginPrimitive

                    // AndPrimitive used as bitwise-And
                    var bitwiseAnd = DFIR.AndPrimitive.Create(flatSequenceDiagram.Diagram);

                    // wire the reference directly into the x terminal
                    outerConfigurableGlobal.Terminals[0].WireTo(bitwiseAnd.XTerminal);

                    // Define a 0 constant on the RHS, as Uint32 (use the constant terminal directly,
                    // don't link the wire so we can add litter during compiling)
                    var rhsConstant = DFIR.Constant.Create(_currentDiagram, 0, SourceModelDataTypes.BuiltinDataType.UInt32);
                    // The constant is created on _currentDiagram rather than the frame diagram and
                    // wired straight into the Y terminal of the bitwise And.
                    rhsConstant.OutputTerminal.WireTo(bitwiseAnd.YTerminal);

                    // Predicate on whether or not to stop (is the var > 0?)
                    var hasErrorOccurred = DFIR.IsGreaterThan0Primitive.Create(flatSequenceDiagram.Diagram);
                    // The And result feeds a greater-than-zero test whose boolean output selects
                    // the case.
                    bitwiseAnd.IsXAndYTerminal.WireTo(hasErrorOccurred.XTerminal);

                    var caseStructure = DFIR.CaseStructure.Create(flatSequenceDiagram.Diagram);
                    hasErrorOccurred.IsXGreaterThan0Terminal.WireTo(caseStructure.Selector.GetOuterTerminal(0));

                    caseStructure.CreateDiagram();

                    // Range 0 matches false and range 1 true, so the data global created in
                    // diagram 0 runs only when the masked value is not greater than zero.
                    caseStructure.Selector.CreateRange(0, SourceModel.Modeling.DataRange.CreateSingleValueRange(false));
                    caseStructure.Selector.CreateRange(1, SourceModel.Modeling.DataRange.CreateSingleValueRange(true));

                    create = DFIR.ConfigurableGlobal.Create(caseStructure.Diagrams[0], nameTerminal.InMemoryStringConfiguredValue, numDataTerminals);
                    // The source global maps to the frame, not to the inner global; its terminals
                    // are mapped to frame tunnels instead.
                    MapNode(global, flatSequenceDiagram);

                    // The outer terminal of the frame's first tunnel stands for the interrupt
                    // terminal and is flagged with the InterruptTerminal attribute.
                    var outputTunnel = flatSequenceDiagram.Tunnels[0];
                    var outerTerminal = outputTunnel.GetOuterTerminal(0);
                    MapTerminalAndType(interruptTerminal, outerTerminal);

                    //create a new attributeToken with the name "interruptTerminal"
                    var interruptFlagSet = _currentDiagram.VI.GetOrCreateNamedSparseAttributeToken<bool>("InterruptTerminal");
                    outerTerminal.SetAttribute(interruptFlagSet, true);

                    var indexForOuterConfigurableGlobal = 0;
                    // Each data terminal gets a non-indexing input tunnel whose inner side feeds
                    // the next inner global terminal in order; inner terminals are set to Input
                    // regardless of the source terminal's direction.
                    foreach (var terminal in dataTerminals)
                    {
                        var tunnel = flatSequenceDiagram.CreateTunnel(DFIR.Direction.Input, DFIR.TunnelIndexingMode.NonIndexing, terminal.DataType, terminal.DataType);
                        var caseStructureInnerTerminal = create.Terminals[indexForOuterConfigurableGlobal++];
                        caseStructureInnerTerminal.DataType = terminal.DataType;
                        caseStructureInnerTerminal.Direction = DFIR.Direction.Input;

                        tunnel.GetInnerTerminal(0, 0).WireTo(caseStructureInnerTerminal);

                        //Create a constant primitive and a wire for intialization
                        if (!terminal.Connected && terminal is ConfigurableMethodTerminal)
                        {
                            // An unconnected configurable terminal is fed by a constant built from
                            // its configured value, wired on _currentDiagram to the tunnel's outer
                            // terminal.
                            var constantForInitialization = DFIR.Constant.Create(_currentDiagram, (terminal as ConfigurableMethodTerminal).InMemoryConfiguredValue, terminal.DataType);
                            DFIR.Wire.Create(_currentDiagram, constantForInitialization.Terminals[0], tunnel.GetOuterTerminal(0));
                        }
                        
                        // The source terminal is mapped to the tunnel even when a constant already
                        // drives it.
                        MapTerminalAndType(terminal, tunnel.GetOuterTerminal(0));
                    }
                    
                    // Returns here, skipping the plain-path mapping below.
                    return true;
                }
                else
                {
                    create = DFIR.ConfigurableGlobal.Create(_currentDiagram, nameTerminal.InMemoryStringConfiguredValue, numDataTerminals);
                }

                MapNode(global, create);

                // In the plain path data terminal i maps to DFIR terminal i, with its direction
                // translated from the source terminal.
                var createIndex = 0;
                foreach (var terminal in dataTerminals)
                {
                    var diagramTerminal = create.Terminals[createIndex++];
                    diagramTerminal.Direction = TranslateDirection(terminal.Direction);

                    if (!terminal.Connected && terminal is ConfigurableMethodTerminal)
                    {
                        // Unconnected configurable terminals go to the helper instead of being
                        // mapped directly.
                        ConfigurableMethodCallNotConnectedTerminalHelper(_currentDiagram, null, terminal, diagramTerminal, blockInfoForDFIR);
                    }
                    else
                    {
                        MapTerminalAndType(terminal, diagramTerminal);
                    }
                }
            }

            return true;
        }

        #endregion
    }
}
