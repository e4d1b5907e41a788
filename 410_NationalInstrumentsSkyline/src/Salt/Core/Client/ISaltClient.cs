using System;
using NationalInstruments.Skyline.Salt.Core.Minions;

namespace NationalInstruments.Skyline.Salt.Core.Client
{
    /// <summary>
    /// Defines the methods, properties, and events used to manage the state of worker systems and to perform actions on them.
    /// </summary>
    public interface ISaltClient : IDisposable
    {
        /// <summary>
        /// Notified when a job have completed 
        /// </summary>
        event EventHandler<JobCompletedEventArgs> JobCompleted;

        /// <summary>
        /// Notified when a job publish a progress report
        /// </summary>
        event EventHandler<JobProgressEventArgs> JobProgress;

        /// <summary>
        /// Notified when a known set of worker systems becomes connected
        /// </summary>
        event EventHandler<MinionConnectedEventArgs> MinionConnected;

        /// <summary>
        /// Notified when a known set of worker systems becomes disconnected
        /// </summary>
        event EventHandler<MinionsDisconnectedEventArgs> MinionsDisconnected;

        /// <summary>
        /// Notified when a known set of worker systems's packages have been updated
        /// </summary>
        event EventHandler<PackagesChangedEventArgs> PackagesChanged;

        /// <summary>
        /// Notified when a known set of worker systems's feeds have been updated
        /// </summary>
        event EventHandler<FeedsChangedEventArgs> FeedsChanged;

        /// <summary>
        /// Notified when a known set of worker systems's grains have been updated
        /// </summary>
        event EventHandler<GrainsChangedEventArgs> GrainsChanged;

        /// <summary>
        /// Notified when a known set of worker systems's sysapi info have been updated
        /// </summary>
        event EventHandler<SysapiInfoChangedEventArgs> SysapiInfoChanged;

        /// <summary>
        /// Notified when a known set of worker systems's network settings have been updated
        /// </summary>
        event EventHandler<NetworkSettingsChangedEventArgs> NetworkSettingsChanged;
    }
}
