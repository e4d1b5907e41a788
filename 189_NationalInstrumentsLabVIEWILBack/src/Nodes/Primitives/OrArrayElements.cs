using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Reduces an array of any rank to one value by OR-ing every element into an accumulator that
    /// starts at zero.
    /// </summary>
    public class OrArrayElements : Primitive
    {
        public OrArrayElements(Element parent, int id) : base(parent, id, "OrArrayElements")
        {
        }

        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);

            IDataType inputTerminalType = InputTerminals.ElementAt(0).TerminalType;
            IDataType elementType = inputTerminalType.GetElementType();

            LocalBuilder result = generator.DeclareLocal(elementType.CompiledType);

            // Create a result value of zero
            // The first thing we want to do is ensure that the input array is not null, if it is, then
            // we go ahead and exit early.
            Label skipLabel = generator.DefineLabel();
            // The accumulator is set to zero before the null check, so a null array yields zero; a
            // zero-length array also yields zero because the loop body never runs.
            generator.Emit(OpCodes.Ldc_I4_0);
            generator.StoreLocal(result);
            InputTerminals.ElementAt(0).LoadOnStack(generator);
            // A null array branches straight to the store at skipLabel, so no lengths are read and
            // no elements are indexed.
            generator.Emit(OpCodes.Brfalse, skipLabel);

            // Calculate the length of each dimension
            int numDims = inputTerminalType.GetArrayRank();
            // Every dimension length is read once before the loop, so the loop end compares
            // against stored locals instead of re-reading the array.
            LocalStackObject[] dimLengths = new LocalStackObject[numDims];
            for (int i = 0; i < numDims; i++)
            {
                dimLengths[i] = new LocalStackObject(BuiltinDataType.Int32);
                generator.EmitGetLength(InputTerminals.ElementAt(0), i);
                dimLengths[i].StoreFromStack(generator);
            }

            // Loop for all of the array elements
            Label[] conditionLabels;
            Label[] bodyLabels;
            LocalStackObject[] indices;
            generator.EmitArrayLoopBegin(inputTerminalType, out conditionLabels, out bodyLabels, out indices);

            // Loop body
            
            // Load the array value and OR it with result
            generator.EmitArrayLoadAndIndex(InputTerminals.ElementAt(0), indices);
            // The operand order makes no difference because or is commutative; the accumulator is
            // reloaded each pass so the or sees the running total.
            generator.LoadLocal(result);
            generator.Emit(OpCodes.Or);

            // Store the array value in the result local
            generator.StoreLocal(result);

            // End loop body

            generator.EmitArrayLoopEnd(inputTerminalType, dimLengths, conditionLabels, bodyLabels, indices);

            // Store the result on the WireTerminal
            generator.MarkLabel(skipLabel);
            generator.LoadLocal(result);
            OutputTerminals.ElementAt(0).OutputWire.StoreFromStack(generator);
            Compiled = true;            
        }
    }
}
