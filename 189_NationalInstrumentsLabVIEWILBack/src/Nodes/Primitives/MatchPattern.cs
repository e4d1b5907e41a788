/*
 * Emits IL that runs a .NET regular expression over the input string from a start offset and fills
 * up to four outputs: the text before the match, the match itself, the text after it, and the
 * offset just past it. Code is generated only when at least one output is wired, and each output
 * is written only if wired. A null string or an out-of-range offset jumps to a shared not-found
 * path, and a null pattern becomes the empty string. The regex work runs in a try block; its
 * ArgumentException handler writes the same not-found results as that path.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text.RegularExpressions;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Match Pattern primitive.
    /// </summary>
    public class MatchPattern : Primitive
    {
        /// <summary>
        /// MatchPattern Constructor
        /// </summary>
        /// <param name="parent">The node's parent element</param>
        /// <param name="id">The ID of the node to be created</param>
        public MatchPattern(Element parent, int id)
            : base(parent, id, "MatchPattern")
        {
        }

        /// <summary>
        /// Compile the primitive into IL.
        /// </summary>
        /// <param name="generator">Input parameter. The IL generator for the current method, provided by the owning VI.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            // Inputs are ordered offset, pattern, string; outputs are ordered offset past match,
            // text after, match, text before, as the ElementAt calls below pick them.
            LogicException.Assert(InputTerminals.Count() == 3);
            LogicException.Assert(OutputTerminals.Count() == 4);

            Terminal afterStringOutputTerminal = OutputTerminals.ElementAt(1);
            Terminal offsetAfterStringOutputTerminal = OutputTerminals.ElementAt(0);
            Terminal matchResultTerminal = OutputTerminals.ElementAt(2);
            Terminal beforeStringOutputTerminal = OutputTerminals.ElementAt(3);

            if (AnyOutputWired())
            {
                Terminal inputStringTerminal = InputTerminals.ElementAt(2);
                IStackObject emptyStringArgument = new ConstantStackObject(string.Empty);

                Label exitLabel = generator.DefineLabel();
                inputStringTerminal.LoadOnStack(generator);
                // A null input string skips the regex entirely and goes to the not-found outputs.
                generator.Emit(OpCodes.Brfalse, exitLabel);

                // Regular expression pattern
                IStackObject regexLocalString = new LocalStackObject(BuiltinDataType.String);

                Terminal patternInputTerminal = InputTerminals.ElementAt(1);
                Label regexSourceNullLabel = generator.DefineLabel();
                Label regexSourceNullSkipLabel = generator.DefineLabel();
                patternInputTerminal.LoadOnStack(generator);
                // A null pattern is replaced by the empty string, and either value reaches the
                // same local through the two labels.
                generator.Emit(OpCodes.Brfalse, regexSourceNullLabel);
                patternInputTerminal.LoadOnStack(generator);
                generator.Emit(OpCodes.Br, regexSourceNullSkipLabel);

                generator.MarkLabel(regexSourceNullLabel);
                emptyStringArgument.LoadOnStack(generator);

                generator.MarkLabel(regexSourceNullSkipLabel);
                regexLocalString.StoreFromStack(generator);

                Terminal offsetInputTerminal = InputTerminals.ElementAt(0);
                LocalStackObject offsetLocalObject = new LocalStackObject(BuiltinDataType.Int32);
                if (!offsetInputTerminal.IsInputWired)
                {
                    generator.Emit(OpCodes.Ldc_I4_0);
                    offsetLocalObject.StoreFromStack(generator);
                }
                else
                {
                    // A wired offset is bounded: negative values become 0, and a value at or past
                    // the string length jumps to not-found. For "abc", offset -2 searches from 0
                    // and offset 3 gives no match; an empty string with a wired offset always
                    // gives no match, even at offset 0.
                    Label offsetNegativeLabel = generator.DefineLabel();
                    Label offsetSkipNegativeLabel = generator.DefineLabel();
                    offsetInputTerminal.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    generator.EmitTypedOp(OpCodes.Blt, offsetNegativeLabel, BuiltinDataType.Int32);
                    // Blt consumed both operands, so the offset is loaded again for the length
                    // comparison and once more as the value to store.
                    offsetInputTerminal.LoadOnStack(generator);

                    MethodInfo stringLengthMethodInfo = typeof(string).GetProperty("Length").GetGetMethod();
                    inputStringTerminal.LoadOnStack(generator);
                    generator.EmitCall(stringLengthMethodInfo);
                    generator.EmitTypedOp(OpCodes.Bge, exitLabel, BuiltinDataType.Int32);
                    offsetInputTerminal.LoadOnStack(generator);
                    generator.Emit(OpCodes.Br, offsetSkipNegativeLabel);

                    generator.MarkLabel(offsetNegativeLabel);
                    generator.Emit(OpCodes.Ldc_I4_0);

                    generator.MarkLabel(offsetSkipNegativeLabel);
                    offsetLocalObject.StoreFromStack(generator);
                }

                // The Regex constructor throws ArgumentException for an invalid pattern, and Match
                // throws ArgumentOutOfRangeException, a subclass of it, for a bad start; both land
                // in the handler below.
                generator.BeginExceptionBlock();

                // Holds the Match so that Success, Index, Value and Length can each be read from
                // it.
                LocalStackObject matchLocalObject = new LocalStackObject(typeof(Match), generator);

                MethodInfo regexMatchFunction = typeof(Regex).GetMethod("Match", new[] { typeof(string), typeof(int) });
                ConstructorInfo regexConstructor = typeof(Regex).GetConstructor(new[] { typeof(string) });

                regexLocalString.LoadOnStack(generator);
                generator.Emit(OpCodes.Newobj, regexConstructor);
                inputStringTerminal.LoadOnStack(generator);
                offsetLocalObject.LoadOnStack(generator);
                generator.EmitCall(regexMatchFunction);

                matchLocalObject.StoreFromStack(generator);
                Label matchExists = generator.DefineLabel();
                MethodInfo matchSuccessProperty = typeof(Match).GetProperty("Success").GetGetMethod();
                matchLocalObject.LoadOnStack(generator);
                generator.EmitCall(matchSuccessProperty);
                generator.Emit(OpCodes.Brtrue, matchExists);
                // Leave is used instead of Br because IL may not branch out of a protected block
                // with Br; an unsuccessful match goes to the not-found path.
                generator.Emit(OpCodes.Leave, exitLabel);

                generator.MarkLabel(matchExists);
                MethodInfo matchIndexProperty = typeof(Match).GetProperty("Index").GetGetMethod();
                LocalStackObject matchIndex = new LocalStackObject(BuiltinDataType.Int32);
                matchLocalObject.LoadOnStack(generator);
                generator.EmitCall(matchIndexProperty);
                matchIndex.StoreFromStack(generator);

                if (beforeStringOutputTerminal.IsOutputWired)
                {
                    MethodInfo substringMethod = typeof(string).GetMethod("Substring", new[] { typeof(int), typeof(int) });
                    inputStringTerminal.LoadOnStack(generator);
                    generator.Emit(OpCodes.Ldc_I4_0);
                    matchIndex.LoadOnStack(generator);
                    generator.EmitCall(substringMethod);
                    beforeStringOutputTerminal.StoreFromStack(generator);
                }

                if (matchResultTerminal.IsOutputWired)
                {
                    MethodInfo matchValueProperty = typeof(Match).GetProperty("Value").GetGetMethod();
                    matchLocalObject.LoadOnStack(generator);
                    generator.EmitCall(matchValueProperty);
                    matchResultTerminal.StoreFromStack(generator);
                }

                if (afterStringOutputTerminal.IsOutputWired
                    || offsetAfterStringOutputTerminal.IsOutputWired)
                {
                    // The index just past the match is Index plus Length. For "hello world" with
                    // pattern "o w" and offset 0, Index is 4 and Length is 3, so before is "hell",
                    // match is "o w", after is "orld" and the offset output is 7.
                    MethodInfo matchLengthProperty = typeof(Match).GetProperty("Length").GetGetMethod();
                    LocalStackObject afterStringIndexObject = new LocalStackObject(BuiltinDataType.Int32);
                    matchIndex.LoadOnStack(generator);
                    matchLocalObject.LoadOnStack(generator);
                    generator.EmitCall(matchLengthProperty);
                    generator.Emit(OpCodes.Add);
                    afterStringIndexObject.StoreFromStack(generator);

                    if (afterStringOutputTerminal.IsOutputWired)
                    {
                        MethodInfo substringMethodInfo = typeof(string).GetMethod("Substring", new[] { typeof(int) });
                        inputStringTerminal.LoadOnStack(generator);
                        afterStringIndexObject.LoadOnStack(generator);
                        generator.EmitCall(substringMethodInfo);
                        afterStringOutputTerminal.StoreFromStack(generator);
                    }

                    if (offsetAfterStringOutputTerminal.IsOutputWired)
                    {
                        afterStringIndexObject.LoadOnStack(generator);
                        offsetAfterStringOutputTerminal.StoreFromStack(generator);
                    }
                }

                // try end
                generator.BeginCatchBlock(typeof(ArgumentException));
                // The handler starts with the exception object on the stack; it is discarded
                // before the outputs are written.
                generator.Emit(OpCodes.Pop);

                // Match not found
                EmitMatchNotFoundInstructions(generator, inputStringTerminal, beforeStringOutputTerminal, matchResultTerminal, afterStringOutputTerminal, offsetAfterStringOutputTerminal);

                // Closing the handler makes execution continue here from both the try body and the
                // handler.
                generator.EndExceptionBlock();

                Label endLabel = generator.DefineLabel();
                // This branch skips the second copy of the not-found code, so outputs written in
                // the try block are not replaced by not-found values.
                generator.Emit(OpCodes.Br, endLabel);

                // Exit label
                generator.MarkLabel(exitLabel);
                // This point is reached from the null-string and offset checks before the try
                // block and from the Leave on a failed match; for a null input string the before
                // output receives that null.
                EmitMatchNotFoundInstructions(generator, inputStringTerminal, beforeStringOutputTerminal, matchResultTerminal, afterStringOutputTerminal, offsetAfterStringOutputTerminal);

                generator.MarkLabel(endLabel);
            }

            // This is set even when no output is wired and nothing was emitted.
            Compiled = true;
        }

        /// <summary>
        /// Writes the not-found results to each wired output: the whole input as the text before,
        /// empty strings for the match and the text after, and -1 as the offset past the match.
        /// </summary>
        private static void EmitMatchNotFoundInstructions(
            ILGeneratorWrapper generator,
            IStackObject inputString,
            Terminal beforeResultTerminal,
            Terminal matchResultTerminal,
            Terminal afterResultTerminal,
            Terminal offsetAfterResultTerminal)
        {
            IStackObject emptyStringArgument = new ConstantStackObject(string.Empty);
            if (beforeResultTerminal.IsOutputWired)
            {
                inputString.LoadOnStack(generator);
                beforeResultTerminal.StoreFromStack(generator);
            }

            if (matchResultTerminal.IsOutputWired)
            {
                emptyStringArgument.LoadOnStack(generator);
                matchResultTerminal.StoreFromStack(generator);
            }

            if (afterResultTerminal.IsOutputWired)
            {
                emptyStringArgument.LoadOnStack(generator);
                afterResultTerminal.StoreFromStack(generator);
            }

            if (offsetAfterResultTerminal.IsOutputWired)
            {
                // -1 marks that no match was found and differs from any offset a match produces,
                // since those are never negative.
                generator.Emit(OpCodes.Ldc_I4_M1);
                offsetAfterResultTerminal.StoreFromStack(generator);
            }
        }
    }
}
