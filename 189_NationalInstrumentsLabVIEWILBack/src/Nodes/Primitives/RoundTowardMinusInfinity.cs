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
    /// Implements the LabVIEW Round Toward -Infinity Primitive.
    /// </summary>
    public class RoundTowardMinusInfinity : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Diagram Containing this node.</param>
        /// <param name="id">Unique ID assigned to this node within the diagram.</param>
        public RoundTowardMinusInfinity(Element parent, int id)
            : base(parent, id, "RoundTowardMinusInfinity")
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
                // Floor rounds toward negative infinity. For example, -2.5 gives -3 and 2.5 gives
                // 2.
                MethodInfo roundMethod = typeof(System.Math).GetMethod("Floor", new Type[] { typeof(Double) });
                // Load the value and coerce it to a double
                inputTerm.LoadOnStack(generator);
                // The value is converted to double so that a single Math overload serves every
                // floating-point type.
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
