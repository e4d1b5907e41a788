using System;

namespace NationalInstruments.Core.Logging
{
    using NationalInstruments.Core.Logging.Appenders;

    /// <summary>
    /// Extension methods for working with <see cref="IAppender"/> on an <see cref="ILog"/>.
    /// </summary>
    public static class AppenderExtensions
    {
        /// <summary>
        /// Uses an appender for a log until the returned object is disposed; the appender is then unsubscribed, and
        /// disposed if it implements <see cref="IDisposable"/>.
        /// </summary>
        /// <param name="log">The log. Must not be <c>null</c>.</param>
        /// <param name="appender">The appender to use. Must not be <c>null</c>.</param>
        /// <returns>An <see cref="IDisposable"/> that ends the use of the appender.</returns>
        public static IDisposable UseAppender(this ILog log, IAppender appender)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            Verifier.VerifyArgumentIsNotNull(appender, "appender");
            log.LineAppended += appender.LineAppended;
            return new DisposeAction(() =>
            {
                log.LineAppended -= appender.LineAppended;
                (appender as IDisposable)?.Dispose();
            });
        }
    }
}
