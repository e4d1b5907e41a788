/*
 * Holds the Salt client, listener, logger, the Salt API user and a one-second time unit in one
 * shared object, and disposes the client and listener when it is disposed.
 */
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemsManagementService.Infrastructure;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using System;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    public class SaltClientContext : ISaltClientContext
    {
        public SaltClientContext(ISaltClient client, ISaltListener listener, ISettingsProvider settingsProvider, ILogger logger)
        {
            Logger = logger;
            Client = client;
            Listener = listener;
            SecondUnit = TimeSpan.FromSeconds(1);
            // Read once here, so later changes to the settings provider are not seen by this
            // instance.
            SaltUser = settingsProvider.SaltApiUser;
        }

        public ILogger Logger { get; }

        public ISaltClient Client { get; }

        public ISaltListener Listener { get; }

        public TimeSpan SecondUnit { get; }

        public string SaltUser { get; }

        private volatile bool _disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls return early, so the client and listener are disposed at most once on
            // sequential calls.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // The null-conditional calls skip a null client or listener passed to the
                // constructor.
                Client?.Dispose();
                Listener?.Dispose();
            }

            _disposed = true;
        }
    }
}
