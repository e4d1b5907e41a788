using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System;
using System.Linq;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// This transform is for the automatic call-library conversion of
    /// a DLL parameter of numeric type to a string.
    /// 
    /// If a wire sink terminal of string type is connected to a terminal whose type differs,
    /// a "Format Into String" node is inserted in between, and the affected nodes are marked.
    /// </summary>
    public class X3ImplicitNumberToString : IDfirTransform
    {
        private SparseAttributeToken<bool> ModifiedNodesAttributeToken { get; set; }

        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, nameof(dfirRoot));
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            // Without the marking token attribute the token is null and the nodes are not marked.
            ModifiedNodesAttributeToken = dfirRoot.HasNamedBaseAttributeToken(DfirTransformNodeMarkingToken.TokenName) ?
                dfirRoot.GetNamedSparseAttributeToken<bool>(DfirTransformNodeMarkingToken.TokenName) : null;

            ExplicitConvertDataTypes(dfirRoot);
        }

        private void ExplicitConvertDataTypes(Structure structure)
        {
            foreach (var diagram in structure.Diagrams)
            {
                ExplicitConvertDataTypes(diagram);
            }
        }

        private void ExplicitConvertDataTypes(Diagram diagram)
        {
            var wires = diagram.Nodes.OfType<Wire>().ToList();
            var structures = diagram.Nodes.OfType<Structure>().ToList();

            foreach(var wire in wires)
            {
                ConvertIfNeeded(wire);
            }

            foreach (var structure in structures)
            {
                ExplicitConvertDataTypes(structure);
            }
        }

        private void ConvertIfNeeded(Wire wire)
        {
            var sourceTerminal = wire.SourceTerminal;
            // Every terminal except the source is a sink that may need converting.
            foreach (var sinkTerminal in wire.Terminals)
            {
                if (sinkTerminal == sourceTerminal)
                {
                    continue;
                }
                // Only a string input fed a wire of some other type is converted; matching types
                // and non-string targets are left alone.
                if (!sinkTerminal.ConnectedTerminal.DataType.EqualsWithoutModifiers(sinkTerminal.DataType) && sinkTerminal.ConnectedTerminal.DataType.IsString())
                {
                    var prevSink = sinkTerminal.ConnectedTerminal;
                    // The format node gets one value input, which takes the original wire.
                    var formatIntoString = FormatIntoStringNode.Create(wire.ParentDiagram, 1);
                    formatIntoString.SetSourceModelIds(wire);

                    //set up connections
                    WiringHelpers.WireTogether(sinkTerminal, formatIntoString.ValueInTerminals.First(), wire.SourceModelIds);
                    // Wiring the string output to the previous sink replaces that sink's direct
                    // link to the wire.
                    WiringHelpers.WireTogether(formatIntoString.StringOutTerminal, prevSink, wire.SourceModelIds);

                    //mark the modified nodes so we don't get double coercions
                    formatIntoString.SetAttribute(ModifiedNodesAttributeToken, true);
                    sinkTerminal.ParentNode.SetAttribute(ModifiedNodesAttributeToken, true);
                    prevSink.ParentNode.SetAttribute(ModifiedNodesAttributeToken, true);
                    prevSink.ConnectedTerminal.ParentNode.SetAttribute(ModifiedNodesAttributeToken, true);
                }
            }
        }
    }
}
