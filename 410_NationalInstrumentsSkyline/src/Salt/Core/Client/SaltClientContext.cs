/*
 * Bundles what the Salt client code shares: the logger, the message-bus communicator, named
 * configuration sections, and a client and executor that are built only on first use. The
 * constructor reads the "SystemsManagement" section once, gives it to the client factory and
 * derives SaltUser from it. The executor factory receives this context, so the executor reads its
 * own settings through Configuration. Dispose frees only the lazy values that were actually
 * created, and a flag makes later calls do nothing.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Shared.Service;
using NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages;
using NationalInstruments.Skyline.SkylineUtilities;

namespace NationalInstruments.Skyline.Salt.Core.Client
{
    public class SaltClientContext : ISaltClientContext, IDisposable
    {
        /// <summary>
        /// Sections that Configuration searches by name; the list is stored as passed in.
        /// </summary>
        private readonly List<SectionKeyValues> _configuration;
        /// <summary>
        /// Lazy so that Dispose can check IsValueCreated and skip a client that was never built,
        /// rather than creating one just to dispose it.
        /// </summary>
        private Lazy<ISaltClient> _client;
        private Lazy<IExecutor<Salt.Repository.Model.v1.Jobs.JobEntry>> _executor;

        private volatile bool _disposed;
       
        public SaltClientContext(ITraceLogger logger,
            List<SectionKeyValues> configuration, IAmqpServiceCommunicator amqpServiceCommunicator)
        {
            _configuration = configuration;
            Logger = logger;

            // Read once here; the lambda below captures this instance, so the client sees the
            // section as it was at construction.
            var config = Configuration("SystemsManagement");

            _client = new Lazy<ISaltClient>(() => new SaltClient(Logger, config));
            // Handing over this is only used when Executor is first read, after the constructor
            // has finished, so Logger and the configuration are set by then.
            _executor = new Lazy<IExecutor<Salt.Repository.Model.v1.Jobs.JobEntry>>(() => new SaltExecutor(this));

            AmqpServiceCommunicator = amqpServiceCommunicator;

            SecondUnit = TimeSpan.FromSeconds(1);
            SaltUser = ConfigurationParser.GetSaltUser(config);
        }

        public ITraceLogger Logger { get; }
        public ISaltClient Client => _client.Value;
        public IAmqpServiceCommunicator AmqpServiceCommunicator { get; }
        public IExecutor<Salt.Repository.Model.v1.Jobs.JobEntry> Executor => _executor.Value;
        public IServiceSettings Configuration(string section)
        {
            var sectionValue = ConfigurationManagerService.GetSection(_configuration, section);
            // A missing section gives empty settings instead of null, so callers can query it
            // without a null check.
            return sectionValue == null ? new ServiceSettings() : new ServiceSettings(sectionValue);
        }
        public TimeSpan SecondUnit { get; }
        public string SaltUser { get; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                if (_client.IsValueCreated)
                {
                    _client.Value.Dispose();
                }

                if (_executor.IsValueCreated)
                {
                    _executor.Value.Dispose();
                }
            }

            _disposed = true;
        }
    }
}
