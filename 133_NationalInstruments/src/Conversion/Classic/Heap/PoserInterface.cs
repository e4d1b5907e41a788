/*
 * Turns a poser interface into two placeholder nodes, one for its decomposer and one for its
 * recomposer, and keeps the surrounding wiring by mapping terminals. ReplaceWithPlaceholder stops
 * with an exception unless both heap nodes are set and the current diagram is owned by an in-place
 * element structure. It then makes sure each node's terminals are listed under their controllers
 * and adds the placeholders. It repeats that check, then maps decomposer inputs and recomposer
 * outputs, by position, onto the matching placeholder terminals.
 */
using System;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using Node = NationalInstruments.Conversion.Classic.Heap.Interfaces.INode;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;



namespace NationalInstruments.Conversion.Classic.Heap
{
    // only used for poly interface
    [ClassID(ClassID.PoserInterface)]
    public class PoserInterface : BasicObject
    {
        /// <summary>
        /// Heap node whose input terminals are mapped onto the decomposer placeholder;
        /// ReplaceWithPlaceholder throws if it is null.
        /// </summary>
        [HeapTagName(HeapTagName.Decomposer)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public Node Decomposer { get; set; }

        /// <summary>
        /// Heap node whose output terminals are mapped onto the recomposer placeholder;
        /// ReplaceWithPlaceholder throws if it is null.
        /// </summary>
        [HeapTagName(HeapTagName.Recomposer)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public Node Recomposer { get; set; }

        /// <summary>
        /// The parameter is the placeholder built for the heap Decomposer, so Decomposer and
        /// decomposer refer to different nodes.
        /// </summary>
        void MapDecomposerInputTerminals(BasicObjectConversionContext context,
             SourceModel.Node decomposer)
        {
            // Pairs the heap node's inputs with the placeholder's inputs by position: the first
            // heap input goes with the first placeholder input, and so on.
            foreach (var terminalPair in
              Decomposer.InputTerminals.Zip(decomposer.InputTerminals))
            {
                var decomposerTerminal = terminalPair.Key;
                var simpleArrayTerminal = terminalPair.Value;

                // The mapping source is looked up through the heap terminal's controller rather
                // than taken from the heap terminal itself.
                var dataNodeTerminal = ClassicConversionHelpers.GetTerminalFromPoserDCO(decomposerTerminal.Controller);
                context.TerminalMapping.CreateTerminalMapping(dataNodeTerminal, simpleArrayTerminal);
            }
        }

        void MapRecomposerOutputTerminals(BasicObjectConversionContext context, SourceModel.Node recomposer)
        {
            // Same positional pairing as for the decomposer, but over output terminals.
            foreach (var terminalPair in
              Recomposer.OutputTerminals.Zip(recomposer.OutputTerminals))
            {

                var dataNodeTerminal = terminalPair.Key;
                var simpleArrayTerminal = terminalPair.Value;

                var clusterNodeTerminal = ClassicConversionHelpers.GetTerminalFromPoserDCO(dataNodeTerminal.Controller);

                //replace the cluster signal with the array signal; 
                context.TerminalMapping.CreateTerminalMapping(clusterNodeTerminal, simpleArrayTerminal);
            }
        }

        /// <summary>
        /// Reads both properties into locals once, then checks them and the enclosing structure
        /// before anything is added to the diagram.
        /// </summary>
        protected override void ReplaceWithPlaceholder(BasicObjectConversionContext context, string originalName, ConversionMessage replacementMessage)
        {
            var decomposer = Decomposer;
            var recomposer = Recomposer;
            // Null when the current diagram's owner is not an in-place element structure.
            var inPlaceElementStructure = context.VirtualInstrument.CurrentDiagram.Owner as NationalInstruments.VI.SourceModel.InPlaceElementStructure;

            if (decomposer == null)
            {
                throw new ArgumentException("Decompose Node: Unexpected type");
            }
            if (recomposer == null)
            {
                throw new ArgumentException("Recompose Node: Unexpected type");
            }
            if (inPlaceElementStructure == null)
            {
                throw new ArgumentException("In Place Element Structure: Could not replace structure with 'While Loop'.");
            }

            // Adds any of the node's terminals that are missing from their controller's terminal
            // list; terminals already listed are skipped, so none is added twice.
            ReattachTerminalsToControllers(decomposer);
            ReattachTerminalsToControllers(recomposer);

            // Each placeholder is named after the heap node's runtime type and carries a
            // node-not-supported message for that type.
            var decomposerPlaceholder = ClassicConversionHelpers.AddDummyPlaceholderNode(context, decomposer, decomposer.GetType().Name, ConversionMessageFactory.NodeNotSupported(decomposer.GetType().Name));
            var recomposerPlaceholder = ClassicConversionHelpers.AddDummyPlaceholderNode(context, recomposer, recomposer.GetType().Name, ConversionMessageFactory.NodeNotSupported(recomposer.GetType().Name));

            // Repeated after the placeholders are added, so the check also covers the terminal
            // lists as that step leaves them.
            ReattachTerminalsToControllers(decomposer);
            ReattachTerminalsToControllers(recomposer);

            // Mapping runs last, once both placeholders exist to receive the terminals.
            MapDecomposerInputTerminals(context, decomposerPlaceholder);
            MapRecomposerOutputTerminals(context, recomposerPlaceholder);
        }

        static void ReattachTerminalsToControllers(Node node)
        {
            foreach (var terminal in node.Terminals.Where(t => !t.Controller.Terminals.Contains(t)))
            {
                terminal.Controller.Terminals.Add(terminal);
            }
        }
    }
}
