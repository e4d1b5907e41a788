using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A static class providing extension methods for DFIR terminal objects.
    /// </summary>
    public static class WiringHelpers
    {
        /// <summary>
        /// Reconnects the source of the original terminal to the new replacement terminal.
        /// The original terminal will not be modified.
        /// </summary>
        /// <param name="original">The terminal whose upstream source should be connected to the `replacement` terminal.</param>
        /// <param name="replacement">The new terminal that should be wired to `original`'s upstream source.</param>
        public static void ReconnectTo(this Terminal original, Terminal replacement)
        {
            // Wiring is carried over only if the original is connected; an unconnected original
            // leaves the replacement untouched.
            if (!original.IsConnected)
            {
                return;
            }

            // The replacement must be unwired, share the original's diagram and have the same
            // direction, so the connection can be moved without crossing structures.
            Log.Assert(2066253781, !replacement.IsConnected, "Wiring assertion failed");
            Log.Assert(907674382, original.ParentDiagram == replacement.ParentDiagram, "Wiring assertion failed");
            Log.Assert(2501986166, Equals(original.Direction, replacement.Direction), "Wiring assertion failed");

            if (original.IsInput)
            {
                // The original input keeps its wire; the replacement becomes another sink of the
                // same upstream source, with no source model ids assigned.
                var source = original.GetImmediateSourceTerminal();
                WireTogether(source, replacement, SourceModelIdSource.NoSourceModelId);
            }
            else if (original.IsOutput)
            {
                // The original output hands its single connection to the replacement, so the wire
                // end must be captured before disconnecting.
                var sink = original.ConnectedTerminal;
                original.Disconnect();
                replacement.ConnectTo(sink);
            }
            else
            {
                // A terminal that is neither input nor output (for example bidirectional) is not
                // handled here.
                throw new ArgumentOutOfRangeException("original");
            }
        }

        /// <summary>
        /// Moves every immediate sink of oldSource onto newSource and returns those sinks; an
        /// unconnected oldSource yields an empty result and nothing changes.
        /// </summary>
        public static IEnumerable<Terminal> RewireToNewSource(this Terminal oldSource, Terminal newSource)
        {
            // Sinks are collected first because rewiring each one below disconnects it from the
            // old wire.
            var oldSinks = GetImmediateSinkTerminals(oldSource);
            if (oldSinks.Any())
            {
                // Save control parameter to assign to branching wires
                Wire oldWire = oldSource.GetWireIfConnected();
                // When newSource already drives a wire, the old wire's source model ids are merged
                // into it so the combined wire keeps both.
                Wire newWire = newSource.GetWireIfConnected();

                if (newWire != null)
                {
                    newWire.MergeSourceModelIdsAfter(oldWire);
                }

                foreach (var sink in oldSinks)
                {
                    // Each sink is wired with the old wire's ids, so the new branches keep the
                    // provenance of the wire they replace.
                    WireTogether(newSource, sink, oldWire.SourceModelIds);
                }
            }

            return oldSinks;
        }

        /// <summary>
        /// Connects the specified terminals together. Goes across diagrams and into structures as needed.
        /// </summary>
        /// <param name="thisTerminal">The terminal you're doing this operation on.</param>
        /// <param name="otherTerminal">The terminal to connect this node's terminal to.</param>
        /// <param name="sourceModelIdSource">Where to get the sourceModelId for the destination terminal.</param>
        /// <summary>
        /// Wires two terminals together; the new wire has no source model ids.
        /// </summary>
        /// <param name="thisTerminal">One terminal.</param>
        /// <param name="otherTerminal">The other terminal.</param>
        public static void WireTogether(this Terminal thisTerminal, Terminal otherTerminal)
        {
            WireTogether(thisTerminal, otherTerminal, SourceModelIdSource.NoSourceModelId);
        }

        public static void WireTogether(this Terminal thisTerminal, Terminal otherTerminal, SourceModelIdSource sourceModelIdSource)
        {
            // Resolves the enum into a concrete id collection before delegating; the source side
            // is chosen after ordering the pair, so argument order does not matter.
            WireTogether(thisTerminal, otherTerminal, thisTerminal.GetSourceModelIdCollection(otherTerminal, sourceModelIdSource));
        }

        /// <summary>
        /// Connects the specified terminals together. Goes across diagrams and into structures as needed.
        /// </summary>
        /// <param name="thisTerminal">The terminal you're doing this operation on.</param>
        /// <param name="otherTerminal">The terminal to connect this node's terminal to.</param>
        /// <param name="sourceModelIdSource">Where to get the sourceModelId for this terminal.</param>
        /// <param name="turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures">Whether output tunnels created on case or disable structures use the default value if unwired.</param>
        public static void WireTogether(this Terminal thisTerminal, Terminal otherTerminal, SourceModelIdSource sourceModelIdSource, bool turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures)
        {
            WireTogether(thisTerminal, otherTerminal, thisTerminal.GetSourceModelIdCollection(otherTerminal, sourceModelIdSource), turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures);
        }

        /// <summary>
        /// Connects the specified terminals together. Goes across diagrams and into structures as needed.
        /// </summary>
        /// <param name="thisTerminal">The terminal you're doing this operation on.</param>
        /// <param name="otherTerminal">The terminal to connect this node's terminal to.</param>
        /// <param name="sourceModelIdSource">Where to get the sourceModelId for destination the terminal.</param>
        /// <param name="turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures">Whether output tunnels created on case or disable structures use the default value if unwired.</param>
        /// <param name="defaultValueForOutputTunnel">In instances where a diagram has more than one input node on a structural node,
        /// such as a Case Structure, we want to default to a passed-in value if not used which is how we use this input.</param>
        public static void WireTogether(this Terminal thisTerminal, Terminal otherTerminal, SourceModelIdSource sourceModelIdSource, bool turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures, object defaultValueForOutputTunnel)
        {
            WireTogether(thisTerminal, otherTerminal, thisTerminal.GetSourceModelIdCollection(otherTerminal, sourceModelIdSource), turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures, defaultValueForOutputTunnel);
        }

        /// <summary>
        /// Picks the id collection from the source end of the pair, whichever argument that turns
        /// out to be; unknown enum values fall back to no ids.
        /// </summary>
        private static SourceModelIdCollection GetSourceModelIdCollection(this Terminal thisTerminal, Terminal otherTerminal, SourceModelIdSource sourceModelIdSource)
        {
            Verifier.VerifyArgumentIsNotNull(otherTerminal, "otherTerminal");

            var sourceTerminal = thisTerminal;
            var sinkTerminal = otherTerminal;
            // Puts the output side first so the caller can pass the two terminals in either order.
            Terminal.SwapSourceFirst(ref sourceTerminal, ref sinkTerminal);

            switch (sourceModelIdSource)
            {
                case SourceModelIdSource.SourceTerminal:
                    return sourceTerminal.SourceModelIds;
                case SourceModelIdSource.SourceParentNode:
                    // The ids come from the node that owns the source terminal rather than from
                    // the terminal itself.
                    return sourceTerminal.ParentNode.SourceModelIds;
                case SourceModelIdSource.NoSourceModelId:
                default:
                    return SourceModelIdCollection.Empty;
            }
        }

        /// <summary>
        /// Connects the specified terminals together. Goes across diagrams and into structures as needed.
        /// </summary>
        /// <param name="thisTerminal">The terminal you're doing this operation on.</param>
        /// <param name="otherTerminal">The terminal to connect this node's terminal to.</param>
        /// <param name="assignAsSourceModelId">Where to get the sourceModelId for this terminal.</param>
        public static void WireTogether(this Terminal thisTerminal, Terminal otherTerminal, SourceModelIdCollection assignAsSourceModelId)
        {
            WireTogether(thisTerminal, otherTerminal, assignAsSourceModelId, false);
        }

        /// <summary>
        /// Connects the specified terminals together. Goes across diagrams and into structures as needed.
        /// </summary>
        /// <param name="thisTerminal">The terminal you're doing this operation on.</param>
        /// <param name="otherTerminal">The terminal to connect this node's terminal to.</param>
        /// <param name="assignAsSourceModelId">Where to get the sourceModelId for this terminal</param>
        /// <param name="turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures">Whether output tunnels created on case or disable structures use the default value if unwired.</param>
        public static void WireTogether(this Terminal thisTerminal, Terminal otherTerminal, SourceModelIdCollection assignAsSourceModelId, bool turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures)
        {
            WireTogether(thisTerminal, otherTerminal, assignAsSourceModelId, turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures, null);
        }

        /// <summary>
        /// Connects the specified terminals together. Goes across diagrams and into structures as needed.
        /// </summary>
        /// <param name="thisTerminal">The terminal you're doing this operation on.</param>
        /// <param name="otherTerminal">The terminal to connect this node's terminal to.</param>
        /// <param name="assignAsSourceModelId">Where to get the sourceModelId for this terminal</param>
        /// <param name="turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures">Whether output tunnels created on case or disable structures use the default value if unwired.</param>
        /// <param name="defaultValueForOutputTunnel">In instances where a diagram has more than one input node on a structural node,
        /// such as a Case Structure, we want to default to a passed-in value if not used which is how we use this input.</param>
        public static void WireTogether(this Terminal thisTerminal, Terminal otherTerminal, SourceModelIdCollection assignAsSourceModelId, bool turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures, object defaultValueForOutputTunnel)
        {
            // Only otherTerminal is checked for null; thisTerminal is dereferenced by the swap
            // below.
            Verifier.VerifyArgumentIsNotNull(otherTerminal, "otherTerminal");

            var sourceTerminal = thisTerminal;
            var sinkTerminal = otherTerminal;
            Terminal.SwapSourceFirst(ref sourceTerminal, ref sinkTerminal);
            // If the sink belongs to a tunnel, that tunnel is where the disconnect cascade below
            // stops, so the tunnel the wire is being attached to is not deleted.
            var wiredLoopVariableOrSetter = sinkTerminal.ParentNode as Tunnel;

            // Unwire the sinkTerminal if it's already connected.
            CascadingDisconnect(sinkTerminal, wiredLoopVariableOrSetter);

            // Get the common root diagram to start wiring through.
            var commonRootDiagram = GetCommonRootDiagram(sourceTerminal, sinkTerminal);

            // Wire out of the source diagram to the common parent diagram and get the source terminal for the next stage of wiring for
            // the case where there are multiple wires.
            sourceTerminal = WireOutOfDiagram(sourceTerminal, commonRootDiagram, turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures, assignAsSourceModelId, defaultValueForOutputTunnel);

            // Wire from the source terminal through the wires, tunnels, etc, until wired into the sink diagram and get the sink terminal for the last stage of wiring
            // for the case where there are multiple wires.
            sinkTerminal = WireIntoDiagram(sourceTerminal, sinkTerminal, assignAsSourceModelId);
            // Raised after every tunnel and wire stage exists, so listeners see the final
            // connection rather than an intermediate one.
            sinkTerminal.NotifyPropertyChange("ConnectedTerminal");
        }

        /// <summary>
        /// Calling this method on a DFIR terminal effectively removes it from any wires it is connected to.
        /// In other words it unwires the connections from the entire wire, including tunnels, originating
        /// (source or sink) from the terminal argument. 
        /// If the connected node is a tunnel, removing its upstream connection will effectively delete that tunnel
        /// as well if it's wired outside its structure.
        /// </summary>
        /// <param name="terminal">The terminal to perform this operation on.</param>
        public static void Unwire(this Terminal terminal)
        {
            // Passing the terminal's own tunnel as the stopping point keeps that tunnel from being
            // deleted by its own unwire.
            var wiredLoopVariableOrSetter = terminal.ParentNode as Tunnel;
            terminal.CascadingDisconnect(wiredLoopVariableOrSetter);
        }

        /// <summary>
        /// Calling this method on a DFIR terminal effectively disconnects the specified terminals from each other
        /// and attempts to delete the branch. **This operation can only be performed and UnwireJustTheBranch
        /// can only be called if one of the terminals if the input terminal and the other is the output terminal.**
        /// </summary>
        /// <param name="terminal">The terminal to perform this operation on.</param>
        public static void UnwireJustTheBranch(this Terminal terminal)
        {
            // Does nothing when the terminal is unconnected.
            var other = terminal.ConnectedTerminal;
            if (other != null)
            {
                terminal.Disconnect();
                // Removing the tunnel's outer terminal from a wire can sometimes fail
                var differentTerminalOnWire = (other.ParentNode is Wire) ? other : terminal;
                differentTerminalOnWire.RemoveFromNode();
            }
        }

        /// <summary>
        /// Move in the toward source direction and disconnect all terminals attached to wires that are connected to this one.
        /// When a wire is removed this way, it also removes all terminals that are unused and are output (including tunnels) reached from the terminal in the toward sink direction.
        /// Removing these terminals then ends up with this method recursively called again for each of those terminals if there are any wires downstream from them also disconnected.
        /// </summary>
        /// <param name="thisTerminal">The terminal to perform this operation on.</param>
        /// <param name="stoppingTunnel">The tunnel at which the cascade stops.</param>
        private static void CascadingDisconnect(this Terminal thisTerminal, Tunnel stoppingTunnel)
        {
            // Disconnecting an unconnected terminal is a no-op, which also ends the recursion.
            if (!thisTerminal.IsConnected)
                return;

            // Every connection is expected to go through a wire; the cast below relies on this.
            Log.Assert(2870198846, thisTerminal.ConnectedTerminal.ParentNode as Wire != null, "Tunnel is connected directly to a node instead of to a wire.");

            var connectedTerminal = thisTerminal.ConnectedTerminal;
            var wire = ((Wire)connectedTerminal.ParentNode);

            // Disconnect first so the wire-side terminal counts as unused before it is removed.
            thisTerminal.Disconnect();

            // If we've used all branches from the wire, it's easier to delete the
            // whole wire up front, but it can be done with Terminal::RemoveFromNode
            // too.
            if (connectedTerminal.IsOutput)
            {
                // A wire has exactly one input end, so removing an output branch never removes the
                // wire's source.
                Log.Assert(1267802522, wire.InputTerminals.Count == 1, "There are more than one input terminals on this wire.");
                connectedTerminal.RemoveFromNode();
                // The wire is deleted once its last branch is gone, so no dangling sourceless or
                // sinkless wire is left behind.
                if (!wire.OutputTerminals.Any())
                {
                    wire.RemoveFromGraph();
                }
                var currentTunnel = thisTerminal.ParentNode as Tunnel;
                // Only last-value tunnels are cascaded through; the tunnel that started the unwire
                // is kept.
                if (currentTunnel != null && currentTunnel.IsLastValue && currentTunnel != stoppingTunnel)
                {
                    // if you have reached the last value tunnel of a structure which is going to end up deleted because of unwires happening inside of it, 
                    // go through all last values tunnels connected to it (the tunnels of the other case) and recursively unwire those until you reach a stopping point.
                    // Then remove the tunnel that was reached from the graph.
                    if ((BorderNode.IsInput(currentTunnel) && currentTunnel.ParentStructure.Diagrams.Count == 1) ||
                        (BorderNode.IsOutput(currentTunnel) && currentTunnel.ConnectedInputs.Count == 0))
                    {
                        foreach (var termToCascade in currentTunnel.OutputTerminals)
                        {
                            termToCascade.CascadingDisconnect(stoppingTunnel);
                        }
                        currentTunnel.RemoveFromGraph();
                    }
                }
            }
            else
            {
                Log.Assert(291211228, connectedTerminal.IsInput, "A terminal is neither Input nor output");
                // The terminal was a sink of this wire's source side, so every downstream branch
                // is disconnected as well; the list is copied because disconnecting changes the
                // collection.
                foreach (var outputTerminal in wire.ConnectedOutputs.ToList())
                {
                    // Recursing from the far end of each branch removes downstream tunnels that
                    // become unused.
                    outputTerminal.ConnectedTerminal.CascadingDisconnect(stoppingTunnel);
                }
            }
        }

        /// <summary>
        /// Wire the receiver to the argument, handle branching, consolidate wires together, etc.
        /// </summary>
        /// <param name="sourceTerminal"></param>
        /// <param name="sinkTerminal"></param>
        /// <param name="assignAsSourceModelId"></param>
        /// <returns></returns>
        private static Wire WireToInternal(this Terminal sourceTerminal, Terminal sinkTerminal, SourceModelIdCollection assignAsSourceModelId)
        {
            // Expects an already ordered pair in one diagram; WireTogether does the ordering and
            // the tunnel crossing before calling here.
            Log.Assert(82764089, (sourceTerminal.IsOutput || sourceTerminal.IsBidirectional), "In WireToInternal, \"this\" terminal must be either an output or bidirectional");
            Log.Assert(1977462177, (sinkTerminal.IsInput || sinkTerminal.IsBidirectional), "In WireToInternal, sink terminal must be either an input or bidirectional; name is " + sinkTerminal.Identifier);

            var parentDiagram = sourceTerminal.ParentDiagram;
            Log.Assert(3204594493, parentDiagram == sinkTerminal.ParentDiagram, "In WireToInternal, source and sink must be in the same diagram.");

            var sourceWire = sourceTerminal.ParentNode as Wire;
            var sinkWire = sinkTerminal.ParentNode as Wire;

            // wire-to-wire
            if (sourceWire != null && sinkWire != null)
            {
                // Merging two wires: each branch of the sink wire is moved onto the source wire,
                // then the sink wire is deleted.
                foreach (var sink in sinkWire.Terminals.Where(t => t != sinkTerminal))
                {
                    if (sink.ConnectedTerminal == null)
                    {
                        // An unconnected branch on the sink wire is mirrored by an unconnected
                        // branch on the source wire.
                        sourceWire.CreateBranch();
                    }
                    else if (!sourceTerminal.IsConnected)
                    {
                        // The source terminal's own free end is used first, before extra branches
                        // are created.
                        sourceTerminal.ConnectTo(sink.ConnectedTerminal);
                    }
                    else
                    {
                        sourceWire
                        .CreateBranch()
                        .ConnectTo(sink.ConnectedTerminal);
                    }
                }

                // joining two wires
                sinkWire.RemoveFromGraphWithUnwire();
                return sourceWire;
            }

            // wire-to-non-wire
            if (sourceWire != null || sinkWire != null)
            {
                // With exactly one side a wire, a direct connection is enough and that wire is
                // returned.
                sourceTerminal.ConnectToInternal(sinkTerminal);

                return sourceWire ?? sinkWire;
            }

            // non-wire-to-non-wire
            // first case: we have an already connected source terminal.
            var connectedTerminal = sourceTerminal.ConnectedTerminal;
            // The source already drives a wire, so a new branch is added to it instead of a second
            // wire from one output.
            if (connectedTerminal != null)
            {
                var wire = (Wire)connectedTerminal.ParentNode;
                var terminal = wire.CreateBranch();
                terminal.SetSourceModelIds(assignAsSourceModelId);
                // The branch takes the sink's data type so the new connection is typed from where
                // the value ends up.
                terminal.DataType = sinkTerminal.DataType;
                terminal.ConnectToInternal(sinkTerminal);
                return wire;
            }

            // second (and easiest) case: create a new wire and connect it all up
            var newWire = Wire.Create(parentDiagram, sourceTerminal, sinkTerminal);
            newWire.SetSourceModelIdsForNodeAndTerminals(assignAsSourceModelId);
            return newWire;
        }

        /// <summary>
        /// The wire into node method connects the sourceTerminal to the sinkTerminal,
        /// first moving one end (depending on the direction the wires need to go towards, 
        /// into or out of a node) into a common diagram. It very well may involve creating
        /// Tunnels to move the wires in and out of diagrams.
        /// </summary>
        /// <param name="sourceTerminal"></param>
        /// <param name="sinkTerminal"></param>
        private static Terminal WireIntoDiagram(Terminal sourceTerminal, Terminal sinkTerminal, SourceModelIdCollection assignAsSourceModelId)
        {
            // Returns the terminal that the source must be wired to in its own diagram: the sink
            // itself, or the outer terminal of the tunnel leading down to it.
            var sourceTerminalParentDiagram = sourceTerminal.ParentDiagram;
            var sinkTerminalParentDiagram = sinkTerminal.ParentDiagram;

            // wiring within same diagram
            if (sourceTerminalParentDiagram == sinkTerminalParentDiagram)
            {
                WireToInternal(sourceTerminal, sinkTerminal, assignAsSourceModelId);
                return sinkTerminal;
            }

            // same structure but different diagrams, such that wiring has to go through a structure (input tunnels)
            // Search for the structure in the distance from the sourceTerminalParentDiagram, then we can create tunnels as appropriate
            var currentDiagram = sinkTerminal.ParentDiagram;

            // Climbs from the sink's diagram until it reaches the diagram of the structure that
            // sits directly in the source diagram; this requires the source diagram to be an
            // ancestor of the sink's diagram, or the walk runs past the root.
            while ((currentDiagram.ParentStructure.ParentDiagram != sourceTerminalParentDiagram))
            {
                currentDiagram = currentDiagram.ParentStructure.ParentDiagram;
            }

            var structure = currentDiagram.ParentStructure;


            // An existing last-value input tunnel on that structure, already fed by the source, is
            // reused instead of adding a duplicate tunnel.
            foreach (var tunnel in GetImmediateSinkTerminals(sourceTerminal).Select(t => t.ParentNode).OfType<Tunnel>())
            {
                if (tunnel.ParentStructure == structure && tunnel.IsLastValue)
                {
                    // there's a diagram whose input is a structure tunnel in the 
                    // one of the previously found structure diagrams. So tap into it.
                    WireIntoDiagram(tunnel.GetInnerTerminal(currentDiagram.Index), sinkTerminal, assignAsSourceModelId);
                    return tunnel.GetOuterTerminal();
                }
            }

            // Create a loop tunnel and wire through it.
            var newTunnel = structure.CreateTunnel(Direction.Input, TunnelMode.LastValue, sourceTerminal.DataType, sourceTerminal.DataType);
            newTunnel.SetSourceModelIdsForNodeAndTerminals(assignAsSourceModelId);
            WireIntoDiagram(newTunnel.GetInnerTerminal(currentDiagram.Index), sinkTerminal, assignAsSourceModelId);
            var outerTerminal = newTunnel.GetOuterTerminal();

            WireToInternal(sourceTerminal, outerTerminal, assignAsSourceModelId);

            return outerTerminal;
        }

        private static Terminal WireOutOfDiagram(Terminal sourceTerminal, Diagram goalDiagram, bool turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures, SourceModelIdCollection assignAsSourceModelId)
        {
            return WireOutOfDiagram(sourceTerminal, goalDiagram, turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures, assignAsSourceModelId, null);
        }

        /// <summary>
        /// This method puts wires in and out of diagrams as appropriate. This method is used when traversing upwards from the
        /// Sink terminal. It looks for a common parent diagram between the source node and its upstream nodes and puts wires
        /// into and out of the appropriate structures. 
        /// </summary>
        /// <param name="sourceTerminal"></param>
        /// <param name="goalDiagram"></param>
        /// <param name="turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures"></param>
        /// <param name="defaultValueForOutputTunnel"></param>
        private static Terminal WireOutOfDiagram(Terminal sourceTerminal, Diagram goalDiagram, bool turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures, SourceModelIdCollection assignAsSourceModelId, object defaultValueForOutputTunnel)
        {
            // Lifts the source up until it sits in goalDiagram, adding output tunnels as needed,
            // and returns the terminal to wire from there.
            var sourceTerminalParentDiagram = sourceTerminal.ParentDiagram;

            // wiring within same diagram
            if (sourceTerminalParentDiagram == goalDiagram)
            {
                return sourceTerminal;
            }

            // same structure but different diagrams
            var structure = sourceTerminalParentDiagram.ParentStructure;

            // Reuses an existing last-value tunnel that already carries this source out of its
            // structure; the default value is passed on only if the tunnel keeps the same data
            // type.
            foreach (var tunnel in GetImmediateSinkTerminals(sourceTerminal).Select(t => t.ParentNode).OfType<Tunnel>())
            {
                if (tunnel.ParentStructure == structure && tunnel.IsLastValue)
                {
                    return WireOutOfDiagram(tunnel.GetOuterTerminal(), goalDiagram,
                        turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures, assignAsSourceModelId, tunnel.GetOuterTerminal().DataType == sourceTerminal.DataType ? defaultValueForOutputTunnel : null);
                }
            }

            var terminal = sourceTerminal;
            // One output tunnel is created per structure level between the source and goalDiagram;
            // goalDiagram must be an ancestor, or the loop walks past the root.
            while (terminal.ParentDiagram != goalDiagram)
            {
                var diagram = terminal.ParentDiagram;
                var parentStructure = diagram.ParentStructure;
                var newTunnel = parentStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, terminal.DataType, terminal.DataType);
                newTunnel.SetSourceModelIdsForNodeAndTerminals(assignAsSourceModelId);

                // Only case and disable structures can fall back to a default for diagrams that
                // leave the tunnel unwired.
                if (parentStructure is CaseStructure || parentStructure is DisableStructure)
                {
                    if (turnOnUseDefaultIfUnwiredForMultipleDiagramsStructures)
                    {
                        newTunnel.UseDefaultIfUnwired = true;
                    }
                }
                var newTerminal = newTunnel.GetInnerTerminal(diagram.Index);
                WireToInternal(terminal, newTerminal, assignAsSourceModelId);
                terminal = newTunnel.GetOuterTerminal();

                // This is necessary since structure types with output tunnels (Event, Case, etc.)
                // require that each diagram has at least one DFIR node connecting to the border node.
                //
                if (defaultValueForOutputTunnel != null)
                {
                    var innerTerms = newTunnel.InputTerminals;
                    // With several diagrams, each diagram other than the one just wired gets a
                    // constant holding the default value, so every frame feeds the tunnel. For
                    // example, in a three-case structure wired from case 0, cases 1 and 2 each get
                    // a new constant.
                    if (innerTerms.Count > 1)
                    {
                        foreach (var innerTerm in innerTerms.Where(t => t.IsInput && !t.IsConnected).ToList())
                        {
                            var constantTerminal = Constant.Create(innerTerm.ParentDiagram, defaultValueForOutputTunnel, innerTerm.DataType).OutputTerminal;
                            WireToInternal(constantTerminal, innerTerm, assignAsSourceModelId);
                        }
                    }
                }
            }

            return terminal;
        }

        /// <summary>
        /// Finds the lowest node in the diagram tree that is a parent of both terminals.
        /// There is no closer more common parent.
        /// </summary>
        /// <returns>The lowest node in the diagram tree that is a parent of both terminals.</returns>
        private static Diagram GetCommonRootDiagram(Terminal terminal1, Terminal terminal2)
        {
            // Get the diagram of each terminal's depth in the diagram tree.
            int terminal1DepthInDiagramTree = terminal1.ParentDiagram.Depth;
            int terminal2DepthInDiagramTree = terminal2.ParentDiagram.Depth;

            // Find the difference in depth.
            int difference = terminal2DepthInDiagramTree - terminal1DepthInDiagramTree;

            Diagram diagram1 = terminal1.ParentDiagram;
            Diagram diagram2 = terminal2.ParentDiagram;

            // Move up in the diagram tree the number of times the difference to get both terminals at the same depth.
            // Whichever diagram is longer up the tree by some Diffence1,
            // move Difference1 times up the tree so both diagrams are
            // at the same depth.
            Diagram shorterDiagram = difference >= 0 ? diagram2 : diagram1;
            int temporaryDepthCounter = Math.Abs(difference);
            while (temporaryDepthCounter > 0)
            {
                shorterDiagram = shorterDiagram.ParentStructure.ParentDiagram;
                --temporaryDepthCounter;
            }
            if (difference >= 0)
            {
                diagram2 = shorterDiagram;
            }
            else
            {
                diagram1 = shorterDiagram;
            }

            // Move both diagrams up the tree at the same time until they are equal then return the diagram in common1.
            var minimumDepth = Math.Min(terminal1DepthInDiagramTree, terminal2DepthInDiagramTree) + 1;
            for (int i = 0; i < minimumDepth; ++i)
            {
                if (diagram1 == diagram2)
                {
                    return diagram1;
                }

                diagram1 = diagram1.ParentStructure.ParentDiagram;
                diagram2 = diagram2.ParentStructure.ParentDiagram;
            }

            return null;
        }

        public static IEnumerable<Terminal> GetImmediateSinkTerminals(this Terminal terminal)
        {
            // Results go into a fresh collection on each call, so repeated calls do not accumulate
            // sinks.
            return GetImmediateSinkTerminals(terminal, new Collection<Terminal>());
        }

        public static IEnumerable<Terminal> GetUltimateSinkTerminalsThroughStandardTunnels(this Terminal terminal)
        {
            // Passes only through last-value tunnels and case selectors; any other node is
            // returned as a sink.
            return GetUltimateSinkTerminals(terminal, n => (n is Tunnel && ((Tunnel)n).IsLastValue) || n is CaseSelector);
        }

        public static IEnumerable<Terminal> GetUltimateSinkTerminalsThroughAllTunnels(this Terminal terminal)
        {
            return GetUltimateSinkTerminals(terminal, n => n is Tunnel || n is CaseSelector);
        }

        public static IEnumerable<Terminal> GetUltimateSinkTerminalsThroughAllBorderNodes(this Terminal terminal)
        {
            return GetUltimateSinkTerminals(terminal, n => n is BorderNode);
        }

        public static IEnumerable<Terminal> GetUltimateSinkTerminalsThroughAllBorderNodesExceptShiftRegisters(this Terminal terminal)
        {
            // Passes through all border nodes except shift registers, so values are not followed
            // into the next loop iteration.
            return GetUltimateSinkTerminals(terminal, n => (n is BorderNode) && !(n is RightShiftRegister) && !(n is LeftShiftRegister));
        }

        /// <summary>
        /// Gets all sink Target terminals from this source terminal scoped using the shouldTraverseNode
        /// predicate. This is usefull for things like scoping the results to constraint nodes, to only structural nodes, etc.
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="shouldTraverseNode"></param>
        /// <returns></returns>
        public static IEnumerable<Terminal> GetUltimateSinkTerminals(this Terminal terminal,
            Func<Node, bool> shouldTraverseNode)
        {
            // HashSet and Stack are non-thread-safe mutable collections.
            //
            // They are resolved by creating a new instance for each invocation of this method.
            //
            var visited = new HashSet<Node>();
            var work = new Stack<Terminal>();

            work.Push(terminal);
            while (work.Any())
            {
                var current = work.Pop();
                foreach (var sink in GetImmediateSinkTerminals(current))
                {
                    var sinkNode = sink.ParentNode;
                    // Nodes without outputs are always returned as sinks even if the predicate
                    // accepts them, since there is nothing further downstream.
                    if (sinkNode.OutputTerminals.Any() && shouldTraverseNode(sinkNode))
                    {
                        // If this node has multiple inputs terminals and we want to traverse it, make sure we add all downstream terminals
                        // from every input only the first time we see this node as we can visit a node many times via different input terminals of it.
                        if (sinkNode.InputTerminals.HasMoreThan(1) == false || visited.Add(sinkNode))
                        {
                            work.PushRange(sinkNode.ConnectedOutputs);
                        }
                    }
                    else
                    {
                        yield return sink;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the terminal on the upstream side of this wire connection (terminal)
        /// in the IR
        /// </summary>
        /// <param name="sinkTerminal">The terminal you're doing this operation on.</param>
        /// <returns>The terminal that is wired to this terminal in the wire connection (upstream).</returns>
        public static Terminal GetImmediateSourceTerminal(this Terminal sinkTerminal)
        {
            Terminal immediateSource = null;
            if (sinkTerminal.IsConnected)
            {
                // Convenience for Input terminals.
                if (sinkTerminal.IsInput)
                {
                    // An input connects to a wire terminal; the walk continues from that wire end.
                    sinkTerminal = sinkTerminal.ConnectedTerminal;
                }

                var wire = sinkTerminal.ParentNode as Wire;
                if (wire != null)
                {
                    Terminal mainTerminal;
                    // Recursing from the wire's source end resolves chained wires; a wire with no
                    // source gives null.
                    immediateSource = wire.TryGetSourceTerminal(out mainTerminal)
                        ? mainTerminal.GetImmediateSourceTerminal()
                        : null;
                }
                else
                {
                    // no wire
                    immediateSource = sinkTerminal;
                }
            }

            return immediateSource;
        }

        /// <summary>
        /// Gets the very top of the hierarchy of the specified terminal which is the DFIR hierarchy
        /// of wires and tunnels.
        /// </summary>
        /// <param name="sinkTerminal">The terminal you're doing this operation on</param>
        /// <returns>The furthest upstream terminal connected in the DFIR hierarchy od wires and tunnels.</returns>
        public static Terminal GetUltimateSourceTerminal(this Terminal sinkTerminal)
        {
            return GetUltimateSourceTerminal(sinkTerminal, new SourceTerminalTraversalThroughTunnels());
        }

        public static Terminal GetUltimateSourceTerminal(this Terminal sinkTerminal, SourceTerminalTraversal sourceTerminalTraversal)
        {
            return sourceTerminalTraversal.Traverse(sinkTerminal);
        }

        private static void VerifyTerminalDirection(Terminal terminal, Direction expectedDirection)
        {
            if (terminal.ParentNode is Wire)
            {
                return;
            }

            if (terminal.Direction == expectedDirection)
            {
                return;
            }

            throw new ArgumentOutOfRangeException("terminal", string.Format(CultureInfo.InvariantCulture, "Terminal owned by {0} expected to be {1}", terminal.ParentNode.GetType().Name, expectedDirection));
        }

        /// <summary>
        /// Flattens wires recursively so only non-wire terminals are returned; an unconnected
        /// source gives nothing.
        /// </summary>
        private static Collection<Terminal> GetImmediateSinkTerminals(Terminal sourceTerminal, Collection<Terminal> sinkTerminals)
        {
            if (sourceTerminal == null)
            {
                Log.Assert(2707781447, false, "TODO: Replace this with a real assert message! No assert message existed here when replacing Debug.Assert() to Log.Assert().");
            }

            if (sourceTerminal.IsConnected)
            {
                // Convenience for Output terminals.
                if (sourceTerminal.IsOutput)
                {
                    // An output connects to a wire terminal; the walk continues from that wire
                    // end.
                    sourceTerminal = sourceTerminal.ConnectedTerminal;
                }

                var wire = sourceTerminal.ParentNode as Wire;
                if (wire != null)
                {
                    foreach (var sink in wire.ConnectedOutputs)
                    {
                        GetImmediateSinkTerminals(sink, sinkTerminals);
                    }
                }
                else
                {
                    // no wire
                    sinkTerminals.Add(sourceTerminal);
                }
            }

            return sinkTerminals;
        }

        /// <summary>
        /// Gets the downstream nodes in the same diagram.
        /// </summary>
        /// <param name="includeOrderDownstream">If true, also returns nodes ordered after this one.</param>
        public static IEnumerable<Node> GetDownstreamNodesSameDiagram(this Node node, bool includeOrderDownstream = true)
        {
            // Each output's sinks are mapped to nodes in the same diagram; the set removes
            // duplicates reached through several outputs.
            var nodes = node.ConnectedOutputs.SelectMany(GetDownstreamNodesSameDiagram);
            if (includeOrderDownstream)
            {
                return nodes.Concat(node.OrderDownstreamNodes).ToHashSet();
            }
            else
            {
                return nodes.ToHashSet();              
            }
        }

        /// <summary>
        /// Gets the nodes directly downstream from this terminal that are in the same diagram.
        /// </summary>
        public static IEnumerable<Node> GetDownstreamNodesSameDiagram(this Terminal terminal)
        {
            // Outer tunnel terminals are reported as their structure, and the remaining border
            // nodes (inner sides) are removed, so only nodes in this diagram are left.
            return GetImmediateSinkTerminals(terminal).Select(t => t.ParentNodePreferringStructures()).NotOfType<BorderNode, Node>().ToHashSet();
        }

        /// <summary>
        /// Gets the upstream nodes in the same diagram.
        /// </summary>
        /// <param name="includeOrderUpstream">If true, also returns nodes ordered before this one.</param>
        public static IEnumerable<Node> GetUpstreamNodesSameDiagram(this Node node, bool includeOrderUpstream = true)
        {
            // Unconnected or unsourced inputs give null and are skipped.
            var nodes = node.ConnectedInputs.Select(GetImmediateSourceTerminal).Where(t => t != null).Select(t => t.ParentNodePreferringStructures()).NotOfType<BorderNode, Node>();
            if (includeOrderUpstream)
            {
                return nodes.Concat(node.OrderUpstreamNodes).ToHashSet();
            }
            else
            {
                return nodes.ToHashSet();
            }
        }

        /// <summary>
        /// Get the ParentNode of this terminal, preferring contained structure instead of a tunnel.
        /// Useful when traversing through the wires of DFIR.
        /// </summary>
        public static Node ParentNodePreferringStructures(this Terminal term)
        {
            var borderNode = term.ParentNode as BorderNode;
            // Only an outer terminal maps to its structure; an inner terminal still returns the
            // border node.
            if (borderNode != null && borderNode.IsOuter(term))
            {
                return borderNode.ParentStructure;
            }
            else
            {
                return term.ParentNode;
            }
        }

        /// <summary>
        /// Gives the destination terminal the data type of the source terminal and wires the two together.
        /// </summary>
        public static void AssignTypeAndWireTogether(Terminal source, Terminal destination)
        {
            // The type is set before wiring so that any tunnels created along the way take the
            // source's type.
            destination.DataType = source.DataType;
            WireTogether(source, destination, SourceModelIdSource.SourceTerminal);
        }
    }
}
