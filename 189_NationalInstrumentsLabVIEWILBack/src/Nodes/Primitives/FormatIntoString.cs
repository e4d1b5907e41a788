/*
 * Emits IL that builds a string from an optional initial string and any number of argument
 * terminals, wrapped in the error-handling preamble and postamble of ErrorHandlingCodeGenerator.
 * Inputs are the format string, the initial string, error in, then the arguments; outputs are the
 * result and error out. A wired format string is checked against the argument count at run time,
 * then passed with boxed arguments to string.Format in a try block that turns FormatException into
 * an error code. Without a format string, the arguments' ToString results are joined with spaces.
 * Both paths leave their outcome in the runtimeError local that the postamble reads.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.LabVIEW.StringUtilities;
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// The format into string primitive.
    /// </summary>
    public class FormatIntoString : Primitive, IHasErrorTerminals
    {        
        #region Constructor
        /// <summary>
        /// Constructor of the node.
        /// </summary>
        /// <param name="parent">The parent element of the Primitive.</param>
        /// <param name="id">The id of the Primitive.</param>
        public FormatIntoString(Element parent, int id)
            : base(parent, id, "FormatIntoString")
        {
        }
        #endregion
        #region IHasErrorTerminals implementation
        /// <summary>
        /// The error input terminal.
        /// </summary>
        public Terminal ErrorInputTerminal
        {
            get
            {
                // Error in is the third input, between the initial string and the first argument.
                return InputTerminals.ElementAt(2);
            }
        }
        /// <summary>
        /// The error output terminal.
        /// </summary>
        public Terminal ErrorOutputTerminal
        {
            get
            {
                // Error out is the second output, after the formatted result.
                return OutputTerminals.ElementAt(1);
            }
        }
        #endregion
        
        /// <summary>
        /// Generates the code. 
        /// </summary>
        /// <param name="generator">The CIL generator.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // At least four inputs means at least one argument after the format, initial string
            // and error in, so argumentCount below is never below 1.
            LogicException.Assert((InputTerminals.Count() >= 4));
            LogicException.Assert((OutputTerminals.Count() == 2));

            ErrorHandlingCodeGenerator errorCodeGenerator = new ErrorHandlingCodeGenerator(generator, this);
            // The preamble is emitted before any of the node's own IL, and runtimeError is the
            // local handed to the postamble at the end.
            errorCodeGenerator.GenerateErrorHandlingPreamble();
            LocalStackObject runtimeError = new LocalStackObject(typeof(RuntimeErrorCode), generator);
            System.Reflection.MethodInfo toString = typeof(object).GetMethod("ToString", BindingFlags.Public | BindingFlags.Instance, null, new System.Type[0], null);
            System.Reflection.MethodInfo concat = typeof(string).GetMethod("Concat", BindingFlags.Static | BindingFlags.Public, null, new System.Type[] { typeof(string), typeof(string) }, null);
            System.Reflection.MethodInfo concat3 = typeof(string).GetMethod("Concat", BindingFlags.Static | BindingFlags.Public, null, new System.Type[] { typeof(string), typeof(string), typeof(string) }, null);
            System.Reflection.MethodInfo concat4 = typeof(string).GetMethod("Concat", BindingFlags.Static | BindingFlags.Public, null, new System.Type[] { typeof(string), typeof(string), typeof(string), typeof(string) }, null);
            // Indexed by how many strings are on the evaluation stack: slot 2 holds the two-string
            // Concat, and slots 3 and 4 the three- and four-string ones; slots 0 and 1 stay null
            // because one string needs no joining.
            System.Reflection.MethodInfo[] formatConcatMethods = new System.Reflection.MethodInfo[]
            {
                null,
                null,
                concat,
                concat3,
                concat4
            };
            // The enumerator is moved past the three fixed inputs, so the loops below see only
            // argument terminals.
            IEnumerator<Terminal> inputEnumerator = InputTerminals.GetEnumerator();
            inputEnumerator.MoveNext();
            Terminal format = inputEnumerator.Current;
            inputEnumerator.MoveNext();
            Terminal currentString = inputEnumerator.Current;
            inputEnumerator.MoveNext();
            Terminal error = inputEnumerator.Current;
            Terminal result = OutputTerminals.ElementAt(0);
            Terminal outputError = OutputTerminals.ElementAt(1);

            Label noError = generator.DefineLabel();

            if (format.IsInputWired)
            {
                // Example: six inputs give argumentCount 3.
                int argumentCount = InputTerminals.Count() - 3;

                MethodInfo cardinalityMethod = typeof(NationalInstruments.LabVIEW.StringUtilities.FormatIntoString).GetMethod("VerifyFormatStringCardinality");
                format.LoadOnStack(generator);
                generator.LoadConstantOnTheStack(argumentCount);
                // VerifyFormatStringCardinality takes the format string and the argument count and
                // returns a RuntimeErrorCode; any value other than None jumps past the formatting
                // to noError, so the postamble sees that code.
                generator.EmitCall(cardinalityMethod);
                runtimeError.StoreFromStack(generator);
                runtimeError.LoadOnStack(generator);
                generator.LoadConstantOnTheStack((int)RuntimeErrorCode.None);
                generator.Emit(OpCodes.Bne_Un, noError);

                bool useStack = false;
                LocalStackObject arrayStack = null;
                System.Reflection.MethodInfo formatMethod;
                // One to three arguments use the fixed string.Format overloads; four or more take
                // the default and go through an object array of argumentCount elements.
                switch (argumentCount)
                {
                    case 3:
                        {
                            formatMethod = typeof(string).GetMethod("Format", new Type[] { typeof(string), typeof(object), typeof(object), typeof(object) });
                            break;
                        }
                    case 2:
                        {
                            formatMethod = typeof(string).GetMethod("Format", new Type[] { typeof(string), typeof(object), typeof(object) });
                            break;
                        }
                    case 1:
                        {
                            formatMethod = typeof(string).GetMethod("Format", new Type[] { typeof(string), typeof(object) });
                            break;
                        }
                    default:
                        {
                            formatMethod = typeof(string).GetMethod("Format", new Type[] { typeof(string), typeof(object[]) });
                            useStack = true;
                            break;
                        }
                }
                // The format string is pushed inside the try block, ahead of the arguments, as
                // Format's first parameter.
                generator.BeginExceptionBlock();
                format.LoadOnStack(generator);
                if (useStack)
                {
                    arrayStack = new LocalStackObject(NationalInstruments.SourceModel.DataTypes.BuiltinDataType.FromType(typeof(object[])));
                    generator.EmitAllocateArray(arrayStack, new IStackObject[] { new ConstantStackObject(argumentCount) });
                }
                int index = 0;
                // Each argument is converted to object. With the array overload it is stored at
                // the next index; otherwise it stays on the stack as the next Format parameter.
                while (inputEnumerator.MoveNext())
                {
                    Terminal current = inputEnumerator.Current;
                    if (useStack)
                    {
                        arrayStack.LoadOnStack(generator);
                        generator.LoadConstantOnTheStack(index++);
                    }
                    current.LoadOnStack(generator);
                    generator.ConvertStackValue(current.GetStackType(), NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Object);
                    if (useStack)
                    {
                        generator.EmitArrayStore(arrayStack.GetStackType());
                    }
                }

                if (useStack)
                {
                    arrayStack.LoadOnStack(generator);
                }
                generator.EmitCall(formatMethod);
                result.OutputWire.StoreFromStack(generator);
                // The initial string goes in front, Concat(initial, formatted), e.g. "x=" and "5"
                // give "x=5".
                if (currentString.IsInputWired)
                {
                    currentString.LoadOnStack(generator);
                    result.OutputWire.LoadOnStack(generator);
                    generator.EmitCall(concat);
                    result.OutputWire.StoreFromStack(generator);
                }

                // A FormatException replaces the code with FormatInvalidSpecifier, and the
                // exception object is popped because only the code is kept. On success
                // runtimeError still holds the None stored by the check above.
                generator.BeginCatchBlock(typeof(System.FormatException));
                generator.Emit(OpCodes.Pop);
                generator.LoadConstantOnTheStack(RuntimeErrorCode.FormatInvalidSpecifier);
                runtimeError.StoreFromStack(generator);
                generator.EndExceptionBlock();
            }
            else
            {
                int stackCount = 0;
                bool first = true;
                // The initial string is pushed first, and no space follows it; each argument after
                // the first gets one space before it.
                if (currentString.IsInputWired)
                {
                    currentString.LoadOnStack(generator);
                    stackCount++;
                }

                while (inputEnumerator.MoveNext())
                {
                    if (!first)
                    {
                        generator.LoadConstantOnTheStack(" ");
                        stackCount++;
                    }
                    else
                    {
                        first = false;
                    }
                    Terminal current = inputEnumerator.Current;
                    // Value types are loaded by reference so that an instance ToString can be
                    // called on the value.
                    current.InputWire.LoadValueOrReference(generator, current.TerminalType.IsValueType);

                    if (current.TerminalType != NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String)
                    {
                        // Non-string arguments use the public parameterless ToString that
                        // GetMethod finds on their compiled type, and object.ToString when none is
                        // found.
                        System.Reflection.MethodInfo toStringMethod = current.TerminalType.CompiledType.GetMethod("ToString", BindingFlags.Public | BindingFlags.Instance, null, new System.Type[0], null);
                        if (toStringMethod != null)
                        {
                            generator.EmitCall(toStringMethod);
                        }
                        else
                        {
                            generator.EmitCall(toString);
                        }
                    }
                    stackCount++;
                    // stackCount counts the strings on the stack, and at four the four-string
                    // Concat folds them into one, leaving 1. Example: the initial string and three
                    // arguments push initial and a1 (2), then " " and a2 (4), which fold to 1.
                    // Then " " and a3 make 3, which the three-string Concat finishes.
                    if (stackCount >= 4)
                    {
                        generator.EmitCall(concat4);
                        stackCount -= 3;
                    }
                }
                // One string is already the result; 2 or 3 pick the matching overload, and 4
                // cannot remain because of the folding above.
                if (stackCount > 1)
                {
                    generator.EmitCall(formatConcatMethods[stackCount]);
                }
                result.OutputWire.StoreFromStack(generator);
                // This path has no failure check, so it reports None.
                generator.LoadConstantOnTheStack(RuntimeErrorCode.None);
                runtimeError.StoreFromStack(generator);
            }
            // Both branches meet here, along with the early jump from a failed cardinality check.
            generator.MarkLabel(noError);
    
            errorCodeGenerator.GenerateErrorHandlingPostamble(runtimeError, true, true);
            
            Compiled = true;
        }
    }
}
