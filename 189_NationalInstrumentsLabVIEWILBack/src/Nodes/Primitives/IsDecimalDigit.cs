/*
 * Emits IL that reports whether the single input is a decimal digit, and stores the result on the
 * return terminal only when that output is wired. A string input is judged by its first character,
 * and a null or empty string gives false. Any other input is first converted to char. The test
 * itself is a call to char.IsDigit.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Determines if the input character is a decimal digit.
    /// </summary>
    public class IsDecimalDigit : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="id">SourceModel element Id</param>
        public IsDecimalDigit(Element parent, int id)
            : base(parent, id, "IsDecimalDigit")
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

            // When the return value is not wired, no IL is emitted, but Compiled is still set
            // below.
            if (ReturnTerminal.IsOutputWired)
            {
                Terminal inputTerminal = InputTerminals.First();
                IDataType outputDataType = BuiltinDataType.FromType(typeof(char));

                Label nullTerminalLabel = generator.DefineLabel();
                Label finalLabel = generator.DefineLabel();

                MethodInfo nullTest;
                MethodInfo getCharMethod;
                // A string is reduced to its first character. The IsNullOrEmpty check has to come
                // first because reading index 0 of an empty string would throw at run time.
                if (inputTerminal.TerminalType == BuiltinDataType.String)
                {
                    nullTest = typeof(string).GetMethod("IsNullOrEmpty");
                    inputTerminal.LoadOnStack(generator);
                    generator.EmitCall(nullTest);
                    generator.Emit(OpCodes.Brtrue_S, nullTerminalLabel);
                    getCharMethod = typeof(string).GetProperty("Chars").GetGetMethod();
                    inputTerminal.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    generator.EmitCall(getCharMethod);
                }
                else
                {
                    // A non-string input, such as a numeric character code, is converted to the
                    // char data type before the test.
                    inputTerminal.LoadOnStack(generator);
                    generator.ConvertStackValue(inputTerminal.TerminalType, outputDataType);
                }
                // char.IsDigit is true for any Unicode decimal digit, not only '0' to '9'. Both
                // paths leave one boolean on the stack, so the single store after finalLabel
                // serves both.
                MethodInfo isDigitMethod = typeof(char).GetMethod("IsDigit", new Type[] { typeof(char) });
                generator.EmitCall(isDigitMethod);
                generator.Emit(OpCodes.Br_S, finalLabel);
                // The null or empty string path lands here and pushes 0, which is false.
                generator.MarkLabel(nullTerminalLabel);
                generator.Emit(OpCodes.Ldc_I4_0);
                generator.MarkLabel(finalLabel);
                ReturnTerminal.StoreFromStack(generator);
            }

            Compiled = true;
        }
    }
}
