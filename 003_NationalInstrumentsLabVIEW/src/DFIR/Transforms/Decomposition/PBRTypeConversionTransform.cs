/*
 * Makes implicit type coercions explicit across a whole VI. Execute first looks up an optional
 * node-marking token on the VI, then recursion runs from each structure to its diagrams, from each
 * diagram to its wires and then to its nested structures. ConvertIfNeeded compares each non-source
 * wire terminal with the node terminal it connects to. When their types differ, it picks a
 * conversion primitive from the target's type code and splices it in between. Nodes it touches are
 * marked only when the token was found.
 */
using System.Linq;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition
{
    /// <summary>
    /// This transform makes type coercions explicit by inserting conversion nodes
    /// wherever a wire terminal and the terminal it connects to disagree on the data type.
    /// </summary>   
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PBR", Justification = "TODO")]
    public class PBRTypeConversionTransform : IDFIRTransform
    {
        /// <summary>
        /// Check to see if we should be marking nodes as modified.
        /// </summary>
        private SparseAttributeToken<bool> ModifiedNodesAttributeToken { get; set; }

        /// <summary>
        /// Transform main function.
        /// </summary>
        public void Execute(VirtualInstrument dfirVI)
        {
            Verifier.VerifyArgumentIsNotNull(dfirVI, "dfirvi");
            // The token is only read here, never created, so marking happens only if an earlier
            // transform registered it on this VI.
            if (dfirVI.HasNamedBaseAttributeToken("DFIRTransformSemanticAnalysisNodeMarkingToken"))
            {
                ModifiedNodesAttributeToken = dfirVI.GetNamedSparseAttributeToken<bool>("DFIRTransformSemanticAnalysisNodeMarkingToken");
            }
            else
            {
                // Reset to null so a token left over from a previous Execute on another VI is not
                // reused.
                ModifiedNodesAttributeToken = null;
            }

            ExplicitConvertDataTypes(dfirVI);
        }
        
        private void ExplicitConvertDataTypes(Structure structure)
        {
            // A VirtualInstrument is passed in as a Structure, so the root and every nested
            // structure take this same path.
            foreach (Diagram diagram in structure.Diagrams)
            {
                ExplicitConvertDataTypes(diagram);
            }
        }

        private void ExplicitConvertDataTypes(Diagram diagram)
        {
            // Accumulate wires and recursively convert types.
            // We must copy these lists because we are modifying the original collection while enumerating it.
            var wires = diagram.Nodes.OfType<Wire>().ToList();
            var structures = diagram.Nodes.OfType<Structure>().ToList();

            // Wires created while splicing in conversions are not in this snapshot, so they are
            // never revisited in this pass.
            foreach (Wire wire in wires)
            {
                ConvertIfNeeded(wire);
            }

            // Nested structures are visited only after all wires of the enclosing diagram are
            // processed.
            foreach (Structure structure in structures)
            {
                ExplicitConvertDataTypes(structure);
            }
        }
        
        private void ConvertIfNeeded(Wire wire)
        {
            var source = wire.SourceTerminal;
            // The source terminal is skipped, so only sink ends are compared with the node
            // terminals they feed.
            foreach (var terminal in wire.Terminals)
            {
                if (terminal != source && terminal.ConnectedTerminal.DataType != terminal.DataType)
                {
                    Primitive conversion = null;

                    // Target terminal
                    var targetTerminal = terminal.ConnectedTerminal;

                    // Pick the conversion by the data type the target terminal expects.
                    switch (terminal.ConnectedTerminal.DataType.TypeCode)
                    {
                        // A same-width integer of opposite sign is left without a conversion. For
                        // example, an SByte target fed from Byte gets nothing, while an SByte
                        // target fed from Int32 gets ToSigned8BitIntegerPrimitive.
                        case System.TypeCode.SByte:
                            if (terminal.DataType.TypeCode != System.TypeCode.Byte)
                            {
                                conversion = ToSigned8BitIntegerPrimitive.Create(wire.ParentDiagram);
                            }
                            break;
                        case System.TypeCode.Byte:
                            if (terminal.DataType.TypeCode != System.TypeCode.SByte)
                            {
                                conversion = ToUnsigned8BitIntegerPrimitive.Create(wire.ParentDiagram);
                            }
                            break;
                        case System.TypeCode.Int16:
                            if (terminal.DataType.TypeCode != System.TypeCode.UInt16)
                            {
                                conversion = ToSigned16BitIntegerPrimitive.Create(wire.ParentDiagram);
                            }
                            break;
                        case System.TypeCode.UInt16:
                            if (terminal.DataType.TypeCode != System.TypeCode.Int16)
                            {
                                conversion = ToUnsigned16BitIntegerPrimitive.Create(wire.ParentDiagram);
                            }
                            break;
                        case System.TypeCode.Int32:
                            if (terminal.DataType.TypeCode != System.TypeCode.UInt32)
                            {
                                conversion = ToSigned32BitIntegerPrimitive.Create(wire.ParentDiagram);
                            }
                            break;
                        case System.TypeCode.UInt32:
                            if (terminal.DataType.TypeCode != System.TypeCode.Int32)
                            {
                                conversion = ToUnsigned32BitIntegerPrimitive.Create(wire.ParentDiagram);
                            }
                            break;
                        // Floating-point targets get a conversion whatever the source type is.
                        case System.TypeCode.Single:
                            conversion = ToSinglePrecisionFloatPrimitive.Create(wire.ParentDiagram);
                            break;
                        case System.TypeCode.Double:
                            conversion = ToDoublePrecisionFloatPrimitive.Create(wire.ParentDiagram);
                            break;
                    }

                    // This is null when the target type code is not listed (for example Int64) or
                    // is the same-width opposite-sign integer case. In those cases the mismatch is
                    // left as is.
                    if (conversion != null)
                    {
                        // Insert the conversion node
                        terminal.WireTo(conversion.Terminals.Single(Terminal.IsInput));
                        // Single throws unless the primitive has exactly one input terminal and
                        // exactly one output terminal.
                        conversion.Terminals.Single(Terminal.IsOutput).WireTo(targetTerminal);
                        if (ModifiedNodesAttributeToken != null)
                        {
                            conversion.SetAttribute(ModifiedNodesAttributeToken, true);
                            terminal.ParentNode.SetAttribute(ModifiedNodesAttributeToken, true);
                            targetTerminal.ParentNode.SetAttribute(ModifiedNodesAttributeToken, true);
                            // After rewiring, this is whatever now connects to the target, so the
                            // new link is marked too.
                            targetTerminal.ConnectedTerminal.ParentNode.SetAttribute(ModifiedNodesAttributeToken, true);
                        }
                    }
                }
            }
        }
    }
}
