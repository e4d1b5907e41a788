using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
  /// <summary>
  /// A service that tracks whether or not a build is currently in progress in the document, and provides that information to the UI
  /// </summary>
  internal class DistributionBuildMonitorService : EnvoyService, ILockDocument, INotifyPropertyChanged
  {
    /// <summary>
    /// Weak references, so tracking a build's cancellation source does not keep that source alive
    /// after the build ends. Sources already collected are skipped when the model closes.
    /// </summary>
    private readonly List<WeakReference> _cancellationTokenSources = new List<WeakReference>();
    /// <summary>
    /// Number of builds in progress. The document counts as locked while this is above zero, so
    /// overlapping builds keep it locked until the last one ends.
    /// </summary>
    private int _buildsInProgress;

    /// <inheritdoc />
    public event PropertyChangedEventHandler PropertyChanged;

    /// <inheritdoc />
    public bool IsLocked
    {
      get { return _buildsInProgress > 0; }
    }

    /// <inheritdoc />
    public bool CanDeleteLockedDocument
    {
      get { return !IsLocked; }
    }

    /// <inheritdoc />
    public bool CanRenameLockedDocument
    {
      get { return !IsLocked; }
    }

    /// <inheritdoc />
    public bool CanMoveLockedDocument
    {
      get { return !IsLocked; }
    }

    /// <summary>
    /// Gets whether or not the associated distribution model has a build in progress
    /// </summary>
    public bool BuildInProgress
    {
      get { return _buildsInProgress > 0; }
    }

    /// <summary>
    /// Callback to inform the service that the document has begun building
    /// </summary>
    /// <param name="cancellationTokenSource">The cancellation token source this build is associated with</param>
    /// <param name="progressToken">The progress token being used by the build</param>
    public void BuildStarted(CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
    {
      // Only the step from zero to one raises the change, so a second overlapping build does not
      // notify again.
      if (Interlocked.Increment(ref _buildsInProgress) == 1)
      {
        OnPropertyChanged("IsLocked");
      }

      _cancellationTokenSources.Add(new WeakReference(cancellationTokenSource));
      progressToken.Progressed += BuildProgressed;
    }

    /// <summary>
    /// Events whose sender or arguments are not the expected progress types are ignored.
    /// </summary>
    private void BuildProgressed(object sender, EventArgs e)
    {
      ProgressToken progressToken = sender as ProgressToken;
      ProgressToken.ProgressTokenEventArgs args = e as ProgressToken.ProgressTokenEventArgs;

      if ((progressToken == null) || (args == null))
      {
        return;
      }

      switch (args.ProgressType)
      {
        case ProgressToken.ProgressType.EndSubtask:
        case ProgressToken.ProgressType.EndTask:
          // Only the step back to zero raises the change. The handler is then detached, so this
          // token's later progress events are no longer counted.
          if (Interlocked.Decrement(ref _buildsInProgress) == 0)
          {
            OnPropertyChanged("IsLocked");
          }

          progressToken.Progressed -= BuildProgressed;
          break;
      }
    }

    /// <inheritdoc />
    protected override void OnModelClosing(Envoy associatedEnvoy)
    {
      // Cancel any outstanding cancellation token sources; otherwise, our build may continue to run after the project has been closed
      foreach (var englobedSource in _cancellationTokenSources.GetAlive<CancellationTokenSource<CompileCancellationToken>>().ToList())
      {
        // Only sources still alive at close are cancelled.
        var source = englobedSource;
        source?.Cancel();
      }

      // Cancelled sources are dropped so they are neither held nor cancelled a second time.
      _cancellationTokenSources.Clear();
      base.OnModelClosing(associatedEnvoy);
    }

    private void OnPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
