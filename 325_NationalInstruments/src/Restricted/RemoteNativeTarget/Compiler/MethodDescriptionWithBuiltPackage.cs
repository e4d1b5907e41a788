using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// An op-code message that carries a native built package to the target; the target names the package by
    /// the compilable definition name of its runtime name, as the attach op names a VI.
    /// </summary>
    internal abstract class MethodDescriptionWithBuiltPackage : IOpCodeBasedMethodDescription
    {
        protected MethodDescriptionWithBuiltPackage(INativeBuiltPackage package)
        {
            Verifier.VerifyArgumentIsNotNull(package, "package");
            BuiltPackage = package;
            Identity = package.RuntimeEntityIdentity.RuntimeName.ToCompilableDefinitionName();
        }

        /// <summary>The package whose bytes the message carries.</summary>
        public INativeBuiltPackage BuiltPackage { get; }

        /// <summary>The name the target knows the package by.</summary>
        public CompilableDefinitionName Identity { get; }

        /// <inheritdoc />
        public abstract OpCode OpCode { get; }

        /// <inheritdoc />
        public abstract IMessageWriter CreateMessageWriter();
    }
}
