using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.Compiler
{
  /// <summary>
  /// Contains the variables that should be consistent between iterations of the core compile loop.  This allows us to move
  /// creation of this state data into a more easily debuggable design / structure.
  /// </summary>
  internal sealed class CompileLoopState
  {
    /// <summary>
    /// This is exists so we can do a callback to tell us if we can retry the compile, after we have exited the
    /// loop.  When we are making guesses it is possible to get a low priority dependency as part of a compile
    /// and we don't want to hold the ui thread in that case,so we will want to kick off a compile again on the
    /// ui thread.
    /// </summary>
    public CompileDependenciesResultAndDependenciesUsingPredictedSignatures CompileDependenciesResult { get; set; }
    public bool NeedsCompile
    {
      get
      {
        Verifier.VerifyValueIsNotNull(CompileDependenciesResult, nameof(CompileDependenciesResult));
        // Throws if no result is set yet. CompileOnceThenExit asks for exactly one compile: true
        // until CompiledAtLeastOnce is set.
        return CompileDependenciesResult.Result switch
        {
          NationalInstruments.Compiler.CompileDependenciesResult.CompileUntilSettled => true,
          NationalInstruments.Compiler.CompileDependenciesResult.CompileOnceThenExitToResolveDeadlocks => !CompiledAtLeastOnce,
          _ => false,
        };
      }
    }

    public ShouldRetryCompileAndDependenciesUsingPredictedSignatures ShouldRetryCompileAfterExitingLoop
    {
      get
      {
        // When the loop never produced a result, no retry is requested.
        if (CompileDependenciesResult == null)
        {
          return new ShouldRetryCompileAndDependenciesUsingPredictedSignatures(false, null);
        }

        switch (CompileDependenciesResult.Result)
        {
          // Both deadlock-resolving results exit the loop early and so ask for a retry, carrying
          // the dependencies that used predicted signatures.
          case NationalInstruments.Compiler.CompileDependenciesResult.CompileOnceThenExitToResolveDeadlocks:
          case NationalInstruments.Compiler.CompileDependenciesResult.ExitCompileLoopToResolveDeadlocks:
            return new ShouldRetryCompileAndDependenciesUsingPredictedSignatures(true, CompileDependenciesResult.DependenciesUsingPredictedSignatures);
          default:
            return new ShouldRetryCompileAndDependenciesUsingPredictedSignatures(false, null);
        }
      }
    }
    public bool CompileCanceled { get; set; }
    public bool CompiledAtLeastOnce { get; set; }
    public SemanticRevisionId LastRevisionId { get; set; }

    public Guid LastGuid { get; set; }

    /// <summary>
    /// Signature snapshot at the beginning of the loop, when we first built the signature, or after taking a new top signature in AcceptTopSignatureIfItHasChanged
    /// </summary>
    public CompileSignature OldTopSignature { get; set; }

    /// <summary>
    /// If true, Target dfirroot from previous loop iteration, or from before loop started if no previous loop iteration, or from previous compile for non-user edit
    /// wasn't used for compile, and should be different from Target dfirroot on this loop iteration.
    /// </summary>
    public bool ExpectTargetDfirIsDifferentFromLastLoopIteration { get; set; }
    public MocReflector Reflector { get; set; }
    public CompileSignature CompileSignature { get; set; }
    public CompileCacheEntry CompileCacheEntry { get; set; }
  }
}
