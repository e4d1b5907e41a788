using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives
{
    /// <summary>
    /// Converts the input string to upper case
    /// </summary>
    [SuppressMessage(@"Microsoft.Naming", @"CA1702:CompoundWordsShouldBeCasedCorrectly", 
    MessageId = @"UpperCase", Justification = @"TODO")]
    public class ToUpperCase : Primitive
    {
        #region Constructor
        /// <summary>
        /// Constructs a ToUpperCase primitive with the given parent and id
        /// </summary>
        /// <param name="parent">parent</param>
        /// <param name="id">primitive id</param>
        public ToUpperCase(Element parent, int id)
            : base(parent, id, @"ToUpperCase")
        {
        }
        #endregion       

        /// <summary>
        /// Implements the ToUpperCase primitive
        /// </summary>
        /// <param name="generator">ILGeneratorWrapper to add the instruction to</param>
        /// <exception cref="ArgumentNullException">Generator is null</exception>
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            LogicException.Assert(InputTerminals.Count() == 1);
            LogicException.Assert(OutputTerminals.Count() == 1);
            LogicException.Assert(ReturnTerminal != null);

            if (ReturnTerminal.IsOutputWired)
            {
                const string ToUpperString = "ToUpper";
                // The culture-sensitive ToUpper overload with no parameters is chosen, so the
                // result depends on the current culture at run time.
                MethodInfo ToUpperMethodInfo = typeof(String).GetMethod(ToUpperString, Type.EmptyTypes);
                // The input must be non-null at run time, because ToUpper is called as an instance
                // method.
                InputTerminals.ElementAt(0).LoadOnStack(generator);
                generator.EmitCall(ToUpperMethodInfo);
                // The result is stored through the output wire, and the whole call is skipped when
                // nothing reads it.
                ReturnTerminal.OutputWire.StoreFromStack(generator);
            }
            Compiled = true;
        }
    }
}
