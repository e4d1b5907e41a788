/*
 * Bundles the outcome of a dependency compile pass with the compile specifications that relied on
 * predicted signatures during it. It also provides ready-made instances for the two outcomes that
 * a yes/no needs-compile answer maps to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
  /// <summary>
  /// Contains information about the results of a dependency compile pass, along with dependencies that used predicted signatures during that pass.
  /// </summary>
  internal sealed class CompileDependenciesResultAndDependenciesUsingPredictedSignatures
  {
    public CompileDependenciesResult Result { get; }
    public IEnumerable<CompileSpecification> DependenciesUsingPredictedSignatures { get; }

    public CompileDependenciesResultAndDependenciesUsingPredictedSignatures(CompileDependenciesResult result, IEnumerable<CompileSpecification> dependenciesUsingPredictedSignatures)
    {
      Result = result;
      // ToList copies the caller's sequence into a new list. A null argument becomes an empty
      // sequence, so this property is never null.
      DependenciesUsingPredictedSignatures = dependenciesUsingPredictedSignatures?.ToList() ?? Enumerable.Empty<CompileSpecification>();
    }
    
    /// <summary>
    /// Only Yes and No are accepted: Yes maps to CompileUntilSettled, No to
    /// ExitCompileSuccessfully, and any other NeedsCompileResult value throws ArgumentException.
    /// </summary>
    public static CompileDependenciesResultAndDependenciesUsingPredictedSignatures FromYesOrNoNeedsCompileResult(NeedsCompileResult needsCompile) => needsCompile switch
    {
      NeedsCompileResult.Yes => CompileUntilSettledResult,
      NeedsCompileResult.No => ExitCompileSuccessfullyResult,
      _ => throw new ArgumentException($"Invalid {nameof(NeedsCompileResult)} {needsCompile} for {nameof(FromYesOrNoNeedsCompileResult)}."),
    };

    /// <summary>
    /// Each access builds a new instance rather than returning a shared one, and both factories
    /// carry an empty dependency list.
    /// </summary>
    public static CompileDependenciesResultAndDependenciesUsingPredictedSignatures CompileUntilSettledResult => new CompileDependenciesResultAndDependenciesUsingPredictedSignatures(CompileDependenciesResult.CompileUntilSettled, null);
    public static CompileDependenciesResultAndDependenciesUsingPredictedSignatures ExitCompileSuccessfullyResult => new CompileDependenciesResultAndDependenciesUsingPredictedSignatures(CompileDependenciesResult.ExitCompileSuccessfully, null);
  }
}
