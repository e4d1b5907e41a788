/*
 * Emits IL that converts a node's single input to the type of its return terminal and stores the
 * result on that terminal's output wire. When the two types already match, no conversion is
 * emitted, and the value goes through EnforceRangeIfFloatingPoint instead.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    public class NumericConversion : Primitive
    {
        public NumericConversion(Element parent, int id) : base(parent, id, "NumericConversion")
        {
        }

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);

            Terminal input = InputTerminals.ElementAt(0);
            input.LoadOnStack(generator);
            // The check is on the declared terminal types, not on the runtime value. Differing
            // types take the conversion path. Equal types skip it and reach only the range step
            // below.
            if (input.TerminalType != ReturnTerminal.TerminalType)
            {
                generator.ConvertStackValue(input.TerminalType, ReturnTerminal.TerminalType);
            }
            else
            {
                generator.EnforceRangeIfFloatingPoint(input.TerminalType);
            }            
            ReturnTerminal.OutputWire.StoreFromStack(generator);
            Compiled = true; 
        }
    }
}
