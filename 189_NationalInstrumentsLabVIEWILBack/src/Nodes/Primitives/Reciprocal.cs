/*
 * Emits IL that divides the constant 1 by the single input, with the division typed by the input's
 * type. The quotient is stored through the return terminal's output wire.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    public class Reciprocal : Primitive
    {
        public Reciprocal(Element parent, int id) : base(parent, id, "Reciprocal")
        {
        }

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);
           
            // The constant 1 is created with the input's own type, so both division operands
            // match. It is pushed first so that it is the dividend. An input of 4.0 gives 0.25.
            generator.LoadConstantOnTheStack(1, InputTerminals.ElementAt(0).TerminalType);            
            InputTerminals.ElementAt(0).LoadOnStack(generator);            
            generator.EmitTypedOp(OpCodes.Div, InputTerminals.ElementAt(0).TerminalType);
            ReturnTerminal.OutputWire.StoreFromStack(generator);
            
            Compiled = true;
        }
    }
}
