using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.Logging
{
    /// <summary>
    /// Receives the log messages of <see cref="NILog"/> at or above the level it registered
    /// with. Messages are delivered on the log's dispatch thread.
    /// </summary>
    public abstract class NILoggerBase
    {
        /// <summary>Gets or sets the key of the logger's registration while it is registered.</summary>
        internal int? RegistrationKey { get; set; }

        /// <summary>
        /// Registers a logger for the messages at or above <paramref name="minimumLevel"/>;
        /// disposing the registration unregisters it. Registering again changes the level.
        /// </summary>
        public static ILoggerRegistration Register(NILoggerBase logger, NILogMessageLevel minimumLevel)
        {
            return NILog.RegisterLogger(logger, minimumLevel);
        }

        internal void Log(NILogMessage message)
        {
            LogCore(message);
        }

        /// <summary>Handles one message.</summary>
        protected abstract void LogCore(NILogMessage message);

        /// <summary>Called when the logger starts receiving messages at a level.</summary>
        protected internal virtual void OnRegister(NILogMessageLevel minimumLevel)
        {
        }

        /// <summary>Called when the logger stops receiving messages at a level.</summary>
        protected internal virtual void OnUnregister(NILogMessageLevel minimumLevel)
        {
        }
    }

    /// <summary>The registration of a logger; disposing it unregisters the logger.</summary>
    public interface ILoggerRegistration : IDisposable
    {
        bool IsRegistered { get; }

        NILoggerBase Logger { get; }

        NILogMessageLevel MinimumLevel { get; }
    }
}
