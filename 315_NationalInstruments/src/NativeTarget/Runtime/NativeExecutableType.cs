using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Type to provide the most basic native executable functionality
    /// </summary>
    public class NativeExecutableType : NativeExecutable
    {
        /// <summary>
        /// Constructs a new instance of <see cref="NativeExecutableType"/>.
        /// </summary>
        public NativeExecutableType(INativeRuntimeExecutionTarget target, PlatformDispatcher uiDispatcher,
            CompilableDefinitionName compiledName, string runtimeName) : 
            base(compiledName, runtimeName, target, uiDispatcher)
        {
        }

        /// <inheritdoc />
        public override bool MatchesUnmodifiedSource => true;
    }
}
