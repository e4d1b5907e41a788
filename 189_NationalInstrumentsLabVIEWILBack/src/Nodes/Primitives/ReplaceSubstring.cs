/*
 * Emits IL that replaces part of a string: it computes the removed piece and the string with the
 * replacement spliced in at a given offset. The source and replacement inputs are first copied
 * into locals, with null turned into the empty string. The length input is clamped to be
 * non-negative and defaults to the replacement's length. Offset and clamped length are then
 * checked against the source at run time. Valid input goes through String.Substring, Remove and
 * Insert; an offset that is negative or past the end returns the source unchanged and an empty
 * removed piece.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.ILBackEndCompiler;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Class for the Replace SubString Primitive
    /// </summary>
    public class ReplaceSubstring : Primitive
    {
        /// <summary>
        /// Shared empty-string constant; it stands in for an unwired replacement, for null string
        /// inputs, and for the removed piece when the parameters are invalid.
        /// </summary>
        private IStackObject _emptyStringConstant;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Diagram Containing this node.</param>
        /// <param name="id">Unique ID assigned to this node within the diagram.</param>
        public ReplaceSubstring(Element parent, int id)
            : base(parent, id, "ReplaceSubstring")
        {
            _emptyStringConstant = new ConstantStackObject(String.Empty);
        }

        /// <summary>
        /// Generates the IL Code for this node by calling methods on the String class.
        /// </summary>
        /// <param name="generator">ILGenerator The IL Code writing utility to be used</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            // Inputs are read by position: 0 is the source, 1 the replacement, 2 the offset and 3
            // the length to remove.
            LogicException.Assert(InputTerminals.Count() == 4);
            LogicException.Assert(OutputTerminals.Count() == 2);

            // Output 1 receives the removed characters and output 0 the source with the
            // replacement inserted.
            Terminal subString = OutputTerminals.ElementAt(1);
            Terminal reducedString = OutputTerminals.ElementAt(0);
            // With neither output wired no IL is emitted at all, yet the node is still marked
            // compiled.
            if (AnyOutputWired())
            {
                MethodInfo getLength = typeof(String).GetProperty("Length").GetGetMethod();
                IStackObject currentString = new LocalStackObject(BuiltinDataType.String);
                Terminal inputString = InputTerminals.ElementAt(0);
                // After this the local never holds null, so the Length, Substring and Remove calls
                // below can run on it.
                CoerceNullStringToEmpty(generator, inputString, currentString);

                IStackObject replacementString = new LocalStackObject(BuiltinDataType.String);
                Terminal inputReplacementString = InputTerminals.ElementAt(1);
                if (inputReplacementString.IsInputWired)
                {
                    CoerceNullStringToEmpty(generator, inputReplacementString, replacementString);
                }
                else
                {
                    // An unwired replacement is not copied to a local; the shared empty constant
                    // is loaded directly, so the default length below becomes 0.
                    replacementString = this._emptyStringConstant;
                }
                IStackObject offset;
                Terminal inputOffSet = InputTerminals.ElementAt(2);
                if (inputOffSet.IsInputWired)
                {
                    offset = inputOffSet;
                }
                else
                {
                    // An unwired offset starts replacing at the first character.
                    offset = new ConstantStackObject(0);
                }

                //Compute end
                IStackObject end = new LocalStackObject(BuiltinDataType.Int32);
                Terminal inputEnd = InputTerminals.ElementAt(3);
                if (inputEnd.IsInputWired)
                {
                    //If input < 0 then end = 0
                    Label greaterThanZero = generator.DefineLabel();
                    Label endLabel = generator.DefineLabel();

                    // Blt_S jumps when 0 is less than the input, so only a positive length is
                    // kept; for example -3 or 0 becomes 0, while 5 stays 5.
                    generator.LoadConstantOnTheStack(0);
                    inputEnd.LoadOnStack(generator);
                    generator.EmitTypedOp(OpCodes.Blt_S, greaterThanZero, inputEnd.TerminalType);
                    generator.LoadConstantOnTheStack(0);//If false push 0
                    generator.Emit(OpCodes.Br_S, endLabel);
                    generator.MarkLabel(greaterThanZero);//else push input
                    inputEnd.LoadOnStack(generator);

                    generator.MarkLabel(endLabel);//we have value on te stack. Store it in end
                    end.StoreFromStack(generator);

                }
                else
                {
                    //	end = replacement.Length;
                    replacementString.LoadOnStack(generator);
                    // When no length is wired, as many characters are removed as the replacement
                    // has; replacing with "XY" removes 2.
                    generator.EmitCall(getLength);
                    end.StoreFromStack(generator);
                }

                //if (offset < 0) the parameters are invalid
                Label invalidParameters = generator.DefineLabel();
                offset.LoadOnStack(generator);
                generator.Emit(OpCodes.Ldc_I4_0);
                // A negative offset jumps straight to the invalid-parameters block, skipping every
                // string call.
                generator.EmitTypedOp(OpCodes.Blt, invalidParameters, BuiltinDataType.Int32);

                //if (offset > sourceLength) the parameters are invalid
                IStackObject sourceLength = new LocalStackObject(BuiltinDataType.Int32);
                currentString.LoadOnStack(generator);
                generator.EmitCall(getLength);
                sourceLength.StoreFromStack(generator);

                offset.LoadOnStack(generator);
                sourceLength.LoadOnStack(generator);
                // An offset equal to the source length is still valid: count becomes 0, nothing is
                // removed, and the replacement is appended.
                generator.EmitTypedOp(OpCodes.Bgt, invalidParameters, BuiltinDataType.Int32);

                //count = sourceLength - offset
                IStackObject count = new LocalStackObject(BuiltinDataType.Int32);
                sourceLength.LoadOnStack(generator);
                offset.LoadOnStack(generator);
                generator.Emit(OpCodes.Sub);
                // count is the number of characters from the offset to the end of the source.
                count.StoreFromStack(generator);

                //if (end > count) then end = count
                Label countLessThanMax = generator.DefineLabel();

                end.LoadOnStack(generator);
                count.LoadOnStack(generator);
                // The length is capped so Substring and Remove stay inside the string; for source
                // "abcdef", offset 4 and length 5, count is 2 and the length becomes 2.
                generator.EmitTypedOp(OpCodes.Ble_S, countLessThanMax, BuiltinDataType.Int32);
                count.LoadOnStack(generator);
                end.StoreFromStack(generator);

                generator.MarkLabel(countLessThanMax);

                //compute the SubString
                if (subString.IsOutputWired)
                {
                    MethodInfo subStringMethod = typeof(String).GetMethod("Substring", new Type[2] { typeof(int), typeof(int) });

                    //subString = source.Substring(offset, end);
                    currentString.LoadOnStack(generator);
                    offset.LoadOnStack(generator);
                    end.LoadOnStack(generator);
                    // The second argument is a character count, not an end index; in the example
                    // above the removed piece is "ef".
                    generator.EmitCall(subStringMethod);
                    subString.StoreFromStack(generator);
                }

                //Compute the ReducedString
                if (reducedString.IsOutputWired)
                {
                    MethodInfo removeMethod = typeof(String).GetMethod("Remove", new Type[2] { typeof(int), typeof(int) });
                    MethodInfo insertMethod = typeof(String).GetMethod("Insert");

                    //reducedString = source.Remove(offset, end);
                    currentString.LoadOnStack(generator);
                    offset.LoadOnStack(generator);
                    end.LoadOnStack(generator);
                    // Remove leaves its result on the stack, and that result becomes the receiver
                    // of Insert; in the example, "abcdef" becomes "abcd" and then "abcd" followed
                    // by the replacement.
                    generator.EmitCall(removeMethod);

                    //reducedString = reducedString.Insert(offset, replacementString);
                    offset.LoadOnStack(generator);
                    replacementString.LoadOnStack(generator);
                    generator.EmitCall(insertMethod);
                    reducedString.StoreFromStack(generator);
                }

                Label end1 = generator.DefineLabel();
                // The valid path jumps over the invalid-parameters block so its stores do not
                // overwrite the results.
                generator.Emit(OpCodes.Br_S, end1);

                //Invalid params
                generator.MarkLabel(invalidParameters);
                //	reducedOut= source
                if (reducedString.IsOutputWired)
                {
                    // For invalid parameters the reduced output is the null-coerced source, so a
                    // null source yields an empty string here.
                    currentString.LoadOnStack(generator);
                    reducedString.StoreFromStack(generator);
                }
                //subString = String empty
                if (subString.IsOutputWired)
                {
                    _emptyStringConstant.LoadOnStack(generator);
                    subString.StoreFromStack(generator);
                }
                generator.MarkLabel(end1);
            }

            Compiled = true;
        }
        /// <summary>
        /// Emits a two-way branch that leaves either the loaded value or the empty constant on the
        /// stack; both paths meet at the end label with one string on the stack, and that string is
        /// stored into resultString.
        /// </summary>
        private void CoerceNullStringToEmpty(ILGeneratorWrapper generator, IStackObject currentString, IStackObject resultString)
        {
            Label nullStringInput = generator.DefineLabel();
            Label end = generator.DefineLabel();

            currentString.LoadOnStack(generator);
            generator.Emit(OpCodes.Brfalse_S, nullStringInput);
            currentString.LoadOnStack(generator);
            generator.Emit(OpCodes.Br_S, end);
            generator.MarkLabel(nullStringInput);
            this._emptyStringConstant.LoadOnStack(generator);
            generator.MarkLabel(end);
            resultString.StoreFromStack(generator);
        }
    }

}
