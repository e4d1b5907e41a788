/*
 * Runs a test delegate and calls a second delegate only when the first one ends by throwing, and
 * the exception still reaches the caller afterward.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core.Logging;
using Assert = Microsoft.VisualStudio.TestTools.UnitTesting.Assert;
using TestMethod = Microsoft.VisualStudio.TestTools.UnitTesting.TestMethodAttribute;
using ClassInitialize = Microsoft.VisualStudio.TestTools.UnitTesting.ClassInitializeAttribute;
using ClassCleanup = Microsoft.VisualStudio.TestTools.UnitTesting.ClassCleanupAttribute;

namespace NationalInstruments.Core.TestUtilities
{
    /// <summary>
    /// Runs a test action and invokes an abort action if the test action does not complete successfully.
    /// </summary>
    public class AbortableTest
    {
        private Action _testAction;
        private Action _onAbort;

        public AbortableTest(Action testAction, Action onAbort)
        {
            _testAction = testAction;
            _onAbort = onAbort;
        }

        public void Run()
        {
            var completedSuccessfully = false;
            try
            {
                _testAction();
                // The flag is set only after the test action returns, so any exception leaves it
                // false. The finally block below then runs the abort action before the exception
                // propagates, while a normal return skips it.
                completedSuccessfully = true;
            }
            finally
            {
                if (!completedSuccessfully)
                {
                    _onAbort();
                }
            }
        }
    }
}
