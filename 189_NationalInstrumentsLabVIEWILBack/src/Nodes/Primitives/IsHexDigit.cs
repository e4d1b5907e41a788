using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// This primitive stores true if the input is a hex digit and false otherwise.
    /// </summary>
    public class IsHexDigit : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="id">SourceModel element Id</param>
        public IsHexDigit(Element parent, int id)
            : base(parent, id, "IsHexDigit")
        {
        }

        /// <summary>
        /// Generates IL code for the associated SourceModel element that this object
        /// holds compilation state for.
        /// </summary>
        /// <param name="generator">.Net IL generator instance</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);

            if (ReturnTerminal.IsOutputWired)
            {
                Terminal inputTerminal = InputTerminals.First();
                IDataType outputDataType = BuiltinDataType.FromType(typeof(char));

                Label falseLabel = generator.DefineLabel();
                Label trueLabel = generator.DefineLabel();
                Label doneLabel = generator.DefineLabel();

                MethodInfo nullTest;
                MethodInfo getCharMethod;

                // First check if the input needs to be converted to a char
                if (inputTerminal.TerminalType == BuiltinDataType.String)
                {
                    nullTest = typeof(string).GetMethod("IsNullOrEmpty");
                    inputTerminal.LoadOnStack(generator);
                    generator.EmitCall(nullTest);
                    generator.Emit(OpCodes.Brtrue_S, falseLabel);
                    getCharMethod = typeof(string).GetProperty("Chars").GetGetMethod();
                    inputTerminal.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    generator.EmitCall(getCharMethod);
                }
                else
                {
                    inputTerminal.LoadOnStack(generator);
                    generator.ConvertStackValue(inputTerminal.TerminalType, outputDataType);
                }

                // Implement this functionality as a cascading series of < and > comparisons.
                // Creating a temporary is the cleanest way to guarantee the input value will
                // only be evaluated once.
                LocalStackObject inputChar = new LocalStackObject(outputDataType);
                inputChar.StoreFromStack(generator);

                // First test the 0 - 9 range
                inputChar.LoadOnStack(generator);
                generator.LoadConstantOnTheStack('0');
                generator.EmitTypedOp(OpCodes.Blt_S, falseLabel, outputDataType);
                inputChar.LoadOnStack(generator);
                generator.LoadConstantOnTheStack('9');
                generator.EmitTypedOp(OpCodes.Ble_S, trueLabel, outputDataType);

                // Test the A - F range
                inputChar.LoadOnStack(generator);
                generator.LoadConstantOnTheStack('A');
                generator.EmitTypedOp(OpCodes.Blt_S, falseLabel, outputDataType);
                inputChar.LoadOnStack(generator);
                generator.LoadConstantOnTheStack('F');
                generator.EmitTypedOp(OpCodes.Ble_S, trueLabel, outputDataType);

                // And finally, the a - f range
                inputChar.LoadOnStack(generator);
                generator.LoadConstantOnTheStack('a');
                generator.EmitTypedOp(OpCodes.Blt_S, falseLabel, outputDataType);
                inputChar.LoadOnStack(generator);
                generator.LoadConstantOnTheStack('f');
                generator.EmitTypedOp(OpCodes.Ble_S, trueLabel, outputDataType);

                // Store false if none of the tests match
                generator.MarkLabel(falseLabel);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.Emit(OpCodes.Br_S, doneLabel);
                generator.MarkLabel(trueLabel);
                generator.Emit(OpCodes.Ldc_I4_1);
                generator.MarkLabel(doneLabel);
                ReturnTerminal.StoreFromStack(generator);
            }
            Compiled = true;
        }
    }
}
