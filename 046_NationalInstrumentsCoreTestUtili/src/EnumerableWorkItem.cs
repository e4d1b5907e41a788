/*
 * Steps through a sequence produced by a delegate as a test harness work item, advancing at most
 * one element per pause interval. Each Invoke drives a SleepWorkItem until it reports the interval
 * over, then drops it, calls MoveNext once and marks the item complete when the sequence ends; the
 * yielded values are never read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Silverlight.Testing;
using Microsoft.Silverlight.Testing.Harness;

namespace NationalInstruments.Core.TestUtilities
{
    public class EnumerableWorkItem : WorkItem
    {
        /// <summary>
        /// Time to pause between calls of the work item
        /// </summary>
        public static readonly TimeSpan YieldInterval = TimeSpan.FromMilliseconds(10);

        private Func<IEnumerable<int>> _delegate;
        private IEnumerator<int> _enumerator;
        private SleepWorkItem _sleepItem = null;


        public EnumerableWorkItem(Func<IEnumerable<int>> conditionalMethod)
        {
            _delegate = conditionalMethod;
            _enumerator = _delegate().GetEnumerator();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Capturing the exception is important to report to the host.")]
        public override bool Invoke()
        {
            if (_sleepItem == null)
            {
                _sleepItem = new SleepWorkItem(YieldInterval);
            }

            // A false result is taken as the pause having ended, and the next Invoke then starts a
            // fresh interval.
            if (!_sleepItem.Invoke())
            {
                _sleepItem = null;
                
                if (!_enumerator.MoveNext())
                {
                    this.WorkItemComplete();
                }
            }

            return base.Invoke();
        }
    }
}
