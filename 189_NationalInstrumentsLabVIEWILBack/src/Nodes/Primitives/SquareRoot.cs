namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Linq;
    using System.Reflection;
    using NationalInstruments.SourceModel.DataTypes;
    using Emit = System.Reflection.Emit;

    /// <summary>
    /// Represents the Sqaure Root
    /// primitive.
    /// </summary>
    public class SquareRoot : Primitive
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SquareRoot"/> class.
        /// </summary>
        /// <param name="parent">Parent of this node.</param>
        /// <param name="id">ID of this node.</param>
        public SquareRoot(Element parent, int id) : base(parent, id, "SquareRoot")
        {
        }

        /// <summary>
        /// Compiles the primitive specific Element
        /// into the method being built by the generator.
        /// </summary>
        /// <param name="generator">wrapper for ILGenerator to use to emit the IL</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            // The value goes through Math.Sqrt as a double and is converted back to the input
            // type, so integer inputs lose the fraction; for example, 10 gives 3.16 and then an
            // integer result.
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);

            Terminal inputTerminal = InputTerminals.ElementAt(0);
            IDataType inputTerminalType = inputTerminal.TerminalType;

            // Only the double overload is looked up, so every input type is routed through the
            // conversions below.
            MethodInfo sqrt = typeof(Math).GetMethod("Sqrt", new Type[] { typeof(double) });

            // load the input terminals and perform the operation
            inputTerminal.LoadOnStack(generator);
            // convert it to a double
            generator.ConvertStackValue(inputTerminalType, BuiltinDataType.Double);
            // invoke the square root method
            generator.EmitCall(sqrt);
            // convert back to the appropriate type.
            generator.ConvertStackValue(BuiltinDataType.Double, inputTerminalType);

            // and store the value in the output terminal.
            ReturnTerminal.OutputWire.StoreFromStack(generator);
            // mark this node as compiled
            Compiled = true;
        }
    }
}
