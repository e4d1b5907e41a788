using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Collections;
using NationalInstruments.LabVIEW.ExecutionFramework;
using NationalInstruments.SourceModel.Design;
using System.Runtime.InteropServices;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.CoreRuntime
{
    /// <summary>
    /// VIs and functions for debugging and logging.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification="TODO")]
    [Library("VI\\.Lib")]
    public static class Diagnostics
    {
        /// <summary>
        /// Returns a call chain. The top of the array is the current call, and the bottom is the top caller.
        /// </summary>
        /// <returns>A string array of VI names, with the top call at the top of the array.</returns>
        [VirtualInstrument("Call\\ Chain")]
        [Parameter("call chain")]
        public static string[] GetCallChain()
        {
            // Entry 0 is the current VI, so the result runs from the callee up to the top caller.
            IDataContext[] callStack = ExecutionContextManager.GetCallStack();
            string[] result = new string[callStack.Length];

            for (int i = 0; i < callStack.Length; i++)
            {
                result[i] = callStack[i].Name;
            }
            
            return result;
        }

        /// <summary>
        /// Retained for compatibility with older utility VIs. Do not use for new development.
        /// </summary>
        /// <param name="message">An object which can be displayed as a string.</param>
        [VirtualInstrument("Log\\ Message"), Obsolete("Use \"Log to Output Pane\" instead.")]
        public static void LogMessage([In] object message)
        {
            LogToOutputWindow(message);
        }

        /// <summary>
        /// Logs a message to the output pane of the debug host. VIs in the call stack will preface the message.
        /// </summary>
        /// <param name="message">An object which can be displayed as a string.</param>
        [VirtualInstrument("Log\\ to\\ Output\\ Pane")]
        public static void LogToOutputWindow([In] object message)
        {
            // CreateMessage reads the caller's call stack, so it must run on this thread and not
            // inside the UI delegate.
            string fullMessage = CreateMessage(message);

            // Flood suppression -- we throttle messages that are too numerous
            if (_logFloodReducer.Wait())
            {
                // Signal runs only after the message is written, so no more than 50 messages wait
                // on the dispatcher. A Wait that returns false because the run aborted drops the
                // message.
                ExecutionHelper.UIDispatcher.BeginInvoke((Action)(() =>
                    {
                        DebugHostSupport.LogMessage(new DebugMessage(null, DebugMessageSeverity.Info, fullMessage));
                        _logFloodReducer.Signal();
                    }));
            }
        }

        /// <summary>
        /// Displays an assert message to the user through a dialog.
        /// </summary>
        /// <param name="message">An object which can be displayed as a string.</param>
        /// <param name="assertion">If this is true, the dialog is not shown.</param>
        [VirtualInstrument("Display\\ Debug\\ Assert")]
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Neededforcompiler")]
        public static void DisplayDebugAssert(object message, [Parameter("assertion (F)")] bool assertion)
        {
            if (assertion)
            {
                return;
            }

            // The semaphore allows only one assert dialog at a time, and _assertResult and
            // _assertDone are shared on that basis. Index 1 means the run is aborting, and the
            // assert is skipped without a dialog.
            int index = WaitHandle.WaitAny(new WaitHandle[] { _assertSemaphore, ExecutionContextManager.GetCurrentRunContext().AbortEvent });
            
            if (index == 0)
            {
                string fullMessage = CreateMessage(message);

                ExecutionHelper.UIDispatcher.BeginInvoke((Action)(() =>
                {
                    DebugHostSupport.DisplayDebugAssert(
                        fullMessage,
                        parameter => // Callback to get the return result back from UI thread
                        {
                            _assertResult = parameter;
                            _assertDone.Set();
                        });
                }));

                // This blocks the VI's thread until the user answers. The callback runs on the UI
                // thread.
                _assertDone.WaitOne();

                if (_assertResult == DebugAssertResult.Abort)
                {
                    ExecutionContextManager.GetCurrentRunContext().Abort(new AbortVIException());
                }

                // It is released before the abort check below, so a throw never leaves later
                // asserts waiting.
                _assertSemaphore.Set();

                // We want to abort execution of this thread on abort event if the return value was set to continue.
                if (ExecutionContextManager.GetCurrentRunContext().Aborting)
                {
                    throw new AbortVIException();
                }
            }
        }

        /// <summary>
        /// Returns the current VI name and the object, separated by ": ", as a string. A trailing newline is removed.
        /// </summary>
        /// <param name="obj">An object which can be displayed as a string.</param>
        /// <returns>A string.</returns>
        private static string CreateMessage(object obj)
        {
            // Entry 0 of the call stack is the VI doing the logging.
            string name = ExecutionContextManager.GetCallStack()[0].Name;
            // The data is capped at 2048 characters before the VI name is put in front.
            string data = DataToDisplayString(obj, 2048);

            // Avoid multiple allocations while getting the message together
            StringBuilder fullMessage = new StringBuilder(name.Length + data.Length + 5);

            // Strip a trailing newline from the data, if there is one.
            fullMessage.Append(name).Append(": ").Append(data);
            // Only one trailing newline is removed. Checking data is enough because it ends the
            // builder. Example: "x" plus a newline, logged from "Main", gives "Main: x".
            if (data.EndsWith(Environment.NewLine, StringComparison.Ordinal))
            {
                int new_line_length = Environment.NewLine.Length;
                fullMessage.Remove(fullMessage.Length - new_line_length, new_line_length);
            }

            return fullMessage.ToString();
        }

        /// <summary>
        /// Formats a value within a budget of maxLength characters. Arrays become "[dims] {...}",
        /// other sequences become "{a, b}", strings are treated as scalars, and null becomes "[not
        /// a reference]".
        /// </summary>
        public static string DataToDisplayString(object data, int maxLength)
        {
            Array asArray = data as Array;
            if (asArray != null)
            {
                // Arrays are shown as their dimensions followed by nested, comma-separated values.
                StringBuilder ret = new StringBuilder("[");
                int[] indices = new int[asArray.Rank];
                for (int i = 0; i < asArray.Rank; i++)
                {
                    // The header lists the length of every dimension, so a 2 by 3 array starts
                    // with "[2, 3] ".
                    ret.Append((i == 0 ? string.Empty : ", ") + asArray.GetLength(i));
                    indices[i] = 0;
                }
                ret.Append("] ");

                ArrayElementsToDisplayString(ret, asArray, 0, indices, maxLength);

                return ret.ToString();
            }

            IEnumerable asEnum = data as IEnumerable;
            if (asEnum != null && !(data is string /* string inherits IEnumerable*/))
            {
                StringBuilder ret = new StringBuilder("{");
                bool first = true;
                foreach (var item in asEnum)
                {
                    if (!first)
                    {
                        ret.Append(", ");
                    }
                    first = false;

                    // Six characters are held back for ", ...}" so a cut-off sequence can still be
                    // closed.
                    bool need_more_space = AppendElementString(ret, item, maxLength - 6);
                    if (!need_more_space)
                    {
                        ret.Append("...");
                        break;
                    }
                }
                ret.Append("}");

                return ret.ToString();
            }
            else
            {
                string str = data == null ? "[not a reference]" : data.ToString();

                if (str.Length > maxLength)
                {
                    // Example: maxLength 10 and a 15-character string give its first 7 characters
                    // plus "...". A limit of 3 or less leaves no room for text, so the result is
                    // empty.
                    return maxLength > 3 ? (str.Substring(0, maxLength - 3) + "...") : string.Empty;
                }
                else
                {
                    return str;
                }
            }
        }

        /// <summary>
        /// Recursively iterates over an array, constructing a string representation. In the case where
        /// the length of the resulting string would pass maxLength, it stops, adds a "...", and
        /// closes the string.
        /// </summary>
        /// <param name="display">The string builder.</param>
        /// <param name="array">The array we are processing.</param>
        /// <param name="dimension">What dimension we are currently on (depth of recursion)</param>
        /// <param name="indices">An array of ints that the recursive call chain agree to live in. We could, in the
        /// alternative, allocate an array each time we recurse. I opt for reusing an array as
        /// long as the callers agree not to read from it.</param>
        /// <param name="maxLength">The maximum number of characters in the final string
        /// representation of the array.</param>
        /// <returns>False if there was no room to open this dimension; it is then up to the caller
        /// to deal with closing the string brace and, perhaps, adding "...".</returns>
        private static bool ArrayElementsToDisplayString(StringBuilder display, Array array, int dimension, int[] indices, int maxLength)
        {
            // Open brace for the current dimension we are recursing over
            if (maxLength - display.Length <= 5)
            {
                // If we couldn't even add enough data to compress this string to an acceptable gist,
                // don't add anything and cut here.
                return false;
            }

            // This is reached only with more than five characters left, enough for "{...}".
            display.Append("{");

            int numAtThisDimension = array.GetLength(dimension);

            bool recursingImmediately = dimension == array.Rank - 1;
            for (int i = 0; i < numAtThisDimension; i++)
            {
                indices[dimension] = i;

                if (i != 0)
                {
                    display.Append(", ");
                }
                bool lastIteration = i + 1 == numAtThisDimension;
                // Each element except the last must leave six characters for ", ...}". The last
                // needs only its closing brace.
                int maxLengthNeededToBeLast = lastIteration ? 1 : 6;

                bool onComplete;
                if (recursingImmediately)
                {
                    onComplete = AppendElementString(display, array.GetValue(indices), maxLength - maxLengthNeededToBeLast);
                }
                else
                {
                    onComplete = ArrayElementsToDisplayString(display, array, dimension + 1, indices, maxLength - maxLengthNeededToBeLast);
                }

                // A child that did not fit gets "..." here, and this dimension still closes its
                // brace, so the output stays balanced.
                if (!onComplete)
                {
                    display.Append("...");
                    break;
                }
            }

            display.Append("}");
            // The slot is left at zero, and the next sibling call sets it again before reading.
            indices[dimension] = 0;
            return true;
        }

        /// <summary>
        /// Appends an element to a display string if it fits.
        /// </summary>
        /// <param name="display">The string builder.</param>
        /// <param name="element">The element.</param>
        /// <param name="maxLength">The maximum string length the string builder may be when this function exits.</param>
        /// <returns>True if the element fit.</returns>
        private static bool AppendElementString(StringBuilder display, object element, int maxLength)
        {
            string elementStr = element as string;
            // maxLength limits the whole builder, so the element gets whatever is left of it.
            int remainingLength = maxLength - display.Length;
            if (elementStr != null)
            {
                if (elementStr.Length + 2 /*quotes*/ > remainingLength)
                {
                    // Below five characters there is no room for two quotes, "..." and any text.
                    // Example: 12 left and a 20-character string give a quote, 7 characters, a
                    // quote and "...", which is 12.
                    if (remainingLength < 5)
                    {
                        return false;
                    }
                    else
                    {
                        // strings are quoted
                        elementStr = "\"" + elementStr.Substring(0, remainingLength - 5) + "\"...";
                    }
                }
                else
                {
                    elementStr = "\"" + element.ToString() + "\"";
                }
            }
            else
            {
                // Non-string elements recurse with only the remaining space as their limit.
                elementStr = DataToDisplayString(element, remainingLength);
            }

            if (elementStr.Length <= remainingLength)
            {
                display.Append(elementStr);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// It starts signalled and auto-resets, so it works as a lock that the first assert takes
        /// without waiting.
        /// </summary>
        private static AutoResetEvent _assertSemaphore = new AutoResetEvent(true);
        private static DebugAssertResult _assertResult = DebugAssertResult.Continue;
        private static AutoResetEvent _assertDone = new AutoResetEvent(false);

        // These two objects control the flood reducer code. We use flood reduction to manage
        // (and be resilient to) bad data hurting performance; for instance, infinite logging.
        // Each successful Wait() must be paired with a Signal() once the throttled work is done.
        //
        // It is still somewhat expensive to classify a message as flood (which we have to before
        // continuing on) so this mechanism should only be applied to rapidly-called areas of code.
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="TODO")]
        private static OperationThrottle _notifyFloodReducer = new OperationThrottle(10);
        /// <summary>
        /// Log calls beyond 50 in flight block until the UI thread has written earlier ones.
        /// </summary>
        private static OperationThrottle _logFloodReducer = new OperationThrottle(50);
    }
}
