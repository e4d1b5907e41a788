using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using System.Linq;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Compile signature for a license definition.
    /// </summary>
    [Serializable]
    sealed class LicenseDefinitionCompileSignature : CompileSignature
    {
        /// <summary>
        /// Creates a CompileSignature for a license definition DFIR.
        /// </summary>
        /// <param name="licenseDefinitionName">Name of the license definition.</param>
        internal LicenseDefinitionCompileSignature(CompilableDefinitionName licenseDefinitionName)
            : base(licenseDefinitionName,
                    Enumerable.Empty<CompileSignatureParameter>(),
                    Reentrancy.None,
                    false,
                    false,
                    ThreadAffinity.Either,  // Will be ignored since this is not a VI
                    false,  // Irrelevant; Not a VI.
                    false,  // Irrelevant; Not a VI.
                    ExecutionPriority.Normal, // Irrelevant; Not a VI.
                    CallingConvention.StdCall) // Irrelevant; Not a VI
        {
        }

        /// <summary>
        /// Used by serialization to rebuild a cached signature; no fields beyond the base are
        /// stored.
        /// </summary>
        private LicenseDefinitionCompileSignature(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
    }
}
