/*
 * Tracks how many distribution builds are running and withholds all envoy permissions while any of
 * them runs. BuildStarted increments a shared counter, records the build's cancellation source and
 * subscribes to its progress token. BuildProgressed decrements the counter when that token reports
 * completion or cancellation, then unsubscribes. PropertyChanged for Permissions is raised only
 * when the count moves between zero and one. On model closing, the recorded cancellation sources
 * are cancelled and the list is emptied.
 */
namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel.Envoys;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Threading;
    using NationalInstruments;
 
    /// <summary>
    /// Service used to track the state of a distributions build.
    /// </summary>
    internal class DistributionBuildMonitorService : EnvoyService, IEnvoyPermissions, INotifyPropertyChanged
    {
        /// <summary>
        /// Number of builds started but not yet completed or cancelled; it is changed only through
        /// Interlocked, so concurrent starts and finishes agree on the zero and one transitions.
        /// </summary>
        private int _buildsInProgress = 0;
        /// <summary>
        /// Weak references let a cancellation source be collected after its build ends; entries are
        /// removed only when the model closes.
        /// </summary>
        readonly List<WeakReference> _cancellationTokenSources     = new List<WeakReference>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Example: with two builds running, Permissions stays None until both tokens report
        /// Completed or Cancelled.
        /// </summary>
        public EnvoyPermissions Permissions
         => this.BuildInProgress ?
            FlagsObject<EnvoyPermissions>.None :
            SupportedPermissions;

        public EnvoyPermissions SupportedPermissions => EnvoyPermissions.Standard;

        public bool BuildInProgress => _buildsInProgress > 0;

        public void BuildStarted(CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            // Only fire the property changed event if we have transitioned to the building state.
            if (Interlocked.Increment(ref _buildsInProgress) == 1)
                OnPropertyChanged(nameof(Permissions));

            _cancellationTokenSources.Add(new WeakReference(cancellationTokenSource));
            progressToken.Progressed += BuildProgressed;
        }

        private void BuildProgressed(object sender, ProgressTokenEventArgs progressTokenEventArgs)
        {
            var progressToken = sender as ProgressToken;
            if (progressToken == null || progressTokenEventArgs == null)
                return;
                
            switch (progressTokenEventArgs.ProgressType)
            {
                case ProgressType.Completed:
                case ProgressType.Cancelled:
                    // Only fire the property changed event if we have transitioned to NOT building.
                    if (Interlocked.Decrement(ref _buildsInProgress) == 0)
                        OnPropertyChanged(nameof(Permissions));
                    // Unsubscribing here means a later Completed or Cancelled from the same token
                    // does not decrement the counter a second time.
                    progressToken.Progressed -= BuildProgressed;
                    return;
            }
        }

        protected override void OnModelClosing(Envoy associatedEnvoy)
        {
            // ToList takes a snapshot of the sources before each one is cancelled.
            foreach (var cancellationTokenSource in _cancellationTokenSources.GetAlive<CancellationTokenSource<CompileCancellationToken>>().ToList())
            {
                cancellationTokenSource?.Cancel();
            }

            // All entries are dropped here, but the build counter is left unchanged.
            _cancellationTokenSources.Clear();
            base.OnModelClosing(associatedEnvoy);
        }

        private void OnPropertyChanged(string propertyName)
          => this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
