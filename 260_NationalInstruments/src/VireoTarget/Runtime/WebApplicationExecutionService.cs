/*
 * Starts one top-level VI of a web application and forwards component deployment to the base
 * execution service.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.VireoTarget.Compiler;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.VireoTarget.Runtime
{
  internal partial class WebApplicationExecutionService : ExecutionService, IApplicationExecutionService
  {
    public Task BeginRunSingleTopLevelAsync(QualifiedName topLevelToRun)
    {
      // The start call runs synchronously. Exceptions that ExceptionHelper says to catch are
      // rewrapped as FailedToRunException with the original as inner, and others propagate
      // unchanged.
      try
      {
        ((Vireo.Compiler.WebApplicationExecutable)MasterExecutable).StartRunSingleTopLevel(topLevelToRun);
      }
      catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
      {
        throw new FailedToRunException("Fail to run executable", ex);
      }
      // The task is already complete, so awaiting it waits for nothing beyond the start call.
      return Task.CompletedTask;
    }

    #region IApplicationExecutionService CSMethods

    /// <summary>
    /// Explicit interface member that only calls the base class method.
    /// </summary>
    Task IApplicationExecutionService.
      DeployBuiltComponentAsync(CompileCancellationToken cancellationToken, CompileSpecification specAndQName) => base.DeployBuiltComponentAsync(cancellationToken, specAndQName);

    #endregion IApplicationExecutionService CSMethods
  }
}
