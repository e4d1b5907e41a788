using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
namespace NationalInstruments.LabVIEW.DFIR.Transforms
{
    /// <summary>
    /// Explicitly convert number to string before connecting to a string/path input.
    /// </summary>
    public class X3ImplicitNumberToString : IDFIRTransform
    {
        /// <summary>
        /// Gets or sets the modified nodes attribute token.
        /// </summary>
        /// <value>
        /// The modified nodes attribute token. This will be created as a base attribute token with the same name
        /// as DFIRTransformSemanticAnalysisNodeMarkingToken with type bool. If this is not present, then the transform should treat
        /// the ModifiedNodesAttributeToken as non-existant/unused since it will not be present if
        /// the SemanticAnalysisMarkingTransform is not being run.        
        /// </value>
        private SparseAttributeToken<bool> ModifiedNodesAttributeToken { get; set; }

        /// <summary>
        /// Executes the transform
        /// </summary>
        /// <param name="dfirVI">the dfir representation of this VI</param>        
        public void Execute(VirtualInstrument dfirVI)
        {
            Verifier.VerifyArgumentIsNotNull(dfirVI, "dfirvi");

            if (dfirVI.HasNamedBaseAttributeToken("DFIRTransformSemanticAnalysisNodeMarkingToken"))
            {
                ModifiedNodesAttributeToken = dfirVI.GetNamedSparseAttributeToken<bool>("DFIRTransformSemanticAnalysisNodeMarkingToken");
            }
            else
            {
                ModifiedNodesAttributeToken = null;
            }

            ExplicitConvertDataTypes(dfirVI);
        }

        private void ExplicitConvertDataTypes(Structure structure)
        {
            foreach (Diagram diagram in structure.Diagrams)
            {
                ExplicitConvertDataTypes(diagram);
            }
        }

        private void ExplicitConvertDataTypes(Diagram diagram)
        {
            List<Wire> wires = diagram.Nodes.OfType<Wire>().ToList();
            List<Structure> structures = diagram.Nodes.OfType<Structure>().ToList();

            foreach (Wire wire in wires)
            {
                ConvertIfNeeded(wire);
            }

            foreach (Structure structure in structures)
            {
                ExplicitConvertDataTypes(structure);
            }
        }

        private void ConvertIfNeeded(Wire wire)
        {
            Terminal sourceTerminal = wire.SourceTerminal;
            
            // For every sink of the wire whose type differs from the type of its connected terminal,
            // insert an explicit conversion.
            foreach (Terminal terminal in wire.Terminals)
            {
                if (terminal != sourceTerminal && terminal.ConnectedTerminal.DataType != terminal.DataType)
                {
                    Terminal input = terminal;
                    Terminal output = input.ConnectedTerminal;

                    // Only a sink whose type is string is converted; the number always goes
                    // through single precision first.
                    if (output.DataType.TypeCode == TypeCode.String)
                    {
                        // A number that is not single precision is converted to single precision first.
                        if (input.DataType.TypeCode != TypeCode.Single)
                        {
                            ToSinglePrecisionFloatPrimitive sglCast = ToSinglePrecisionFloatPrimitive.Create(wire.ParentDiagram);

                            input.WireTo(sglCast.NumberTerminal);
                            input = sglCast.SinglePrecisionFloatTerminal;
                            // When the VI has no marking token this is null, and nothing is marked.
                            if (ModifiedNodesAttributeToken != null)
                            {
                                sglCast.SetAttribute(ModifiedNodesAttributeToken, true);
                            }
                        }

                        NumberToDecimalStringPrimitive conversion = NumberToDecimalStringPrimitive.Create(wire.ParentDiagram);
                        input.WireTo(conversion.NumberTerminal);
                        conversion.DecimalIntegerStringTerminal.WireTo(output);

                        // The constant -16 is wired to the width input of the decimal conversion.
                        Constant exponentCount = Constant.Create(wire.ParentDiagram, -16);
                        exponentCount.OutputTerminal.WireTo(conversion.WidthTerminal);

                        if (ModifiedNodesAttributeToken != null)
                        {
                            exponentCount.SetAttribute(ModifiedNodesAttributeToken, true);
                            conversion.SetAttribute(ModifiedNodesAttributeToken, true);
                        }
                    }
                    else if (output.DataType.IsArray && output.DataType.GetElementType() == input.DataType)
                    {
                        // Converting a scalar to an array: concatenate the scalar onto an empty array constant.
                        Constant container = Constant.Create(wire.ParentDiagram, null, output.DataType);
                        BuildArrayNode build = BuildArrayNode.Create(wire.ParentDiagram, 2, true);
                        if (ModifiedNodesAttributeToken != null)
                        {
                            container.SetAttribute(ModifiedNodesAttributeToken, true);
                            build.SetAttribute(ModifiedNodesAttributeToken, true);
                        }
                        container.OutputTerminal.WireTo(build.GetInputTerminal(0));
                        input.WireTo(build.GetInputTerminal(1));
                        build.ArrayOutTerminal.WireTo(output);
                    }

                    // Marks the wire and the nodes on both ends of the sink connection so later
                    // analysis revisits them.
                    if (ModifiedNodesAttributeToken != null)
                    {
                        wire.SetAttribute(ModifiedNodesAttributeToken, true);
                        output.ParentNode.SetAttribute(ModifiedNodesAttributeToken, true);
                        output.ConnectedTerminal.ParentNode.SetAttribute(ModifiedNodesAttributeToken, true);
                    }
                }
            }
        }

    }
}
