using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// The built package of a .NET interface (295's DotNetInterfaceCompileHandler makes it; the deployer does not deploy it):
    /// the external library's entry points, as an object of the execution system's DotNet kind.
    /// </summary>
    [Serializable]
    public sealed class DotNetInterfaceBuiltPackage : ExternalLibraryBuiltPackage
    {
        /// <summary>Creates the package from the compiled interface's identity and entry points.</summary>
        public DotNetInterfaceBuiltPackage(
            CompileSpecification runtimeEntityIdentity,
            QualifiedName targetIdentity,
            uint compilerVersion,
            IEnumerable<CompileSpecification> entryPointIdentities,
            CompileMetadata metadata)
            : base(runtimeEntityIdentity, targetIdentity, compilerVersion, entryPointIdentities, metadata)
        {
        }

        private DotNetInterfaceBuiltPackage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <inheritdoc/>
        public override ObjectTypeInExecutionSystem ObjType => ObjectTypeInExecutionSystem.DotNet;
    }
}
