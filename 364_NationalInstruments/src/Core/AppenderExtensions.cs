using System;
using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Extensions methods for working with <see cref="IAppender"/>.
    /// </summary>
    public static class AppenderExtensions
    {
        /// <summary>
        /// Use an appender for a particular logger.
        /// </summary>
        /// <remarks>
        /// The resulting <see cref="IDisposable"/> must be disposed for the appender
        /// to be unregistered from the log.
        ///
        /// The <see cref="IAppender"/> will also be disposed, if it implements
        /// <see cref="IDisposable"/>.
        ///
        /// This allows you to scope your use of an IAppender to a specific lifetime.
        /// </remarks>
        /// <param name="log">The log. Must not be <c>null</c>.</param>
        /// <param name="appender">The appender to use. Must not be <c>null</c>.</param>
        /// <returns>An <see cref="IDisposable"/> used to manage the lifetimes of the appender.</returns>
        public static IDisposable UseAppender(this CoreEventLog log, IAppender appender)
        {
            // Both arguments are checked before anything subscribes, so a bad argument leaves the
            // log unchanged.
            Verifier.VerifyArgumentIsNotNull(log, "log");
            Verifier.VerifyArgumentIsNotNull(appender, "appender");
            // The handler stays subscribed until the returned object is disposed, and the log's
            // event keeps the appender alive until then.
            log.LineAppended += appender.LineAppended;
            return new DisposeAction(() =>
            {
                // The handler is removed before Dispose is called, so a disposed appender no
                // longer receives lines through this subscription.
                log.LineAppended -= appender.LineAppended;
                if (appender is IDisposable)
                {
                    (appender as IDisposable).Dispose();
                }
            });
        }

        /// <summary>
        /// Use an error appender for a particular logger.
        /// </summary>
        /// <remarks>
        /// The resulting <see cref="IDisposable"/> must be disposed for the appender
        /// to be unregistered from the log.
        ///
        /// The <see cref="IReportErrorAppender"/> will also be disposed, if it implements
        /// <see cref="IDisposable"/>.
        ///
        /// This allows you to scope your use of an IReportErrorAppender to a specific lifetime.
        /// </remarks>
        /// <param name="log">The log. Must not be <c>null</c>.</param>
        /// <param name="appender">The appender to use. Must not be <c>null</c>.</param>
        /// <returns>An <see cref="IDisposable"/> used to manage the lifetimes of the appender.</returns>
        public static IDisposable UseReportErrorAppender(this CoreEventLog log, IReportErrorAppender appender)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            Verifier.VerifyArgumentIsNotNull(appender, "appender");
            // This subscribes to ErrorReported only; LineAppended is not involved here.
            log.ErrorReported += appender.ErrorReported;
            return new DisposeAction(() =>
            {
                // The handler is removed first, so the appender is not called while it is being
                // disposed.
                log.ErrorReported -= appender.ErrorReported;
                if (appender is IDisposable)
                {
                    (appender as IDisposable).Dispose();
                }
            });
        }

        /// <summary>
        /// Temporarily use an appender.
        /// </summary>
        /// <remarks>
        /// The resulting <see cref="IDisposable"/> must be disposed for the appender
        /// to be unregistered from the log. The appender itself is not disposed.
        /// </remarks>
        /// <param name="log">The log. Must not be <c>null</c>.</param>
        /// <param name="appender">The appender to use. Must not be <c>null</c>.</param>
        /// <returns>An <see cref="IDisposable"/> used to manage the lifetimes of the appender.</returns>
        public static IDisposable TemporarilyUseAppender(this CoreEventLog log, IAppender appender)
        {
            Verifier.VerifyArgumentIsNotNull(log, "log");
            Verifier.VerifyArgumentIsNotNull(appender, "appender");

            // The caller owns the appender's lifetime; disposing the returned object only
            // unsubscribes it.
            log.LineAppended += appender.LineAppended;
            return new DisposeAction(() =>
            {
                log.LineAppended -= appender.LineAppended;
            });
        }
    }
}
