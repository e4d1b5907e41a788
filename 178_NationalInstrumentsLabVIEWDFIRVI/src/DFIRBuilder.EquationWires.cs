/*
 * Turns two kinds of source-model constructs into DFIR graph pieces for the builder. A
 * configurable equation block becomes a flat sequence frame with a tunnel for each relevant
 * terminal. Its expression text is parsed into DFIR nodes, or replaced by a constant when there is
 * no text or it fails to parse, and the result is wired to the frame's first output tunnel.
 * Separately, stored wires that carry the sequence data type become order connections between the
 * nodes that own their ends. The tunnels reached by sequence terminals are then destroyed and
 * those wires are dropped from _storedWires. Both parts rely on the shared _map from source
 * elements to DFIR nodes and terminals; wire ends with no mapping are skipped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Persistence;
using VirtualMachine.TextCompiler;
using BorderNode = NationalInstruments.LabVIEW.DFIR.BorderNode;
using Constant = NationalInstruments.LabVIEW.DFIR.Constant;
using Direction = NationalInstruments.LabVIEW.DFIR.Direction;
using FlatSequenceFrame = NationalInstruments.LabVIEW.DFIR.FlatSequenceFrame;
using Node = NationalInstruments.LabVIEW.DFIR.Node;
using Terminal = NationalInstruments.LabVIEW.DFIR.Terminal;
using Tunnel = NationalInstruments.LabVIEW.DFIR.Tunnel;
using Wire = NationalInstruments.SourceModel.Modeling.Wire;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
    public partial class DFIRBuilder : IVirtualInstrumentVisitor, IElementVisitor
    {
        /// <summary>
        /// Returns false without creating anything when the block has no usable method; otherwise
        /// it builds the frame, its tunnels and the expression body, and returns true.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        private bool DFIRBuildConfigurableEquation(ConfigurableMethodCall equationBlock, BlockInfoForDFIR blockInfoForDFIR)
        {            
            // Null entries in PossibleMethods are dropped; the Select is an identity projection.
            var methods = equationBlock.PossibleMethods.Where(o => o != null).Select(o => o).ToList(); 
            if (methods.Count == 0)
            {
                return false;
            }
            
            FlatSequenceFrame frame = FlatSequenceFrame.Create(_currentDiagram);

            // Mapping the block to the frame lets later wire translation resolve connections to
            // the block onto the frame.
            MapNode(equationBlock, frame);

            List<BorderNode> borderNodes = new List<BorderNode>();
            // Each outer tunnel terminal is tagged with the source terminal's index, so a tunnel
            // can be traced back to its position on the block.
            var indexToken = frame.VI.GetOrCreateNamedSparseAttributeToken<int>("X3SourceTerminalIndex");

            foreach (var terminal in equationBlock.Terminals)
            {
                // The terminal with the tooltip directive holds the equation text; it gets no
                // tunnel because its value is read directly below.
                if(blockInfoForDFIR.TerminalHasDirective(terminal.Name, X3TerminalCompilerDirective.GenerateToolTipMethod))
                {
                    continue;
                }

                // Unconnected sequence terminals get no tunnel. Connected ones do, and
                // ChangeSequenceWiresToOrderConnection later destroys those tunnels.
                if (!terminal.Connected && terminal.DataType == X3SequenceWireDataType.DataType)
                { 
                    continue; 
                }

                Tunnel tunnel = frame.CreateTunnel(TranslateDirection(terminal.Direction), TunnelIndexingMode.NonIndexing, TranslateDataType(terminal.DataType), TranslateDataType(terminal.DataType));
                // borderNodes keeps tunnels in terminal order, and AstToDFIR receives this list to
                // find the inputs the expression refers to.
                borderNodes.Add(tunnel);
                tunnel.SourceNodeId = frame.SourceNodeId;
                var outerTerm = tunnel.GetOuterTerminal(0);
                outerTerm.SetAttribute(indexToken, terminal.Index);
                // An unconnected configurable terminal has no wire to map, so it is passed to the
                // helper; every other terminal is mapped to the outer terminal so its wire
                // attaches there.
                if(!terminal.Connected && terminal is ConfigurableMethodTerminal)
                {
                    ConfigurableMethodCallNotConnectedTerminalHelper(_currentDiagram, null, terminal, outerTerm, blockInfoForDFIR);
                }
                else
                {
                    MapTerminalAndType(terminal, outerTerm);
                }
            }

            // First requires at least one terminal with the tooltip directive and throws
            // InvalidOperationException if none exists.
            var textTerminal = equationBlock.Terminals.First(t => blockInfoForDFIR.TerminalHasDirective(t.Name, X3TerminalCompilerDirective.GenerateToolTipMethod)) as ConfigurableMethodTerminal;
                
            var text = textTerminal.InMemoryStringConfiguredValue;
                    
            Terminal textSourceTerminal;
                    
            if (text != null)
            {
                var parser = new Parser();
                var ast = parser.BuildAst(text);

                // An ErrorPosition of -1 is taken as a successful parse; any other value sends the
                // body to the NaN constant below.
                if (parser.ErrorPosition == -1)
                {
                    // The expression nodes are created inside the frame's diagram, next to the
                    // inner sides of the tunnels.
                    AstToDFIR dfirCreator = new AstToDFIR(frame.Diagram, borderNodes);

                    textSourceTerminal = dfirCreator.ToDFIR(ast);
                }
                else
                {
                    //Create a Terminal NaN
                    textSourceTerminal = Constant.Create(frame.Diagram, Single.NaN, BuiltinDataType.Single).OutputTerminal;
                }
            }
            else
            {
                // Missing text yields a Single 0, while unparsable text yields NaN, so the two
                // cases give different outputs.
                textSourceTerminal = Constant.Create(frame.Diagram, 0, BuiltinDataType.Single).OutputTerminal;
            }

            // The body's result drives the inner terminal of the first output tunnel; First throws
            // if the frame has no output tunnel. For example, with terminals A, B (inputs) and
            // Result (output), the expression is wired to Result's inner terminal.
            NationalInstruments.LabVIEW.DFIR.Wire.Create(frame.Diagram, textSourceTerminal, borderNodes.First(t => t.Direction == Direction.Output).GetInnerTerminal(0, 0));

            return true;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private bool WireTerminalIsConnectedToInnerBorderNodeTerminal(NationalInstruments.SourceModel.Modeling.WireTerminal wireTerminal)
        {
            // True only when the wire's connected terminal is one of the InnerTerminals of a
            // source-model border node, meaning the wire runs on the inside of a structure.
            return wireTerminal.ConnectedTerminal.Parent is NationalInstruments.SourceModel.Modeling.BorderNode && (wireTerminal.ConnectedTerminal.Parent as NationalInstruments.SourceModel.Modeling.BorderNode).InnerTerminals.Contains(wireTerminal.ConnectedTerminal as NationalInstruments.SourceModel.Modeling.BorderNodeTerminal);
        }

        // Sequence wires are not transformed into structure boundaries since we use order connections instead.
        // This code is where we implement order connections.
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "modifiedSource", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "modifiedSink", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "ConfigurableWaitFor", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "ChangeSequenceWiresToOrderConnection", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Collections.Generic.List`1<NationalInstruments.LabVIEW.DFIR.Terminal>", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private void ChangeSequenceWiresToOrderConnection()
        {
            //create the list of all wires with sequences
            var seqWires = _storedWires.Where(w => w.Terminals.Where(t => t.DataType == X3SequenceWireDataType.DataType).Any()).ToList();

            // Gathers the DFIR border nodes reached by sequence terminals. Unmapped or non-border
            // ends give null and are filtered out, and the HashSet keeps each node once so it is
            // destroyed only once.
            HashSet<Node> tunnelNodesWithSequences = new HashSet<Node>(
                seqWires.SelectMany(w => w.Terminals.Where(t => t.DataType == X3SequenceWireDataType.DataType).Select(t =>
                {
                    Terminal t2 = _map.TryGetDFIRTerminal(t.ConnectedTerminal);

                    if (t2 == null || !(t2.ParentNode is BorderNode))
                    {
                        return null;
                    }

                    return t2.ParentNode;
                }))
                .Where(b => b != null));

            // All stored wires are scanned, but only output terminals of the sequence type produce
            // order connections.
            foreach (Wire w in _storedWires)
            {
                if (w.InputTerminals != null && w.InputTerminals.Count() != 0)
                {
                    // The first input terminal is taken as the wire's source.
                    WireTerminal modifiedSource = w.InputTerminals.First() as WireTerminal;

                    Node sourceNode = _map.TryGetDFIRNode(modifiedSource.ConnectedTerminal.Parent);
                    
                    if (sourceNode != null)
                    {
                        foreach (var terminal in
                                     w.OutputTerminals.Where(t => t.ConnectedTerminal != null && t.DataType == X3SequenceWireDataType.DataType))
                        {
                            WireTerminal modifiedSink = terminal as WireTerminal;

                            Node sinkNode = _map.TryGetDFIRNode(modifiedSink.ConnectedTerminal.Parent);

                            if (sinkNode != null)
                            {
                                Node sourceOwner = null, sinkOwner = null;

                                // A border node belongs to its structure, so the ordering is
                                // placed on that structure rather than on the tunnel.
                                if (sourceNode is BorderNode)
                                {
                                    sourceOwner = sourceNode.ParentNode;
                                }
                                else
                                {
                                    sourceOwner = sourceNode;
                                }

                                if (sinkNode is BorderNode)
                                {
                                    sinkOwner = sinkNode.ParentNode;
                                }
                                else
                                {
                                    sinkOwner = sinkNode;
                                }

                                // Wires that touch the inner side of a border node create no order
                                // connection.
                                if (!WireTerminalIsConnectedToInnerBorderNodeTerminal(modifiedSource)
                                 && !WireTerminalIsConnectedToInnerBorderNodeTerminal(modifiedSink))
                                {
                                    // A direct connection is made only between distinct nodes in
                                    // the same diagram, so a wire looping back to its own owner is
                                    // ignored.
                                    if (sourceOwner.ParentDiagram == sinkOwner.ParentDiagram && sourceOwner != sinkOwner)
                                    {
                                        Node.CreateOrderConnection(sourceOwner, sinkOwner);
                                    }
                                    else
                                    {   // If not in the same diagram, create a ConfigurableWaitFor order connection.
                                        Node orderSource = sourceOwner;
                                        Node orderSink = sinkOwner;
                                        var modifiedSourceCWF = modifiedSource.ConnectedTerminal.Parent as ConfigurableWaitFor;
                                        var modifiedSinkCWF = modifiedSink.ConnectedTerminal.Parent as ConfigurableWaitFor;
                                        // A configured ConfigurableWaitFor source lifts the
                                        // ordering to the structure around its diagram. The
                                        // exception is a StartBlock on runtime type "NXT", which
                                        // keeps its own owner.
                                        if (modifiedSourceCWF != null && modifiedSourceCWF.SelectedMethod != null)
                                        {
                                            if (modifiedSourceCWF is StartBlock && modifiedSourceCWF.Host.GetExportedValue<IDeviceModel>().GetRuntimeType() == "NXT")
                                            {
                                                orderSource = sourceOwner;
                                            }
                                            else
                                            {
                                                orderSource = sourceOwner.ParentDiagram.ParentStructure;
                                            }
                                        }
                                        // A configured ConfigurableWaitFor sink is lifted to its
                                        // enclosing structure in the same way.
                                        if (modifiedSinkCWF != null && modifiedSinkCWF.SelectedMethod != null)
                                        {
                                            orderSink = sinkOwner.ParentDiagram.ParentStructure;
                                        }

                                        // After lifting, both ends must be distinct and share a
                                        // diagram, otherwise translation stops with an exception.
                                        // For example, a source inside a loop body and a sink on
                                        // the loop's own diagram meet once the source is lifted to
                                        // the loop.
                                        if (orderSource.ParentDiagram != orderSink.ParentDiagram || orderSource == orderSink)
                                        {
                                            throw new InvalidOperationException("Invalid modifiedSource/modifiedSink in ConfigurableWaitFor case of ChangeSequenceWiresToOrderConnection");
                                        }

                                        Node.CreateOrderConnection(orderSource, orderSink);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Tunnels are destroyed only after every order connection exists, because owner
            // lookups above go through these border nodes.
            foreach (var n in tunnelNodesWithSequences)
            {
                n.Destroy();
            }
            tunnelNodesWithSequences.Clear();
            // Every wire with any sequence terminal is removed, so _storedWires keeps only wires
            // with no sequence terminals.
            foreach (var wire in seqWires)
            {
                _storedWires.Remove(wire);
            }
        }
    }
}
