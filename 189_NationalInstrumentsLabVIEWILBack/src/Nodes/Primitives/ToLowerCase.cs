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
    /// Converts the input string to lower case
    /// </summary>
    [SuppressMessage(@"Microsoft.Naming", @"CA1702:CompoundWordsShouldBeCasedCorrectly", 
    MessageId = @"LowerCase", Justification = @"TODO")]
    public class ToLowerCase : Primitive
    {
        #region Constructor
        /// <summary>
        /// Constructs a ToLowerCase primitive with the given parent and id
        /// </summary>
        /// <param name="parent">parent</param>
        /// <param name="id">primitive id</param>
        public ToLowerCase(Element parent, int id)
            : base(parent, id, @"ToLowerCase")
        {
        }
        #endregion       

        /// <summary>
        /// Implements the ToLowerCase primitive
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
                const string ToLowerString = "ToLower";

                // The culture-sensitive ToLower overload with no parameters is used, so the result
                // depends on the current culture.
                MethodInfo ToLowerMethodInfo = typeof(String).GetMethod(ToLowerString, Type.EmptyTypes);

                // A null input string fails at run time, because the instance call needs an
                // object.
                InputTerminals.ElementAt(0).LoadOnStack(generator);
                generator.EmitCall(ToLowerMethodInfo);

                // The result is stored through the wire, not the terminal, and only when something
                // consumes it.
                ReturnTerminal.OutputWire.StoreFromStack(generator);               
            }
            Compiled = true;
        }
    }
}
