/*
 * Drives a native C debugger by turning each debugging operation into a one-line text command sent
 * over an IDebuggerConnection. Simple commands go through SendAndWaitForResponse, which returns a
 * success flag. Queries go through SendAndWaitWithCallback: a filter lambda picks the message
 * types of interest, and a handler lambda copies them into a local that the method then returns.
 * Dispose nulls the connection, and every public method afterwards hits its null check. Depending
 * on the method, that check returns quietly, returns false or null, or throws
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Utility object for making C debugger queries/requests
    /// </summary>
    internal sealed class NativeDllDebugger : INativeDebugger, IDisposable
    {
        /// <summary>
        /// Guards Dispose so that calling it a second time does nothing.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Set to null by Dispose; the "not connected" branches in the methods below depend on this
        /// field being null after disposal.
        /// </summary>
        private IDebuggerConnection _connection;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connection">Connection to debugger</param>
        public NativeDllDebugger(IDebuggerConnection connection)
        {
            // The connection is stored as given, and no null check is made here.
            _connection = connection;
        }

        #region IDisposable

        /// <summary>
        /// Disposes the debugger connection.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                _connection.Dispose();
                // Clearing the reference makes later breakpoint, stepping and query calls take
                // their disconnected branches.
                _connection = null;

                _disposed = true;
            }
        }
        #endregion

        /// <inheritdoc />
        public event EventHandler<DebugMessageEventArgs> MessageReceived
        {
            // Handlers are attached straight to the connection's event, so this class keeps no
            // list of subscribers.
            add { _connection.MessageReceived += value; }
            remove { _connection.MessageReceived -= value; }
        }

        /// <summary>
        /// Sends the message text exactly as given and discards the connection's success result.
        /// </summary>
        internal void RawSend(string msg)
        {
            _connection.SendAndWaitForResponse(msg);
        }

        /// <inheritdoc/>
        public bool CreateBreakpoint(int id, string sourceFile, int line)
        {
            // Builds a "file:line" position; for example ("main.c", 12) becomes "main.c:12".
            string sourcePosition = SourcePositionString(sourceFile, line);
            if (_connection == null)
            {
                return false;
            }

            // Returns the connection's success flag for the "set breakpoint" command, or false
            // when disconnected.
            return ConnectionSetBreakpoint(sourcePosition, id);
        }

        /// <inheritdoc/>
        public void ClearBreakpoint(int id)
        {
            ConnectionClearBreakpoint(id);
        }

        /// <inheritdoc/>
        public void EnableBreakpoint(int id)
        {
            // Enabling a breakpoint is sent as "notify breakpoint <id>".
            ConnectionEnableBreakpoint(id);
        }

        /// <inheritdoc/>
        public void DisableBreakpoint(int id)
        {
            // Disabling a breakpoint is sent as "ignore breakpoint <id>".
            ConnectionDisableBreakpoint(id);
        }

        /// <inheritdoc/>
        public void MoveBreakpoint(int id, string sourceFile, int newLine)
        {
            // No separate connection check is needed, because ConnectionSetBreakpoint returns
            // early when disconnected.
            string newPosition = SourcePositionString(sourceFile, newLine);
            // Breakpoints are moved by overwriting the current id
            ConnectionSetBreakpoint(newPosition, id);
        }

        /// <inheritdoc/>
        public void Break()
        {
            // Each run-control command below is sent only while connected, and is a silent no-op
            // otherwise.
            if (_connection != null)
            {
                _connection.SendAndWaitForResponse("break");
            }
        }

        /// <inheritdoc/>
        public void CancelBreak()
        {
            if (_connection != null)
            {
                _connection.SendAndWaitForResponse("cancel break");
            }
        }

        /// <inheritdoc/>
        public void Continue()
        {
            if (_connection != null)
            {
                _connection.SendAndWaitForResponse("continue");
            }
        }

        /// <inheritdoc/>
        public void StepIn()
        {
            if (_connection != null)
            {
                _connection.SendAndWaitForResponse("step into");
            }
        }

        /// <inheritdoc/>
        public void StepOver()
        {
            if (_connection != null)
            {
                // The plain "step" command performs a step over, while "step into" and "step out"
                // are the other two variants.
                _connection.SendAndWaitForResponse("step");
            }
        }

        /// <inheritdoc/>
        public void StepOut()
        {
            if (_connection != null)
            {
                _connection.SendAndWaitForResponse("step out");
            }
        }
        /// <summary>
        /// Constant indicates that <see cref="Evaluate"/> should not change eval_scope.
        /// This is used where global eval scope is valid or evaluate is called while paused.
        /// </summary>
        public const int EvaluateLineNotSpecified = -1;  // line number cannot be negative.

        /// <inheritdoc/>
        public DebuggerValueMessage Evaluate(string expression, string sourceFile = "", int line = EvaluateLineNotSpecified)
        {
            // Stays null when disconnected or when no value message arrives.
            DebuggerValueMessage value = null;
            if (_connection == null)
            {
                return value;
            }

            // The evaluation scope changes only when both a file and a real line are given;
            // otherwise the scope set by an earlier call stays in effect.
            if (!string.IsNullOrEmpty(sourceFile) && line != EvaluateLineNotSpecified)
            {
                var sourcePosition = SourcePositionString(sourceFile, line);
                if (!string.IsNullOrEmpty(sourcePosition))
                {
                    // set eval scope for expression eval to work in global context
                    _connection.SendAndWaitForResponse("set eval_scope " + sourcePosition);
                }
            }

            // Commands are single lines, so line breaks are turned into spaces; for example "a
            // +\r\n b" becomes "a +   b".
            expression = expression.Replace('\n', ' ').Replace('\r', ' ').Trim();
            // The filter lets only value messages through to the handler, which records the value
            // that is returned.
            _connection.SendAndWaitWithCallback(
                "eval " + expression,
                msg => msg is DebuggerValueMessage,
                msg =>
                {
                    value = (DebuggerValueMessage)msg;
                    return true;  //stop processing further messages if we receive DebuggerValueMessage
                });

            return value;
        }

        /// <inheritdoc/>
        public IEnumerable<IThread> GetThreads()
        {
            // An empty list is returned when disconnected.
            var result = new List<IThread>();

            if (_connection != null)
            {
                _connection.SendAndWaitWithCallback(
                        "show threads",
                        msg => msg is DebuggerThreadInfoMessage,
                        msg =>
                        {
                            // Thread-info messages are stored directly as the IThread results.
                            result.Add((DebuggerThreadInfoMessage)msg);
                            return false;  // collect multiple messages
                        });
            }

            return result;
        }

        /// <inheritdoc/>
        public DebuggerSourceRangeWithModuleMessage GoToThread(UInt64 id, bool getSourceRange)
        {
            // For example, id 42 gives "set thread 42". The helper throws when disconnected.
            string command = string.Format(CultureInfo.InvariantCulture, "set thread {0}", id);
            return ExecuteCommandThatChangesSourceRange(command, getSourceRange);
        }

        /// <inheritdoc/>
        public void ShowResources()
        {
            // Unlike the run-control commands, this throws when disconnected instead of doing
            // nothing.
            if (_connection == null)
            {
                throw new InvalidOperationException("Debugger must be connected to display resources.");
            }

            _connection.SendAndWaitForResponse("show resources");
        }

        /// <inheritdoc/>
        public void SetResourceBreakOnFree(UInt64 address, bool breakOnFree)
        {
            if (_connection == null)
            {
                throw new InvalidOperationException("Debugger must be connected to change resource state.");
            }

            string notifyString = breakOnFree ? "notify" : "ignore";
            // Uses lowercase hex; for example (0x1A2B, true) gives "notify resource 0x1a2b".
            _connection.SendAndWaitForResponse(string.Format(CultureInfo.InvariantCulture, "{0} resource 0x{1:x}", notifyString, address));
        }

        /// <inheritdoc/>
        public void ReadMemory(UInt64 address, uint numBytes, Func<DebuggerMemoryMessage, bool> memoryMessageCallback)
        {
            if (_connection == null)
            {
                throw new InvalidOperationException("Debugger must be connected to read memory from it.");
            }

            // Uses uppercase hex; for example (0x1A2B, 16) gives "memory 0x1A2B 16". Each memory
            // message is passed to the caller's callback, and its return value is handed back to
            // the connection as the handler's result.
            _connection.SendAndWaitWithCallback(
                    string.Format(CultureInfo.InvariantCulture, "memory 0x{0:X} {1}", address, numBytes),
                    msg => msg is DebuggerMemoryMessage && memoryMessageCallback != null,
                    msg => memoryMessageCallback.Invoke((DebuggerMemoryMessage)msg));
        }

        /// <inheritdoc/>
        public void ShowStack(IStackTrace stackTrace)
        {
            if (_connection != null)
            {
                // A frame can arrive either as a source range or as a source location, and the
                // handler adds either kind to the trace.
                _connection.SendAndWaitWithCallback(
                    "show stack",
                    msg => msg is DebuggerSourceRangeWithModuleMessage || msg is DebuggerSourceLocationWithModuleMessage,
                    delegate(DebuggerMessage msg)
                        {
                            var range = msg as DebuggerSourceRangeWithModuleMessage;
                            if (range != null)
                            {
                                stackTrace.AddFrame(range);
                                return true;
                            }

                            var location = msg as DebuggerSourceLocationWithModuleMessage;
                            if (location != null)
                            {
                                stackTrace.AddFrame(location);
                                return true;
                            }

                            return false;
                        });
            }
            // Finish runs even when disconnected, so the caller always receives a completed trace,
            // which is empty in that case.
            stackTrace.Finish();
        }

        /// <inheritdoc/>
        public DebuggerSourceRangeWithModuleMessage GoToStackFrame(int id, bool getSourceRange)
        {
            // For example, frame 3 gives "call 3". The result is handled the same way as in
            // GoToThread.
            string command = string.Format(CultureInfo.InvariantCulture, "call {0}", id);
            return ExecuteCommandThatChangesSourceRange(command, getSourceRange);
        }

        /// <inheritdoc/>
        public void Jump(string file, int line)
        {
            if (_connection == null)
            {
                throw new InvalidOperationException("Debugger must be connected to jump around in the code.");
            }

            // Uses the same "file:line" form as SourcePositionString; for example ("main.c", 20)
            // gives "jump main.c:20".
            _connection.SendAndWaitForResponse(string.Format(CultureInfo.InvariantCulture, "jump {0}:{1}", file, line));
        }

        /// <inheritdoc/>
        public bool AddWatchpoint(int id, string expression)
        {
            if (_connection == null)
            {
                throw new InvalidOperationException("Debugger must be connected to add watchpoint.");
            }

            // Null, empty or whitespace-only expressions are rejected before any command is built.
            if (string.IsNullOrWhiteSpace(expression))
            {
                throw new ArgumentException("Watch expression is invalid.");
            }
            expression = expression.Replace('\n', ' ').Replace('\r', ' ').Trim();

            // For example, id 2 with expression "x" gives "watch 2 x".
            var cmd = "watch " + id + " " + expression;
            return _connection.SendAndWaitForResponse(cmd);
        }

        /// <inheritdoc/>
        public void ClearWatchpoint(int id)
        {
            if (_connection == null)
            {
                // Unlike AddWatchpoint, clearing while disconnected is a silent no-op.
                return;
            }

            var cmd = "clear watchpoint " + id;
            _connection.SendAndWaitForResponse(cmd);
        }

        /// <inheritdoc/>
        public IEnumerable<DebuggerViewDetailsMessage> ShowWatchpoints()
        {
            // Collects every value message the handler receives into msgs, which is empty if none
            // arrive.
            if (_connection == null)
            {
                throw new InvalidOperationException("Debugger must be connected to display watchpoints.");
            }

            var msgs = new List<DebuggerViewDetailsMessage>();

            _connection.SendAndWaitWithCallback(
                    "show watchpoints",
                    msg => msg is DebuggerViewDetailsMessage,
                    msg =>
                    {
                        msgs.Add(msg as DebuggerViewDetailsMessage);
                        return true;
                    });

            return msgs;
        }


        /// <inheritdoc/>
        public string ChangeWatchpointValue(string expression, string value)
        {
            if (_connection == null)
            {
                throw new InvalidOperationException("Debugger must be connected to change watchpoint value.");
            }

            string newValue = null;
            // Sends an assignment such as "eval x = 5" and returns the value string reported back,
            // or null if no value message arrives.
            _connection.SendAndWaitWithCallback(
                    "eval " + expression + " = " + value,
                    msg => msg is DebuggerValueMessage,
                    msg =>
                    {
                        newValue = ((DebuggerValueMessage)msg).ValueString;
                        return true;
                    });
            return newValue;
        }

        /// <inheritdoc/>
        public void SetMemory(UInt64 address, string value)
        {
            if (_connection == null)
            {
                throw new InvalidOperationException("Debugger must be connected to change watchpoint value.");
            }

            // The value text is sent verbatim after the uppercase-hex address; for example "set
            // memory 0x1A2B ff".
            _connection.SendAndWaitForResponse(string.Format(CultureInfo.InvariantCulture, "set memory 0x{0:X} {1}", address, value));
        }

        private bool ConnectionSetBreakpoint(string sourcePosition, int id)
        {
            // Also returns false for an empty position, so no breakpoint command is sent without a
            // location.
            if (_connection == null || string.IsNullOrEmpty(sourcePosition))
            {
                return false;
            }

            // Sending the same id again overwrites that breakpoint, which is how MoveBreakpoint
            // works.
            var msg = "set breakpoint " + id + " at " + sourcePosition;
            return _connection.SendAndWaitForResponse(msg);
        }

        private void ConnectionClearBreakpoint(int id)
        {
            if (_connection == null)
            {
                return;
            }

            var msg = "clear breakpoint " + id;
            _connection.SendAndWaitForResponse(msg);
        }

        private void ConnectionEnableBreakpoint(int id)
        {
            if (_connection == null)
            {
                return;
            }

            var msg = "notify breakpoint " + id;
            _connection.SendAndWaitForResponse(msg);
        }

        private void ConnectionDisableBreakpoint(int id)
        {
            if (_connection == null)
            {
                return;
            }

            var msg = "ignore breakpoint " + id;
            _connection.SendAndWaitForResponse(msg);
        }

        private string SourcePositionString(string file, int line)
        {
            return file + ":" + line;
        }

        /// <summary>
        /// Shared by GoToThread and GoToStackFrame. It either fires the command and returns null,
        /// or waits for the resulting source range.
        /// </summary>
        private DebuggerSourceRangeWithModuleMessage ExecuteCommandThatChangesSourceRange(string command, bool getSourceRange)
        {
            if (_connection == null)
            {
                throw new InvalidOperationException("Debugger must be connected to send command.");
            }

            // This method takes a command that changes the source range
            // (and optionally get its range, if getSourceRange is set)
            if (!getSourceRange)
            {
                _connection.SendAndWaitForResponse(command);
                return null;
            }

            // Stays null if the debugger never reports a source range.
            DebuggerSourceRangeWithModuleMessage rangemsg = null;
            _connection.SendAndWaitWithCallback(
                    command,
                    msg => msg is DebuggerSourceRangeWithModuleMessage,
                    msg =>
                    {
                        var range = msg as DebuggerSourceRangeWithModuleMessage;
                        if (range == null)
                        {
                            return false;  // Ignore other messages and wait for range message
                        }

                        rangemsg = range;
                        return true;  // stop when range is received.
                    });

            return rangemsg;
        }
    }
}
