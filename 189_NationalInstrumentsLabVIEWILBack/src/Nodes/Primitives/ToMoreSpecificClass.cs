namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    using System;
    using System.Linq;
    using System.Reflection.Emit;    
    using NationalInstruments.LabVIEW.CoreRuntime;
    using NationalInstruments.SourceModel.DataTypes;
    
    /// <summary>
    /// Represents the To More Specific Class
    /// Error primitive.
    /// </summary>
    public class ToMoreSpecificClass : Primitive, IHasErrorTerminals
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToMoreSpecificClass"/> class.
        /// </summary>
        /// <param name="parent">Parent of this node.</param>
        /// <param name="id">ID of this node.</param>
        public ToMoreSpecificClass(Element parent, int id) : base(parent, id, "ToMoreSpecificClass")
        {
        }

        /// <summary>
        /// Gets the error input terminal of the node.
        /// </summary>
        public Terminal ErrorInputTerminal
        {
            // The error terminals are fixed at index 0 of the inputs and outputs, matching the
            // layout that Compile asserts.
            get
            {
                return InputTerminals.ElementAt(0);
            }
        }

        /// <summary>
        /// Gets the error output terminal of the node.
        /// </summary>
        public Terminal ErrorOutputTerminal
        {
            get
            {
                return OutputTerminals.ElementAt(0);
            }
        }

        /// <summary>
        /// Compiles the primitive specific Element
        /// into the method being built by the generator.
        /// </summary>
        /// <param name="generator">Wrapper for ILGenerator to use to emit the IL</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            // Input 1 is the value to cast. Only the type of input 2 is used, as the cast target.
            LogicException.Assert(InputTerminals.Count() == 3);
            LogicException.Assert(OutputTerminals.Count() == 2);

            // get the terminals
            Terminal inputErrorIn = InputTerminals.ElementAt(0);
            Terminal inputValueIn = InputTerminals.ElementAt(1);
            Terminal inputValue = InputTerminals.ElementAt(2);

            Terminal outputErrorOut = OutputTerminals.ElementAt(0);
            Terminal outputValue = OutputTerminals.ElementAt(1);

            IDataType downCastType = inputValue.TerminalType;

            ErrorHandlingCodeGenerator errorCodeGenerator = new ErrorHandlingCodeGenerator(generator, this);
            errorCodeGenerator.GenerateErrorHandlingPreamble();

            // create and store the error code terminal
            LocalStackObject errOut = new LocalStackObject(typeof(RuntimeErrorCode), generator);
            // if the input value is not null
            Label noErrorLabel = generator.DefineLabel();
            // A null input is reported as an incorrect data type rather than passed through as
            // null.
            inputValueIn.LoadOnStack(generator);
            generator.Emit(OpCodes.Brfalse, noErrorLabel);
            generator.BeginExceptionBlock();
            inputValueIn.LoadOnStack(generator);
            // Down-casting object to a value type needs Unbox_Any, because Castclass would leave a
            // boxed reference.
            if (inputValueIn.TerminalType.CompiledType == typeof(object) && downCastType.IsValueType)
            {
                generator.Emit(OpCodes.Unbox_Any, downCastType.CompiledType);
            }
            else
            {
                generator.Emit(OpCodes.Castclass, downCastType.CompiledType);
            }
            
            // and store it in the output terminal
            outputValue.OutputWire.StoreFromStack(generator);
            // no error
            generator.LoadConstantOnTheStack(RuntimeErrorCode.None);
            errOut.StoreFromStack(generator);
            // The catch handler starts with the exception on the stack, so it is popped before the
            // error code is stored.
            generator.BeginCatchBlock(typeof(InvalidCastException));
            generator.Emit(OpCodes.Pop);
            generator.LoadConstantOnTheStack(RuntimeErrorCode.BadClassCast);
            errOut.StoreFromStack(generator);
            generator.EndExceptionBlock();
            // otherwise the input value is null
            Label endOfIfBlock = generator.DefineLabel();
            generator.Emit(OpCodes.Br_S, endOfIfBlock);
            // Despite its name, this label is the null-input path, and it sets an error code.
            generator.MarkLabel(noErrorLabel);
            generator.LoadConstantOnTheStack(RuntimeErrorCode.BadClassCast);
            errOut.StoreFromStack(generator);            
            generator.MarkLabel(endOfIfBlock);
            // The output value is stored only on a successful cast. On error it keeps whatever it
            // held before.
            errorCodeGenerator.GenerateErrorHandlingPostamble(errOut, true, true);
            // mark this node as compiled
            Compiled = true;
        }
    }
}
