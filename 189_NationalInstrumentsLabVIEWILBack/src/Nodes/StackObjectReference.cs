using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// <summary>
    /// Node that forwards every load, store and address load to the wrapped stack object, so a
    /// diagram can read or write that object through terminals.
    /// </summary>
    public class StackObjectReference : Node, IStackObject
    {
        private StackObjectReference(Element parent, int id, string name, IStackObject stackObject)
            : base(parent, id, name)
        {
            Verifier.VerifyArgumentIsNotNull(stackObject, "stackObject");
            StackObject = stackObject;
        }

        internal IStackObject StackObject
        {
            get;
            private set;
        }

        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Types are useful")]
        public static StackObjectReference CreateStackObjectReference(IStackObject stackObject, string stackObjectName, Element parent)
        {
            Verifier.VerifyArgumentIsNotNull(stackObject, "stackObject");
            Verifier.VerifyArgumentIsNotNull(parent, "parent");
            // The counter is static, so the suffix grows across all references in the process:
            // "xReference0", then "xReference1". Being a uint, it wraps to 0 after its maximum.
            string uniqueName = stackObjectName + "Reference" + GetNextID();
            // Every reference node gets the same id, int.MinValue; only the name tells them apart.
            return new StackObjectReference(parent, int.MinValue, uniqueName, stackObject);
        }

        private static uint _uniqueID;
        private static uint GetNextID()
        {
            return _uniqueID++;
        }

        /// <summary>
        /// Compiles the model into the method using the provided IL generator.
        /// </summary>
        /// <param name="generator">The IL generator to build the method.</param>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // Input terminals should be stored, startingi, on the pusher
            if (InputTerminals.Count() == 1)
            {
                var input = InputTerminals.First();
                input.LoadOnStack(generator);
                StoreFromStack(generator);
            }

            // Output terminals should be loaded from the pusher
            if (OutputTerminals.Count() == 1)
            {
                var output = OutputTerminals.First();
                // Nothing is loaded when no wire reads the output.
                if (output != null && output.IsOutputWired)
                {
                    LoadOnStack(generator);
                    output.StoreFromStack(generator);
                }
            }

            Compiled = true;
        }

        /// <summary>
        /// Emits instructions to load the value from the pusher onto the stack.
        /// </summary>
        /// <param name="generator">The IL generator to emit on.</param>
        public void LoadOnStack(ILGeneratorWrapper generator)
        {
            StackObject.LoadOnStack(generator);
        }

        public void LoadReferenceOnStack(ILGeneratorWrapper generator)
        {
            StackObject.LoadReferenceOnStack(generator);
        }

        /// <summary>
        /// Emits instructions to store the value on the top of the stack in this pusher.
        /// </summary>
        /// <param name="generator">The IL generator to emit on.</param>
        public void StoreFromStack(ILGeneratorWrapper generator)
        {
            StackObject.StoreFromStack(generator);
        }

        /// <summary>
        /// Returns the type of the value on the Stack (as described by LoadOnStack)
        /// </summary>
        /// <returns>The DataType of the value on the Stack.</returns>
        public IDataType GetStackType()
        {
            return StackObject.GetStackType();
        }
    }
}
