using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using ICSharpCode.SharpZipLib.Zip;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Compiler
{
  public abstract class MocPlugin
  {
    /// <summary>
    /// To allow a custom PluginCompileEngine to locate the PluginCompileEngineProcessor
    /// without needing to load up the assembly that contains the PluginCompileEngineProcessor.
    /// </summary>
    /// <param name="creationArguments">The arguments used to create the source Dfir</param>
    /// <returns>MocTransformManager with a custom PluginCompileEngine or null if no PluginCompileEngine is needed.</returns>
    public abstract MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments);

    /// <summary>
    /// To allow a custom PluginCompileEngine to locate the PluginCompileEngineProcessor
    /// without needing to load up the assembly that contains the PluginCompileEngineProcessor.
    /// </summary>
    /// <param name="compileSpecification">The compile specification of the compile</param>
    /// <param name="sourceDfir">The source Dfir of the Moc</param>
    /// <param name="cancellationToken">The token used to cancel the compile</param>
    /// <returns>MocTransformManager with a custom PluginCompileEngine or null if no PluginCompileEngine is needed.</returns>

    public abstract MocTransformManager GenerateMocTransformManager(CompileSpecification compileSpecification, DfirRoot sourceDfir, CompileCancellationToken cancellationToken);

    /// <summary>
    /// Used while simulation optimization is enabled, this needs to be overriden with the
    /// specific Moc's runtime type
    /// </summary>
    /// <returns>Specific Moc's runtime type</returns>
    public abstract DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable);

    #region Initialization

    protected MocPlugin(ICompositionHost host, CompilerService compilerService)
    {
      // The message translator is fetched once from the composition host when the plugin is built,
      // and it is kept for the plugin's whole lifetime.
      AdditionalErrorTexts = host.GetSharedExportedValue<IMessageDescriptorTranslator>();

      CompilerService = compilerService;
    }

    protected IMessageDescriptorTranslator AdditionalErrorTexts { get; }

    protected CompilerService CompilerService { get; }

    /// <summary>
    /// The same target compiler object serves as the semantic analysis target info. Both are null
    /// when there is no compiler service.
    /// </summary>
    protected virtual ISemanticAnalysisTargetInfo SemanticAnalysisTargetInfo => CompilerService?.TargetCompiler;

    protected virtual ITargetCompiler TargetCompiler => CompilerService?.TargetCompiler;

    #endregion

    #region Semantic Transaction Management

    /// <summary>
    /// This function is in charge of determining if should a new compile be made or if
    /// we should use the last Successful compilation to get the messages as usual (not recompile)
    /// </summary>
    /// <param name="purpose">transaction's purpose</param>
    /// <param name="transactions">
    /// current transaction items, the only tags for them can be semantic tags.
    /// </param>
    /// <returns>Whether or not the transaction items need to be recompiled or not</returns>
    public virtual bool HasAnyDirtyingTransaction(TransactionPurpose purpose, IEnumerable<TransactionItem> transactions)
    {
      return NonLoadSemanticTransactions(transactions).Any();
    }

    /// <summary>
    /// Creates a function to evaluate if a dirtying transaction exists for a given specification.
    /// </summary>
    /// <param name="purpose">The purpose of the transaction.</param>
    /// <param name="transactions">A collection of transaction items.</param>
    /// <returns>A function to evaluate dirtying for a given compile specification based on the transactions provided.</returns>
    public virtual Func<CompileSpecification, bool> CreateHasAnyDirtyingTransactionForBuildSpecFunction(TransactionPurpose purpose, IEnumerable<TransactionItem> transactions)
    {
      bool cachedResult = HasAnyDirtyingTransaction(purpose, transactions);
      return (compileSpecification) => cachedResult;
    }

    /// <summary>
    /// This function is in charge of determining if should an analysis
    /// reflect specific semantic transactions (only external dependency updates)
    /// </summary>
    /// <param name="purpose">transaction's purpose</param>
    /// <param name="transactions">Last transaction after CR done</param>
    /// <returns>True if anaiysis should be done</returns>
    public virtual bool HasAnyDependencyUpdateTransaction(TransactionPurpose purpose, IEnumerable<TransactionItem> transactions)
    {
      // Only external dependency update
      // This override is needed since some Moc supports reflection of external changes while other doesn't
      return IsDependencyUpdateTransaction(transactions);
    }

    #endregion

    #region Moc Compile Functions
    /// <summary>
    /// Initialize the sourceDfir for the Moc.
    /// </summary>
    /// <param name="sourceDfir">The DfirRoot to be initialized</param>
    /// <param name="compileSpecification">The current top level CompileSpecification</param>
    /// <param name="sourceModel">The source model the compile is currently working against</param>
    /// <param name="reflector">The reflector to set on the DfirRoot, if any</param>
    protected internal virtual void InitializeDfirRoot(DfirRoot sourceDfir, CompileSpecification compileSpecification, ICompilableModel sourceModel, MocReflector reflector)
    {
      var compilerService = CompilerService;

      sourceDfir.SetCompileSpecification(compileSpecification);

      var currentRevisionId = compilerService?.GetCurrentSemanticRevisionId(compileSpecification) ?? default;
      var currentDefaultRevisionId = compilerService?.CurrentDefaultSemanticRevisionId ?? default;
      var defaultBuildSpec = compilerService?.DefaultBuildSpec;

      sourceDfir.SetSemanticRevisionId(currentRevisionId);
      sourceDfir.SetDefaultSemanticRevisionId(currentDefaultRevisionId);
      sourceDfir.SetDefaultBuildSpec(defaultBuildSpec);

      // Set the reflector in the DfirRoot
      if (reflector != null)
      {
        sourceDfir.SetReflector(reflector);
      }

      ITargetScopeService targetScopeService = sourceModel.ModelReference.GetOwningTargetScope();
      while ((targetScopeService != null) && targetScopeService.TargetScope.AutomaticallyResolveUp)
      {
        targetScopeService = targetScopeService.Envoy.GetOwningTargetScope();
      }

      sourceDfir.AddResolver(targetScopeService);

      // Add the compile metadata as attributes so that it can be accessed by
      // Moc plugins. Moc plugins can determine if an operation such as "Save" is
      // redundant based on whether the metadata is changed or not.
      SetCompileMetadata(sourceModel, sourceDfir);
    }

    /// <summary>
    /// A predicate used to determine if a transaction should be used to
    /// determine if something should be recompiled.
    /// This method filters out semantic parse and semantic dependency
    /// transactions as they should not trigger a compile of push VI into a moc directly.
    /// </summary>
    /// <param name="transactions">Array of transaction items to filter</param>
    /// <returns>If this transaction should be used as a trigger to compile the moc</returns>
    protected static IEnumerable<TransactionItem> NonLoadSemanticTransactions(IEnumerable<TransactionItem> transactions)
    {
      if (IsParseTransaction(transactions) || IsDependencyUpdateTransaction(transactions))
      {
        // Both parse and semantic dependency transactions are executed during a save as well, resulting in them being semantic transactions.
        // We don't want to recompile the MoC in these case
        return Enumerable.Empty<TransactionItem>();
      }

      else // this is some other type of semantic transaction.
      {
        return transactions.Where(transaction => transaction.Hints.Has(TransactionHints.Semantic));
      }
    }

    protected static bool IsParseTransaction(IEnumerable<TransactionItem> items)
    {
      if (!items.Any())
      {
        return false;
      }

      // Only the first item's parent transaction is checked. This assumes every item in the
      // sequence shares that same parent.
      return items.First().ParentTransaction.HasTag(SourceFileBase.ParseTagName);
    }

    /// <summary>
    /// Determines if the transaction is a semantic dependency transaction. It does so by checking the
    /// first transaction item of the transaction for being a semantic dependency transaction
    /// </summary>
    /// <param name="items">The list of transaction items in the transaction</param>
    /// <returns>True if the transaction is a semantic dependency transaction, false otherwise</returns>
    protected internal static bool IsDependencyUpdateTransaction(IEnumerable<TransactionItem> items)
    {
      // Some transactions have a top level tag transaction item that marks an element as dirty. We don't consider those when
      // determining if the transaction was initiated by a semantic dependency change and should only consider transaction items that are modifying the
      // outer element. If we see updateFromDependency inside a dirty change we dont want to treat it as a source of dirtying, we want to treat it as a dependency.
      if (!items.Any(i => !(i is TagTransactionItem)))
      {
        return false;
      }

      var parent = items.First().ParentTransaction;

      // we need to check if the transaction is of type semantic and tagged with "UpdateFromDependency" in order
      // to determine we are in a dependency update
      return (parent as ITransactionInfo)?.Purpose == TransactionPurpose.Semantic && parent.HasTag(DependencyTargetExportChangedHelpers.UpdateFromDependencyTagName);
    }

    private void SetCompileMetadata(ICompilableModel sourceModel, DfirRoot root)
    {
      // Metadata from every compile metadata provider on the model reference is flattened into one
      // sequence, taken in provider order.
      var metadata = sourceModel.ModelReference.QueryService<ICompileMetadataProvider>().SelectMany(provider => provider.Metadata);
      root.SetCompileMetadata(metadata);
    }
    #endregion
  }
}
