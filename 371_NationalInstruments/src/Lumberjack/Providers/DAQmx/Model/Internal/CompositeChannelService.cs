/*
 * Presents several channel services as one. Most calls go to every wrapped service in order, while
 * names, module, subsystem, PFI line and datasheet identifier come from the first service alone.
 * Configuration transfers go through ActionOnServices, which stops at the first service that
 * reports failure and returns that status. Sample-rate limits are combined so the result fits
 * every service: the highest minimum and the lowest maximum. The composite itself reports no
 * scaling, no resampling and a null synchronization signal, and caches the cDAQ chassis counter
 * answer after the first query.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using NationalInstruments.CBSCommon;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.PefSupervisor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// An implementation of the IChannelService interface that operates on several separate channel services
    /// </summary>
    internal class CompositeChannelService : IChannelService
    {

        /// <summary>
        /// Signature shared by the configuration-transfer lambdas, so ActionOnServices can run any
        /// of them against each service with the same configuration string.
        /// </summary>
        private delegate ConfigurationStatus PerformActionOnService(IChannelService channelService, string configuration);

        /// <summary>
        /// Stored as given. An empty sequence makes every First()-based member throw
        /// InvalidOperationException, while the members that call each service simply do nothing.
        /// </summary>
        private IEnumerable<IChannelService> _services;        
        /// <summary>
        /// Null until CanConnectToCdaqChassisCounters first runs; after that it holds the computed
        /// answer, so the datasheet is queried only once.
        /// </summary>
        private bool? _canConnectToCdaqChassisCounters;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeChannelService"/> class.
        /// </summary>
        public CompositeChannelService(IEnumerable<IChannelService> services)
        {
            _services = services;
        }
        
        /// <inheritdoc />
        public bool SupportsScaling
        {
            get { return false; }
        }

        /// <inheritdoc />
        public bool SupportsResampling
        {
            get { return false; }
        }

        /// <inheritdoc />
        public ProcessingElementSynchronizationSignal SynchronizationSignal
        {
            get { return ProcessingElementSynchronizationSignal.NullSynchronizationSignal; }
        }

        /// <inheritdoc />
        public void InitializeModel( ulong productIdentifier )
        {
            _services.ForEach( s => s.InitializeModel( productIdentifier ) );
        }

        /// <inheritdoc />
        public string ChannelName
        {
            // Identity members read only the first service, so the services after it have no
            // effect on the reported names, module or subsystem.
            get { return _services.First().ChannelName; }
        }

        /// <inheritdoc />
        public string PortName
        {
            get { return _services.First().PortName; }
        }

        /// <inheritdoc />
        public string DeviceName
        {
            get { return _services.First().DeviceName; }
        }

        /// <inheritdoc />
        public string SourceDisplay
        {
            get { return _services.First().SourceDisplay; }
        }
        
        /// <inheritdoc />
        public DAQmxModuleModel ModuleModel
        {
            get { return _services.First().ModuleModel; }
        }

        /// <inheritdoc />
        public ChannelSubsystemModel ChannelSubsystemModel
        {
            get { return _services.First().ChannelSubsystemModel; }
        }

        /// <inheritdoc />
        public bool IsLegacyCounter
        {
            get { return _services.First().IsLegacyCounter; }
        }

        /// <inheritdoc />
        public void ClearErrors( IMessageContext context )
        {
            _services.ForEach( c => c.ClearErrors( context ) );
        }

        /// <inheritdoc />
        public bool SetConfigurationErrorIfNeeded( IMessageContext context )
        {
            var anyErrors = false;
            // The non-short-circuiting |= still asks every service after one reports an error, so
            // each service sets its own error. The result is true if any service reported one, and
            // false when there are no services.
            _services.ForEach( c => anyErrors |= c.SetConfigurationErrorIfNeeded( context ) );
            return anyErrors;
        }

        /// <inheritdoc />
        public void ConfigureScale(JsonScaleConfigurationBuilder configurationBuilder)
        {
            _services.ForEach(c => c.ConfigureScale(configurationBuilder));
        }

        /// <inheritdoc />
        public bool IsCompatible( IChannelService otherService )
        {
            // True only when every wrapped service accepts the other service; with no services,
            // All returns true.
            return _services.All( c => c.IsCompatible( otherService ) );
        }

        /// <inheritdoc />
        public void ConfigureChannel( IDaqTask task )
        {
            _services.ForEach( c => c.ConfigureChannel( task ) );
        }

        /// <inheritdoc />
        public void ConfigureTiming( IDaqTask task, double sampleRate )
        {
            _services.ForEach( c => c.ConfigureTiming( task, sampleRate ) );
        }

        /// <inheritdoc />
        public void QueryChannel( IDaqTask task )
        {
            _services.ForEach( c => c.QueryChannel( task ) );
        }

        /// <inheritdoc />
        public void UpdateSource( string oldDeviceName, string newDeviceName )
        {
            _services.ForEach( c => c.UpdateSource( oldDeviceName, newDeviceName ) );
        }

        /// <inheritdoc />
        public void Unconfigure()
        {
            _services.ForEach( c => c.Unconfigure() );
        }

        /// <inheritdoc />
        public ConfigurationStatus CanReceiveChannelConfiguration( string configuration )
        {
            // Each service checks the same configuration text in order, and the first failed check
            // ends the loop with its status.
            return ActionOnServices( configuration, (service, config) => service.CanReceiveChannelConfiguration( configuration ) );
        }

        /// <inheritdoc />
        public string CopyChannelConfiguration()
        {
            // Each service's copied configuration is appended in service order, with no separator
            // between them.
            var config = string.Empty;

            foreach( var service in _services )
            {
                config += service.CopyChannelConfiguration();
            }

            return config;
        }

        /// <inheritdoc />
        public double MinimumSampleRate
        {
            get
            {
                // NaN and infinite rates are ignored; for example, rates 10, NaN and 50 give 50,
                // and no finite rate gives 0.
                return _services.Select(s => s.MinimumSampleRate).Where(r => !r.IsNanOrInfinity()).MaxOrDefault(0);
            }
        }

        /// <inheritdoc />
        public double MaximumSampleRate
        {
            get
            {
                // Takes the lowest finite maximum so the rate suits every service; for example,
                // 100, Infinity and 20 give 20, and no finite rate gives PositiveInfinity.
                return _services.Select(s => s.MaximumSampleRate).Where(r => !r.IsNanOrInfinity()).MinOrDefault(Double.PositiveInfinity);
            }
        }

        /// <inheritdoc />
        public ConfigurationStatus ReceiveChannelConfiguration( string configuration, bool publishAliasUpdate  )
        {
            // Services before a failing one have already received the configuration; services
            // after it are not called.
            return ActionOnServices( configuration, (service, config) => service.ReceiveChannelConfiguration( configuration, publishAliasUpdate ) );
        }

        /// <inheritdoc />
        public ConfigurationStatus CanReassignChannelConfiguration(string configuration)
        {
            return ActionOnServices(configuration, (service, config) => service.CanReassignChannelConfiguration(config));
        }

        /// <inheritdoc />
        public HardwareIdentifier GetFullHardwareIdentifierForDatasheet(ulong productIdentifier, uint connectorNumber)
        {
            return _services.First().GetFullHardwareIdentifierForDatasheet(productIdentifier, connectorNumber);
        }
        
        private ConfigurationStatus ActionOnServices( string configuration, PerformActionOnService serviceAction )
        {
            // Walks the services in order and returns at once on a failed status. With three
            // services where the second fails, the third is never called and the second's status
            // comes back. If all succeed, or there are no services, the shared success status is
            // returned.
            foreach (var service in _services)
            {
                var status = serviceAction(service, configuration);
                if (!status.Success)
                {
                    return status;
                }
            }

            return ConfigurationStatus.ConfigurationSucceeded;
        }

        /// <inheritdoc />
        public bool CanConnectToCdaqChassisCounters()
        {
            if (!_canConnectToCdaqChassisCounters.HasValue)
            {
                // ModuleModel comes from the first service, so the cached answer reflects only
                // that module's datasheet.
                _canConnectToCdaqChassisCounters = ModuleModel.DatasheetForCdaqChassisCounters.CanConnectToCdaqChassisCounters();
            }

            return _canConnectToCdaqChassisCounters ?? false;
        }

        /// <inheritdoc />
        public bool TryGetPfiLineNumber(out int pfiLineNumber)
        {
            return _services.First().TryGetPfiLineNumber(out pfiLineNumber);
        }

    }

}
