using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Container that holds item we need to pass to the Connect phase of the Moc compiler
    /// which has all the information needed to link and build the final DLL
    /// </summary>
    public class ExportedFunctionIntermediateRepresentation
    {
        /// <summary>
        /// The parameterless constructor leaves both properties null, because they are get-only and
        /// can be set only in the constructor.
        /// </summary>
        public ExportedFunctionIntermediateRepresentation()
        {
        }

        /// <summary>
        /// Both values are stored as given with no null check.
        /// </summary>
        public ExportedFunctionIntermediateRepresentation(CompileSpecification componentSpecAndQSpecAndQName,
            CompileSignature compileSignature)
        {
            ComponentSpecAndQName = componentSpecAndQSpecAndQName;
            CompileSignature = compileSignature;
        }
        /// <summary>
        /// The CompileSpecification of the Built component MOC
        /// </summary>
        public CompileSpecification ComponentSpecAndQName { get; }
        /// <summary>
        /// The CompileSignature which has the C Compiler Wrapper signature
        /// </summary>
        public CompileSignature CompileSignature { get; }
    }
}
