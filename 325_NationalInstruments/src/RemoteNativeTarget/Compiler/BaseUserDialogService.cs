using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Base class for <see cref="IUserDialogService"/> implementations
    /// </summary>
    internal abstract class BaseUserDialogService : EnvoyService, IUserDialogService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseUserDialogService"/> class.
        /// </summary>
        protected BaseUserDialogService()
        {
        }

        /// <inheritdoc />
        public bool IsDialogBlockedByUserInput { get; protected set; }
    }
}
