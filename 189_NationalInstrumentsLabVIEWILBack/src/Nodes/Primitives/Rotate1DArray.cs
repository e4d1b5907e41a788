/*
 * Emits IL that rotates a one-dimensional array into a freshly allocated array of the same length,
 * with the copying done by a runtime helper in ArrayUtilities. The length of the input's first
 * dimension is read first, and an array of length 0 produces a null output instead of a rotated
 * array. Primitive and string element types use one helper; other element types use a second
 * helper, which is specialized to the element type when it is generic.
 */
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
    /// Implements the LabVIEW Rotate 1D Array Primitive.
    /// </summary>
    public class Rotate1DArray : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Diagram Containing this node.</param>
        /// <param name="id">Unique ID assigned to this node within the diagram.</param>
        public Rotate1DArray(Element parent, int id)
            : base(parent, id, "Rotate1DArray")
        {
        }

        /// <summary>
        /// Emits nothing but still marks the node compiled when the output is unwired.
        /// </summary>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            LogicException.Assert(InputTerminals.Count() == 2);
            LogicException.Assert(OutputTerminals.Count() == 1);

            Terminal outputArray = OutputTerminals.First();
            // The terminal order is the reverse of what the names suggest: the first input is the
            // rotate amount and the last one is the array.
            Terminal inputArray = InputTerminals.Last();
            Terminal rotateAmountTerminal = InputTerminals.First();
            Type arrayType = inputArray.TerminalType.CompiledType;
            Type elementType = inputArray.TerminalType.GetElementType().CompiledType;
            
            if (outputArray.IsOutputWired)
            {
                Label nullLabel = generator.DefineLabel();
                Label endLabel = generator.DefineLabel();
                // Reads the length of dimension 0; a length of 0 branches to the block that stores
                // null into the output.
                generator.EmitGetLength(inputArray,0,/*primitive*/true);
                LocalStackObject outputLength = new LocalStackObject(BuiltinDataType.Int32);
                outputLength.StoreFromStack(generator);
                outputLength.LoadOnStack(generator);
                generator.Emit(OpCodes.Brfalse_S, nullLabel);

                outputLength.LoadOnStack(generator);

                // Allocates the output with the same length as the input, so the helper can write
                // the rotated elements into it.
                generator.Emit(OpCodes.Newarr, elementType);
                outputArray.StoreFromStack(generator);

                //Primitive types and strings have their own rotate method
                MethodInfo rotateArrayMethod;
                // The helper is chosen at compile time from the element's CLR type.
                if (elementType.IsPrimitive || elementType.Equals(typeof(String)))
                {
                    rotateArrayMethod = typeof(NationalInstruments.LabVIEW.ArrayUtilities.Rotate1DArray).GetMethod("RotateArrayPrimitiveTypes");
                }
                else
                {
                    rotateArrayMethod = typeof(NationalInstruments.LabVIEW.ArrayUtilities.Rotate1DArray).GetMethod("RotateArray");
                    if (rotateArrayMethod.IsGenericMethod)
                    {
                        // A generic helper must be closed over the element type before the call
                        // can be emitted.
                        rotateArrayMethod = rotateArrayMethod.MakeGenericMethod(new Type[] { elementType });
                    }
                }
                // Arguments are pushed in the order source array, destination array, rotate
                // amount.
                inputArray.LoadOnStack(generator);
                outputArray.LoadOnStack(generator);
                rotateAmountTerminal.LoadOnStack(generator);              
                generator.EmitCall(rotateArrayMethod);                    
                generator.Emit(OpCodes.Br_S, endLabel);

                generator.MarkLabel(nullLabel);
                generator.Emit(OpCodes.Ldnull);
                outputArray.StoreFromStack(generator);

                generator.MarkLabel(endLabel);
            }

            Compiled = true;
        }
    }
}
