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
    /// Implements the LabVIEW Reverse 1D Array Primitive - Reverses a 1D Array.
    /// </summary>
    public class Reverse1DArray : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Diagram Containing this node.</param>
        /// <param name="id">Unique ID assigned to this node within the diagram.</param>
        public Reverse1DArray(Element parent, int id)
            : base(parent, id, "Reverse1DArray")
        {
        }

        /// <summary>
        /// Generates the IL Code for this node by cloning the input array and calling Array.Reverse on the clone.
        /// </summary>
        /// <param name="generator">The IL Code writing utility to be used</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            // There is one array input and one array output, and nothing is emitted unless the
            // output is wired.
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);

            Terminal inArray = InputTerminals.First();
            Terminal outArray = OutputTerminals.First();

            if (outArray.IsOutputWired)
            {
                Label inArrayNullLabel = generator.DefineLabel();
                Label endLabel = generator.DefineLabel();

                //If input is null, then return null and end
                inArray.LoadOnStack(generator);
                // A null input produces a null output rather than an exception from Clone or
                // Reverse.
                generator.Emit(OpCodes.Brfalse_S, inArrayNullLabel);


                //outArray = (type) inArray.Clone();
                generator.EmitArrayClone(inArray);
                // Reversing a clone means the input array object itself is never modified.
                outArray.StoreFromStack(generator);

                //outArray.Reverse();
                Type[] getParameters = { typeof(Array) };
                MethodInfo reverse = typeof(Array).GetMethod("Reverse", getParameters);
                outArray.LoadOnStack(generator);
                // Array.Reverse(Array) reverses in place and returns nothing, so nothing has to be
                // popped afterwards.
                generator.EmitCall(reverse);

                generator.Emit(OpCodes.Br_S, endLabel);

                generator.MarkLabel(inArrayNullLabel);
                generator.Emit(OpCodes.Ldnull);
                outArray.StoreFromStack(generator);

                generator.MarkLabel(endLabel);
            }

            Compiled = true;
        }

    }
}
