/*
 * Counts log lines accepted by a filter while attached to a log, and on disposal adds a failure
 * message to a caller-owned list if the count is wrong. Each accepted entry is also added to a
 * caller-owned whitelist, so the owner can exclude those entries from its own error report; only
 * lines appended before Dispose are counted.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Core.TestUtilities
{
    using NationalInstruments.Core.Logging;
    using NationalInstruments.Core.Logging.Appenders;

    internal class ExpectWriteLinesAppender : IAppender, IDisposable
    {
        private readonly int _expectedMatches;
        private readonly string _failureMessage;
        private readonly Func<LineAppendedEventArgs, Boolean> _filter;
        private readonly List<string> _finalRecordedFailures;
        private readonly List<LoggingEventArgs> _whiteListedEvents;
        private readonly object _syncLock = new object();

        private int _matches;

        public ExpectWriteLinesAppender(Func<LineAppendedEventArgs, Boolean> filter, int expectedMatches, string failureMessage,
            List<string> finalRecordedFailures, List<LoggingEventArgs> whiteListedEvents)
        {
            Verifier.VerifyArgumentIsNotNull(filter, "filter");
            Verifier.VerifyArgumentIsNotNullOrEmpty(failureMessage, "failureMessage");
            Verifier.VerifyArgumentIsNotNull(finalRecordedFailures, "finalRecordedFailures");
            Verifier.VerifyArgumentIsNotNull(whiteListedEvents, "whiteListedEvents");

            _filter = filter;
            _expectedMatches = expectedMatches;
            _failureMessage = failureMessage;
            _finalRecordedFailures = finalRecordedFailures;
            _whiteListedEvents = whiteListedEvents;
        }

        #region IAppender implementation
        public void LineAppended(Object sender, LineAppendedEventArgs entry)
        {
            // The outer lock keeps filter calls and the counter consistent when lines arrive on
            // several threads. The inner lock uses the whitelist itself as the monitor, matching
            // the owner's locking of that shared list.
            lock (_syncLock)
            {
                if (_filter(entry))
                {
                    _matches++;
                    lock (_whiteListedEvents)
                    {
                        _whiteListedEvents.Add(entry);
                    }
                }
            }
        }
        #endregion

        #region IDisposable implementation
        public void Dispose()
        {
            // A negative expectation means at least one match: with -1, zero matches records a
            // failure and any positive count passes. Otherwise the count must be exact, so
            // expecting 2 and seeing 3 records "<3> events logged, expected <2>".
            if (_expectedMatches < 0)
            {
                if (_matches <= 0)
                {
                    _finalRecordedFailures.Add("ExpectWriteLines  ->  <0> events logged, expected at least one: " + _failureMessage);
                }
            }
            else
            {
                if (_matches != _expectedMatches)
                {
                    _finalRecordedFailures.Add(
                        String.Format("ExpectWriteLines  ->  <{0}> events logged, expected <{1}>: {2}", _matches, _expectedMatches,
                            _failureMessage));
                }
            }
        }
        #endregion
    }
}
