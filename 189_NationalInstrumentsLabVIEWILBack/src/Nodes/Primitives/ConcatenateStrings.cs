using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// This class implements the Concatenate Strings primitive
    /// </summary>
    public class ConcatenateStrings : Primitive
    {
        #region Constructor
        /// <summary>
        /// Constructs a Concatenate Strings primitive
        /// </summary>
        /// <param name="parent">parent</param>
        /// <param name="id">primitive id</param>
        public ConcatenateStrings(Element parent, int id)
            : base(parent, id, @"ConcatenateStrings")
        {
        }
        #endregion

        /// <summary>
        /// Implements the Concatenate Strings primitive
        /// </summary>
        /// <param name="generator">ILGeneratorWrapper to add the instruction to</param>
        /// <exception cref="ArgumentOutOfRangeException">When an unexpected data type of the
        /// content of the terminal is found</exception>
        /// <exception cref="ArgumentNullException">generator is null</exception>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() >= 1);
            LogicException.Assert(OutputTerminals.Count() == 1);

            Terminal outputTerminal = OutputTerminals.ElementAt(0);

            MethodInfo concatenateStrings2MethodInfo =
                typeof(String).GetMethod(@"Concat", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
                                                          null, new Type[] {typeof(String), typeof(String)}, null);
            MethodInfo concatenateStrings3MethodInfo =
                typeof(String).GetMethod(@"Concat", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
                                                          null, new Type[] {typeof(String), typeof(String), typeof(String)}, null);
            MethodInfo concatenateStrings4MethodInfo =
                typeof(String).GetMethod(@"Concat", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
                                                          null, new Type[] {typeof(String), typeof(String), typeof(String), typeof(String)}, null);
            MethodInfo concatenateStringArrayMethodInfo =
                typeof(String).GetMethod(@"Concat", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
                                       new[] {typeof(String[])}, null);

            // This is indexed by how many strings are waiting on the stack. Slots 0 and 1 are
            // never used because a single string needs no call.
            MethodInfo[] concatenateStringsMethodInfos = new[]
                                             {
                                                null, // never used, here so we have the right index.
                                                null, // never used, here so we have the right index.
                                                concatenateStrings2MethodInfo,
                                                concatenateStrings3MethodInfo,
                                                concatenateStrings4MethodInfo
                                             };
            // This counts the strings currently on the evaluation stack. It never exceeds 4, which
            // keeps the stack depth small for any number of inputs.
            int concatenateStringsCount = 0;
            foreach (Terminal inputTerminal in InputTerminals)
            {
                // An array is loaded here only to test it for null. The branch below uses up this
                // copy.
                inputTerminal.LoadOnStack(generator);

                //If it's a string array
                if (inputTerminal.TerminalType.IsArray == true)
                {
                    //Get the rank of the terminal
                    int arrayRank = inputTerminal.TerminalType.GetArrayRank();
                    Label nullLabel = generator.DefineLabel();
                    Label endLabel = generator.DefineLabel();

                    //A null array contributes an empty string
                    generator.Emit(OpCodes.Brfalse_S, nullLabel);


                    //A one dimensional array is concatenated directly
                    if (arrayRank == 1)
                    {
                        inputTerminal.LoadOnStack(generator);
                        // A one-dimensional string array is joined with no separator.
                        generator.EmitCall(concatenateStringArrayMethodInfo);
                    }
                        //for arrays of rank greater than one, enumerate all elements into a string builder
                    else
                    {
                        MethodInfo getEnumeratorMethodInfo =
                            typeof(Array).GetMethod("GetEnumerator");
                        MethodInfo iEnumeratorCurrentMethodInfo =
                            typeof(System.Collections.IEnumerator).GetProperty("Current").GetGetMethod();
                        MethodInfo iEnumeratorMoveNextMethodInfo =
                            typeof(System.Collections.IEnumerator).GetMethod("MoveNext");
                        ConstructorInfo stringBuilderDotConstructorMethodInfo =
                            typeof(StringBuilder).GetConstructor(Type.EmptyTypes);
                        MethodInfo stringBuilderDotAppendMethodInfo =
                            typeof(StringBuilder).GetMethod("Append", new Type[] { typeof(string) });
                        MethodInfo stringBuilderDotToStringMethodInfo =
                            typeof(StringBuilder).GetMethod("ToString", Type.EmptyTypes);

                        LocalStackObject iEnumeratorLocal = new LocalStackObject(BuiltinDataType.FromType(typeof(System.Collections.IEnumerator)));

                        Label breakLabel = generator.DefineLabel();
                        Label continueLabel = generator.DefineLabel();

                        //call new
                        generator.Emit(OpCodes.Newobj, stringBuilderDotConstructorMethodInfo);
                        inputTerminal.LoadOnStack(generator);
                        generator.EmitCall(getEnumeratorMethodInfo);
                        iEnumeratorLocal.StoreFromStack(generator);
                        // The loop jumps straight to the MoveNext test, so an array with no
                        // elements appends nothing.
                        generator.Emit(OpCodes.Br_S, breakLabel);

                        generator.MarkLabel(continueLabel);
                        iEnumeratorLocal.LoadOnStack(generator);
                        generator.EmitCall(iEnumeratorCurrentMethodInfo);

                        // Each element is cast to String. A non-string element fails at run time,
                        // and a null element is passed to Append as is.
                        generator.Emit(OpCodes.Castclass, typeof(String));

                        //append the element to the string builder
                        generator.EmitCall(stringBuilderDotAppendMethodInfo);

                        generator.MarkLabel(breakLabel);
                        iEnumeratorLocal.LoadOnStack(generator);
                        generator.EmitCall(iEnumeratorMoveNextMethodInfo);
                        generator.Emit(OpCodes.Brtrue_S, continueLabel);

                        generator.EmitCall(stringBuilderDotToStringMethodInfo);
                    }

                    generator.Emit(OpCodes.Br_S, endLabel);
                    generator.MarkLabel(nullLabel);
                    //Push an empty string
                    generator.LoadConstantOnTheStack(String.Empty);
                    generator.MarkLabel(endLabel);
                }
                //the current stack point at the top will be a string
                //of the result. at this point every thing is a string
                //so we can just concatenate everything
                concatenateStringsCount++;
                if (concatenateStringsCount == 4)
                {
                    // Four pending strings are merged into one, so the count restarts at 1. For
                    // example, seven inputs become Concat4, then Concat4 of the result with the
                    // last three.
                    generator.EmitCall(concatenateStrings4MethodInfo);
                    concatenateStringsCount = 1;
                }
            }
            //concatenate the strings still on the stack, if there is more than one
            if (concatenateStringsCount > 1)
            {
                generator.EmitCall(concatenateStringsMethodInfos[concatenateStringsCount]);
            }
            outputTerminal.OutputWire.StoreFromStack(generator);

            Compiled = true;
        }
    }
}
