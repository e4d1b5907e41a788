using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Returns true if the input is an empty string or an empty path, and false otherwise.
    /// </summary>
    public class IsEmptyStringOrPath : Primitive
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="id">SourceModel element Id</param>
        public IsEmptyStringOrPath(Element parent, int id)
            : base(parent, id, "IsEmptyStringOrPath")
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

            Terminal inputTerminal = InputTerminals.First();
            Terminal outputTerminal = OutputTerminals.First();

            // Only generate code if the result is used
            if (outputTerminal.IsOutputWired)
            {
                // All IsNullOrEmpty checks in this model will never 'Trim' their input
                // Trimming of an input must be done as a preprocessing step elsewhere
                MethodInfo isNullTest = typeof(string).GetMethod("IsNullOrEmpty");

                // A null input also gives true, because IsNullOrEmpty treats null and "" alike.
                inputTerminal.LoadOnStack(generator);
                generator.EmitCall(isNullTest);

                outputTerminal.StoreFromStack(generator);
            }

            Compiled = true;
        }
    }
}
