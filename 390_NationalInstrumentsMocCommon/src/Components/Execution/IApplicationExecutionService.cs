using System;
using System.ComponentModel;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Execution
{
    /// <summary>
    /// Provides support for running and deploying applications.
    /// </summary>
    public interface IApplicationExecutionService : IExecutionService, IEnvoyPermissions, INotifyPropertyChanged
    {
        /// <summary>
        /// Begins running the application with debugging.
        /// </summary>
        /// <param name="compileCancellationToken">The token used to cancel the operation.</param>
        Task BeginRunWithDebuggingAsync(CompileCancellationToken compileCancellationToken);

        /// <summary>
        /// Aborts a run with debugging.
        /// </summary>
        Task AbortRunWithDebuggingAsync();

        /// <summary>
        /// Deploys the built component.
        /// </summary>
        /// <param name="cancellationToken">The token used to cancel the operation.</param>
        /// <param name="compileSpecification">The compile specification.</param>
        Task DeployBuiltComponentAsync(CompileCancellationToken cancellationToken, CompileSpecification compileSpecification);

        /// <summary>
        /// Registers a callback that is invoked before an abort.
        /// </summary>
        /// <param name="callback">The callback.</param>
        void RegisterAboutToAbortCallback(Func<Task> callback);

        /// <summary>
        /// Unregisters a callback that is invoked before an abort.
        /// </summary>
        /// <param name="callback">The callback.</param>
        void UnregisterAboutToAbortCallback(Func<Task> callback);
    }
}
