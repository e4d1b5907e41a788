using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

#nullable disable
namespace NationalInstruments.Restricted.SourceModel
{
  /// <summary>
  /// Callbacks from <see cref="T:NationalInstruments.SourceModel.BasicCacheService" /> when dependency validation is begun and
  /// completed. All callbacks are done in the User Gateway context.
  /// </summary>
  internal abstract class DependencyValidationCallbacks
  {
    /// <summary>Gets or sets the progress token.</summary>
    /// <value>The progress token.</value>
    public InitializationToken ProgressToken { get; set; }

    /// <summary>Called when this instance is started.</summary>
    /// <param name="underValidation">The under validation.</param>
    public virtual Task OnBeginDependencyValidationAsync(
      NationalInstruments.SourceModel.BasicCacheService underValidation)
    {
      // Each hook returns a task, not void, so that an override can do asynchronous work and a
      // caller can await it. This default hands back a finished task and does nothing.
      return AsyncHelpers.CompletedTask;
    }

    /// <summary>
    /// Called when it is determined that at least one <see cref="T:NationalInstruments.SourceModel.DependencyRecord" /> has been invalidated
    /// and that a search should be initiated to locate invalidated dependencies.
    /// </summary>
    /// <param name="underValidation">The under validation.</param>
    /// <param name="dependencies">The dependencies.</param>
    public virtual Task OnBeginRevalidationAsync(
      NationalInstruments.SourceModel.BasicCacheService underValidation,
      IEnumerable<ISignatureImpactingCachedDependency> dependencies,
      InitializationToken revalidationToken)
    {
      // Overrides can skip this base call, since the default only returns an already completed
      // task. The dependencies and revalidation token passed in go unused here, so a subclass that
      // needs them must read them itself.
      return AsyncHelpers.CompletedTask;
    }

    /// <summary>
    /// Called when a <see cref="T:NationalInstruments.SourceModel.DependencyRecord" /> has been invalidated.
    /// </summary>
    /// <param name="underValidation">The under validation.</param>
    /// <param name="dependency">The dependency.</param>
    public virtual Task OnDependencyInvalidatedAsync(
      NationalInstruments.SourceModel.BasicCacheService underValidation,
      ISignatureImpactingCachedDependency dependency)
    {
      // Returning a completed task lets a caller await this hook once per invalidated dependency
      // without waiting, unless an override does real work.
      return AsyncHelpers.CompletedTask;
    }

    /// <summary>
    /// Called when search for invalidated dependencies completes.
    /// </summary>
    /// <param name="underValidation">The under validation.</param>
    /// <param name="allDependenciesAreValid">
    /// True if a search determined that all cached DependencyRecords are up-to-date.
    /// False otherwise.
    /// </param>
    public virtual Task OnDependencyValidationCompleteAsync(
      NationalInstruments.SourceModel.BasicCacheService underValidation,
      bool allDependenciesAreValid)
    {
      // The default ignores allDependenciesAreValid, so the outcome of the search has effect only
      // in an override that reads it.
      return AsyncHelpers.CompletedTask;
    }
  }
}
