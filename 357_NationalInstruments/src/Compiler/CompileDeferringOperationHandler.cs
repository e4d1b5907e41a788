using System;

namespace NationalInstruments.Compiler
{
  /// <summary>
  /// Base for operations that can hold off compile while they run; subclasses must call
  /// OnOperationComplete so the compiler service resumes.
  /// </summary>
  internal abstract class CompileDeferringOperationHandler : IDisposable
  {
    private readonly CompilerService _service;

    protected CompileDeferringOperationHandler(CompilerService service)
    {
      _service = service;
    }

    /// <summary>
    /// Called by the sub-class to signal that the deferral have been completed.
    /// </summary>
    protected void OnOperationComplete()
    {
      _service.OnCompileDeferringOperationComplete();
    }
    
    /// <summary>
    /// Invalidation is deferred only when the subclass opts in and the trigger also wants deferral;
    /// with the default override it is never deferred.
    /// </summary>
    public bool ShouldDeferInvalidation => CanDeferInvalidationDuringOperation && ShouldDeferTrigger;

    /// <inheritdoc/>
    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// Disposing pattern.
    /// </summary>
    /// <param name="isDisposing">True means we are disposing, and not finalizing.</param>
    protected virtual void Dispose(bool isDisposing)
    {
    }

    protected virtual bool CanDeferInvalidationDuringOperation => false;
    public abstract bool ShouldDeferTrigger { get; }
  }
}
