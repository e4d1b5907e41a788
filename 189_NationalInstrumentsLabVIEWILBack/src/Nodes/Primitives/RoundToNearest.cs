using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.ILBackEndCompiler;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Implements the LabVIEW Round To Nearest Primitive.
    /// </summary>
    public class RoundToNearest : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Diagram Containing this node.</param>
        /// <param name="id">Unique ID assigned to this node within the diagram.</param>
        public RoundToNearest(Element parent, int id)
            : base(parent, id, "RoundToNearest")
        {
        }

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            // The result is written through ReturnTerminal's wire rather than through
            // OutputTerminals.
            LogicException.Assert((this.InputTerminals.Count() == 1) && (this.OutputTerminals.Count() == 1));
            LogicException.Assert(this.ReturnTerminal != null);
            
            Terminal inputTerm = this.InputTerminals.ElementAt(0);
            IDataType type = inputTerm.TerminalType;
            if (type.IsFloatingPoint())
            {
                // Math.Round(double) rounds halves to even. For example, 2.5 gives 2 and 3.5 gives
                // 4.
                MethodInfo roundMethod = typeof(System.Math).GetMethod("Round", new Type[] { typeof(Double) });
                // Load the value and coerce it to a double
                inputTerm.LoadOnStack(generator);
                // Every floating-point type goes through double, so a single-precision input is
                // widened and then narrowed back after rounding.
                generator.ConvertStackValue(type, BuiltinDataType.Double);
                generator.EmitCall(roundMethod);
                // Coerce back to the original type.
                generator.ConvertStackValue(BuiltinDataType.Double, type);
                ReturnTerminal.OutputWire.StoreFromStack(generator);
            }
            else
            {
                // Integer inputs are already whole numbers, so they are passed through unchanged.
                inputTerm.LoadOnStack(generator);
                ReturnTerminal.OutputWire.StoreFromStack(generator);
            }
            Compiled = true;
        }
    }
}
