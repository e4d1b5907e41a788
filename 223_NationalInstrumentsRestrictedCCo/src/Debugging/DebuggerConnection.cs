/*
 * Runs one debugging session against the in-process C node debugger for a top-level executable and
 * gives it a process-wide session id. Commands and debugger output share one blocking queue that a
 * single background activity drains. A sender queues a command and blocks on its event; the
 * activity sends the command, then passes parsed output to registered callbacks and the
 * MessageReceived event until the command's end marker arrives. Native output arrives through
 * CollectResponseFromDebugger and is reassembled into framed messages. Static tables under their
 * own locks map executables to session ids and count connections per execution target, so the
 * native session-id callback is registered once per target.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// This class is for global session id. Each session id corresponds
    /// to an execution object. Becareful to check the typeof(ExecutionObject)
    /// </summary>
    internal sealed class DebuggerConnection : Disposable, IDebuggerConnection
    {
        #region Debugger communication

        /// <summary>
        /// One queue entry. A Dispatch entry carries a parsed debugger message. A Command entry
        /// carries the text to send, the message name that ends its reply, its timeout and the
        /// event the sender blocks on. An EndTask entry stops the dispatcher.
        /// </summary>
        private class DispatchMessage
        {
            internal MessageKind Kind { get; set; }

            internal DebuggerMessage Message { get; set; }

            internal string Command { get; set; }

            internal string EndOfCommand { get; set; }

            internal TimeSpan TimeOut { get; set; }

            internal bool DidTimeOut { get; set; }

            internal EventWaitHandle Notify { get; set; }

            internal enum MessageKind
            {
                Dispatch,
                Command,
                EndTask,
            }
        }

        /// <summary>
        /// A single FIFO fed by the native output callback (Dispatch), senders (Command) and
        /// Dispose (EndTask); only the dispatcher activity takes from it, so output and commands
        /// are handled in arrival order.
        /// </summary>
        private readonly BlockingCollection<DispatchMessage> _messages =
            new BlockingCollection<DispatchMessage>(new ConcurrentQueue<DispatchMessage>());

        /// <summary>
        /// Serializes ParseResponse so the partial text carried in _prevResponse is not read and
        /// written by two output callbacks at once.
        /// </summary>
        private readonly object _messageParsingLock = new object();

        /// <summary>
        /// A sender holds this from queuing its command until the reply or its timeout, so commands
        /// from one thread after another are queued strictly in turn.
        /// </summary>
        private readonly object _messageSendingLock = new object();

        /// <summary>
        /// Pairs of (condition, handler) that exist only while a SendAndWaitWithCallback call is
        /// waiting; the first pair whose condition accepts a message handles it.
        /// </summary>
        private readonly List<Tuple<Func<DebuggerMessage, bool>, Func<DebuggerMessage, bool>>> _callbacks =
            new List<Tuple<Func<DebuggerMessage, bool>, Func<DebuggerMessage, bool>>>();

        /// <summary>
        /// Raised on the dispatcher activity for each debugger message that no callback handled.
        /// </summary>
        public event EventHandler<DebugMessageEventArgs> MessageReceived;


        /// <summary>
        /// Raised just before each command is passed to the native session.
        /// </summary>
        public event EventHandler<CommandEventArgs> SendingCommand;

        #endregion

        #region Session globals

        // Sebug session globals.
        private static readonly TimeSpan _waitForResponseTimeout = TimeSpan.FromSeconds(500);

        /// <summary>
        /// Bit i is set while session id i is in use; bit 0 is never set because 0 means no
        /// session.
        /// </summary>
        private static readonly BitArray _sessionIds = new BitArray(MaxConnections);

        private static readonly object _sessionIdsLock = new object();

        /// <summary>
        /// Lets the native session-id callback find the session of the executable running on a
        /// thread.
        /// </summary>
        private static readonly Dictionary<ITopLevelExecutable, int> _executionToSessionId = new Dictionary<ITopLevelExecutable, int>();

        /// <summary>
        /// Holds the first session-id callback registered for each execution target; later
        /// connections on the same target reuse it.
        /// </summary>
        private static readonly Dictionary<IExecutionTarget, NativeMethods.SessionIdForCurrentThread> _sessionIdDelegates = new Dictionary<IExecutionTarget, NativeMethods.SessionIdForCurrentThread>();

        /// <summary>
        /// Number of live connections counted on each target; the target's callback is unregistered
        /// when this drops to zero.
        /// </summary>
        private static readonly Dictionary<IExecutionTarget, int> _executionTargetRefCounts = new Dictionary<IExecutionTarget, int>();

        private static readonly object _sessionIdDelegatesLock = new object();

        #endregion

        #region Session members

        private bool _disposed;

        /// <summary>
        /// True once this connection incremented its target's count, so Dispose decrements only a
        /// count it added.
        /// </summary>
        private bool _countedOnTarget;

        private const int MaxConnections = 20000;

        private const int InvalidSessionId = 0;

        internal int SessionId { get; private set; }

        private ITopLevelExecutable _executable;

        /// <summary>
        /// Native session handle from StartCNodeDebugSession, checked against the handle passed to
        /// each output callback and zeroed in Dispose.
        /// </summary>
        private IntPtr _connection;

        /// <summary>
        /// Kept in a field so the delegate handed to native code stays reachable for as long as
        /// this connection exists.
        /// </summary>
        private NativeMethods.CollectResponseFromDebugger _collectResponse;

        /// <summary>
        /// Unframed tail of earlier output, prepended to the next chunk in ParseResponse.
        /// </summary>
        private string _prevResponse;

        /// <summary>
        /// The dispatcher activity running ProcessDebuggerMessages; Dispose waits on it after
        /// queuing EndTask.
        /// </summary>
        private readonly Task _dispatcherTask;

        #endregion

        /// <summary>
        /// Connect to an executable.
        /// </summary>
        /// <param name="executable">The executable.</param>
        public DebuggerConnection(ITopLevelExecutable executable) : this(executable, null)
        {
        }

        /// <summary>
        /// Connect to an executable. To be used when talking to another session with its callback on hand.
        /// This currently is restricted to the Asynchronous Execution system which hosts console window hosts on the same process.
        /// </summary>
        /// <param name="executable">The executable.</param>
        internal DebuggerConnection(ITopLevelExecutable executable, NativeMethods.SessionIdForCurrentThread callback)
        {
            SessionId = InvalidSessionId;

            _executable = executable;

            if (_executable?.ExecutionTarget != null)
            {
                // Request that we expose all created CNodes as Executables.
                AsyncHelpers.IgnoreAwait(_executable.ExecutionTarget.RegisterRequestForAllCloneExecutablesToBeCreatedAsync(
                    _executable.CompiledName));
            }

            // The dispatcher must start before Connect, because Connect's attach and set commands
            // block until this activity processes them.
            var task = new BasicActivity(ActivityResourceAffinities.ThreadConsumingBackground, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, "Process CCode debugger messages", () => true, ProcessDebuggerMessages);
            _dispatcherTask = executable.RuntimeExecutionTarget.Host.GetSharedExportedValue<IScheduledActivityManager>().RunActivityAsync(task);

            // Currently there ist only one kind of execution target that exposes its session ids. If this were to be extended by more
            // classes, the emission of local execution targets below would have to be changed.
            var nativeExecutionTarget = _executable?.ExecutionTarget as LocalNativeExecutionTarget;

            // An explicit callback wins. Otherwise a local native target gets one that looks up
            // the session of the executable on the calling thread, and other targets register
            // none.
            if (callback == null && nativeExecutionTarget != null)
            {
                // CNode executables are hosted in other execution targets, too, but only in LocalNativeExecutionTargets
                // (at least this is true today) the locale DebuggerConnection does not execute in the target process.
                // Other target types will have their CNodes executed in a (remote) process without any debugger hooks.
                // This hack only works because it is today known that a DebuggerConnection _always_ is executing in the same
                // process as the CNode it debugs is executing.
                // All LocalNativeExecutionTargets are of the same type ("CNodes in Dispatch Surfaces"), so we can just
                // cast to LocalNativeExecutionTarget without an exception if we're hosting a CNode.
                callback = () => SessionIdForCurrentThread(nativeExecutionTarget);
            }

            Connect(callback);
        }

        /// <summary>
        /// Blocks up to _waitForResponseTimeout (500 s) for end_of_command; a timeout throws
        /// TimeoutException, so true is returned only on success.
        /// </summary>
        public bool SendAndWaitForResponse(string command)
        {
            SendAndWaitForResponseUnchecked(command, _waitForResponseTimeout);

            return true;
        }

        /// <summary>
        /// The pair is added before sending and removed in finally, so it sees only output
        /// dispatched while this command is in flight, and it is removed even on timeout.
        /// </summary>
        public bool SendAndWaitWithCallback(
            string command,
            Func<DebuggerMessage, bool> canExecute,
            Func<DebuggerMessage, bool> execute)
        {
            var callback = new Tuple<Func<DebuggerMessage, bool>, Func<DebuggerMessage, bool>>(canExecute, execute);
            lock (_callbacks)
            {
                _callbacks.Add(callback);
            }

            try
            {
                SendAndWaitForResponseUnchecked(command, _waitForResponseTimeout);
            }
            finally
            {
                lock (_callbacks)
                {
                    _callbacks.Remove(callback);
                }
            }

            return true;
        }

        #region Helpers

        /// <summary>
        /// Order matters: the native debugger is started, an id is reserved and mapped, the
        /// target's session-id callback is registered, the session is opened, and only then is
        /// attach sent and the options set.
        /// </summary>
        private void Connect(NativeMethods.SessionIdForCurrentThread callback)
        {
            if (NativeMethods.StartCNodeDebugger() != 0)
            {
                throw new InvalidOperationException("Failed to start the low-level C debugger.");
            }

            // Picks the lowest free id. For example, with ids 1 and 2 in use and 3 released, the
            // new connection gets 3. If ids 1 through 19999 are all taken, SessionId stays 0 and
            // the check below throws.
            lock (_sessionIdsLock)
            {
                // Skip session id 0, it is used for "no session".
                for (int sessionId = 1; sessionId < MaxConnections; ++sessionId)
                {
                    if (!_sessionIds[sessionId])
                    {
                        _sessionIds[sessionId] = true;
                        SessionId = sessionId;
                        break;
                    }
                }
            }

            if (SessionId == InvalidSessionId)
            {
                throw new InvalidOperationException("Exceeded maximum debugger connection count.");
            }

            lock (_executionToSessionId)
            {
                _executionToSessionId[_executable] = SessionId;
            }

            // Only the first connection on a target registers its callback natively; later ones
            // only raise the count, so the stored delegate stays the first one passed.
            if (callback != null)
            {
                lock (_sessionIdDelegatesLock)
                {
                    var target = _executable.ExecutionTarget;
                    _countedOnTarget = true;
                    if (!_sessionIdDelegates.ContainsKey(target))
                    {
                        _sessionIdDelegates[target] = callback;
                        _executionTargetRefCounts[target] = 1;

                        if (NativeMethods.RegisterCNodeSessionIdFunc(callback) != 0)
                        {
                            throw new InvalidOperationException("Failed to register session identification callback.");
                        }
                    }
                    else
                    {
                        _executionTargetRefCounts[target] += 1;
                    }
                }
            }

            NativeMethods.isspace(0);

            _collectResponse = CollectResponseFromDebugger;
            _connection = NativeMethods.StartCNodeDebugSession(_collectResponse);
            Log.Assert(3909847733, _connection != IntPtr.Zero, "Failed to load and start C node debugger.");

            // The attach reply ends with detach_from_thread instead of end_of_command and gets
            // only 8 seconds.
            SendAndWaitForResponseUnchecked("attach " + SessionId, TimeSpan.FromSeconds(8), "detach_from_thread");

            // Each option waits for its own end_of_command before the next one is sent.
            SendAndWaitForResponse("set echo on");
            SendAndWaitForResponse("set library on");
            SendAndWaitForResponse("set protection on");
            SendAndWaitForResponse("set resource_tracking on");

            if (NativeMethods.DisposeCVIResource(UIntPtr.Zero) < -100)
            {
                Log.Assert(2121129917, false, "TODO: Replace this with a real assert message! No assert message existed here when replacing Debug.Assert() to Log.Assert().");
            }
        }

        /// <summary>
        /// Runs on the dispatcher activity. Callbacks are copied under the lock so
        /// SendAndWaitWithCallback can add or remove pairs meanwhile. Only the first matching pair
        /// runs. If its handler returns false, or no pair matches, MessageReceived is raised.
        /// </summary>
        private void OnMessageReceived(DebuggerMessage msg)
        {
            var handled = false;
            Tuple<Func<DebuggerMessage, bool>, Func<DebuggerMessage, bool>>[] callbacks;
            lock (_callbacks)
            {
                callbacks = _callbacks.ToArray();
            }
            foreach (var callback in callbacks)
            {
                // evaluate the msg with callback condition
                if (callback.Item1(msg))
                {
                    handled = callback.Item2(msg);
                    break;
                }
            }

            // Copied to a local so the null check and the call see the same subscribers.
            var messageReceived = MessageReceived;

            if (!handled && messageReceived != null)
            {
                // This will capture messages not resolved by callbacks
                messageReceived(this, new DebugMessageEventArgs(msg));
            }
        }

        private void OnSendingCommand(string command)
        {
            var sendingCommand = SendingCommand;
            if (sendingCommand != null)
            {
                sendingCommand(this, new CommandEventArgs(command));
            }
        }

        /// <summary>
        /// A failed send is only logged; the caller still waits for a reply and times out if none
        /// arrives.
        /// </summary>
        private void SendUnchecked(string command)
        {
            OnSendingCommand(command);

            if (NativeMethods.SendCommandToSession(_connection, command) != 1)
            {
                Log.ReportErrorInternal(1646492793, "Failed to send command: " + command);
            }
        }

        /// <summary>
        /// The caller's wait starts when the command is queued, while the dispatcher's timeout
        /// starts when it sends the command, so time spent in the queue counts only against the
        /// caller. A timeout on either side makes this throw TimeoutException.
        /// </summary>
        private void SendAndWaitForResponseUnchecked(string command, TimeSpan timeout, string limit = "end_of_command")
        {
            DispatchMessage message = new DispatchMessage()
            {
                Kind = DispatchMessage.MessageKind.Command,
                Command = command,
                EndOfCommand = limit,
                TimeOut = timeout,
                Notify = new ManualResetEvent(false)
            };

            // This locking is only to ensure messages are send to the dispatcher in the right order.
            lock (_messageSendingLock)
            {
                _messages.Add(message);

                // Wait for response:
                if (!message.Notify.WaitOne(timeout))
                {
                    message.DidTimeOut = true;
                }
            }

            if (message.DidTimeOut)
            {
                throw new TimeoutException(
                    string.Format(CultureInfo.InvariantCulture,
                                  "Timeout ({0}ms) expired waiting for DebuggerConnection response for ({1}).",
                                  timeout.TotalMilliseconds,
                                  command));
            }
        }

        /// <summary>
        /// Drains the queue until EndTask. Dispatch entries go straight to OnMessageReceived, and a
        /// Command entry goes to ProcessDebuggerCommand, which returns the next entry to handle, so
        /// an EndTask seen while waiting for a reply also stops the loop.
        /// </summary>
        private void ProcessDebuggerMessages()
        {
            DispatchMessage message = _messages.Take();

            while (message.Kind != DispatchMessage.MessageKind.EndTask)
            {
                switch (message.Kind)
                {
                    case DispatchMessage.MessageKind.Dispatch:
                        OnMessageReceived(message.Message);
                        message = _messages.Take();
                        break;

                    case DispatchMessage.MessageKind.Command:
                        message = ProcessDebuggerCommand(message);
                        break;
                }
            }
        }

        /// <summary>
        /// Sends the command, then dispatches output as it arrives and sets Notify to wake the
        /// sender once a message named EndOfCommand is seen, on EndTask, or when the time budget
        /// runs out.
        /// </summary>
        private DispatchMessage ProcessDebuggerCommand(DispatchMessage command)
        {
            command.DidTimeOut = false;

            SendUnchecked(command.Command);

            // Wait for response:
            var begin = DateTime.Now;
            // elapsed starts near zero, so the loop runs at least once for any non-negative
            // timeout.
            var elapsed = DateTime.Now - begin;

            while (elapsed <= command.TimeOut)
            {
                DispatchMessage available;
                // Waits only for the time left in this command's budget.
                if (_messages.TryTake(out available, command.TimeOut - elapsed))
                {
                    switch (available.Kind)
                    {
                        case DispatchMessage.MessageKind.Dispatch:
                            OnMessageReceived(available.Message);

                            // For example, for attach the output is dispatched until a message
                            // named detach_from_thread arrives; then the next entry is taken,
                            // blocking, and returned to the loop.
                            if (available.Message.Name == command.EndOfCommand)
                            {
                                // Received the expected last message from the debugger...
                                command.Notify.Set();
                                return _messages.Take();
                            }

                            break;

                        case DispatchMessage.MessageKind.EndTask:
                            // Can not receive a response.
                            command.Notify.Set();
                            return available;
                    }
                }

                elapsed = DateTime.Now - begin;
            }

            // The budget ran out without the end marker, so the timeout is flagged for the sender
            // to throw, then the next entry is awaited.
            command.DidTimeOut = true;
            command.Notify.Set();

            return _messages.Take();
        }

        /// <summary>
        /// Parses the response from the ccode debugger.
        /// </summary>
        /// <param name="text">The text from the debugger stdout pipe.</param>
        private void ParseResponse(string text)
        {
            // Joins the kept tail with the new chunk before framing.
            if (_prevResponse != null)
            {
                text = _prevResponse + text;
                _prevResponse = null;
            }

            // Frames are "@{...}@\r\n". Text before "@{" is dropped, and an unfinished frame is
            // kept for the next call. For example, "xx@{a}@\r\n@{b" queues "@{a}@" (openCurly 2,
            // closeCurly 5, length 5) and keeps "@{b".
            while (!String.IsNullOrEmpty(text))
            {
                var openCurly = text.IndexOf("@{", StringComparison.OrdinalIgnoreCase);
                if (openCurly < 0)
                {
                    _prevResponse = text;
                    break;
                }

                var closeCurly = text.IndexOf("}@\r\n", openCurly, StringComparison.OrdinalIgnoreCase);
                if (closeCurly < 0)
                {
                    _prevResponse = text;
                    break;
                }

                var response = text.Substring(openCurly, (closeCurly - openCurly) + 2);
                // Skips the 4-character "}@\r\n" terminator.
                text = text.Substring(closeCurly + 4);

                _messages.Add(new DispatchMessage()
                    {
                        Kind = DispatchMessage.MessageKind.Dispatch,
                        Message = MessageBuilder.CreateMessage(response)
                    });
            }
        }

        /// <summary>
        /// Returns the session id for current thread.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns>session id</returns>
        private static int SessionIdForCurrentThread(LocalNativeExecutionTarget target)
        {
            // Passed to native code as the session-id callback. -1 means the calling thread maps
            // to no session, either after an NIErrorException or when the running executable has
            // no mapped id.
            try
            {
                return SessionIdForCurrentThread(target.ExecutableRunningOnThisThread);
            }
            catch (NIErrorException)
            {
                return -1;
            }
            catch (KeyNotFoundException)
            {
                // The executable running on this thread has no debugger connection.
                return -1;
            }
        }

        /// <summary>
        /// Returns -1 for null. An executable without a mapping makes the indexer throw
        /// KeyNotFoundException, which the overload above turns into -1.
        /// </summary>
        internal static int SessionIdForCurrentThread(ITopLevelExecutable executable)
        {
            if (executable == null)
            {
                return -1;
            }

            lock (_executionToSessionId)
            {
                return _executionToSessionId[executable];
            }
        }

        /// <summary>
        /// Collects the response from debugger.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="text">The text.</param>
        private void CollectResponseFromDebugger(IntPtr connection, string text)
        {
            // Called by native code with raw output; empty text, or text arriving after Dispose,
            // is ignored.
            if (!_disposed && !String.IsNullOrEmpty(text))
            {
                lock (_messageParsingLock)
                {
                    Log.Assert(462771963, _connection == connection, "C debugger connection handle is not correct.");
                    ParseResponse(text);
                }
            }
        }

        /// <summary>
        /// Aborts a running executable and polls up to 5 seconds for idle, sends exit and waits for
        /// its reply, then queues EndTask and waits up to 10 seconds for the dispatcher. The
        /// finally block releases the id and the shared entries even when exit times out.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            Log.Assert(1578932971, _connection.ToInt64() != 0, "Connection should be initialized.");

            try
            {
                // We should abort before dispose, this is done so ccode executable stops executing and goes to idle.
                if (_executable?.CurrentSimpleExecutionState != null && !_executable.CurrentSimpleExecutionState.IsIdle())
                {
                    try
                    {
                        // The in-process native target's executables abort asynchronously; the wait below polls for idle.
                        AsyncHelpers.IgnoreAwait(((NationalInstruments.NativeTarget.Runtime.NativeTopLevelPanelExecutable)_executable).AbortAsync());

                        // Polls without sleeping and stops as soon as the executable is gone or
                        // idle, or after 5 seconds.
                        var startWaitTime = DateTime.Now;
                        TimeSpan waitTime;
                        do
                        {
                            if (_executable == null || _executable.CurrentSimpleExecutionState == null ||
                                _executable.CurrentSimpleExecutionState.IsIdle())
                            {
                                break;
                            }

                            waitTime = DateTime.Now - startWaitTime;
                        } while (waitTime.TotalSeconds < 5);
                    }
                    catch (ExecutionException)
                    {
                        // Execute may have thrown due to being unregistered by UnRegisterExecutable.
                        // Debugger Connection will still need to exit.
                    }
                }

                // A TimeoutException from exit skips to the catch below, which still queues
                // EndTask so the dispatcher loop ends.
                SendAndWaitForResponse("exit");

                // send exit task:
                _messages.Add(new DispatchMessage(){ Kind = DispatchMessage.MessageKind.EndTask});

                if (!_dispatcherTask.Wait(10000))
                {
                    Log.Assert(2792822356, false, "C node debugger connection's last collect response task is hanging.");
                }
            }
            catch (TimeoutException)
            {
                Log.ReportErrorInternal(1438322728, @"Debugger didn't reply to ""exit"" command.");
                _messages.Add(new DispatchMessage(){ Kind = DispatchMessage.MessageKind.EndTask});
            }
            finally
            {
                // Set first so later native output is dropped by CollectResponseFromDebugger.
                _disposed = true;

                _connection = IntPtr.Zero;

                if (_executable != null)
                {
                    if (_executable.ExecutionTarget != null)
                    {
                        _executable.ExecutionTarget.UnregisterRequestForAllCloneExecutablesToBeCreated(_executable.CompiledName);
                    }

                    lock (_sessionIdDelegatesLock)
                    {
                        var target = _executable.ExecutionTarget;

                        Log.Assert(294380364, GlobalTestingState.IsInTestCode || target != null, "Executable should have execution target");

                        // When the last counted connection on a target goes, the stored callback
                        // is unregistered natively and removed. The count entry stays at zero, so
                        // a later Connect finds no delegate and registers afresh.
                        if (target != null && _countedOnTarget)
                        {
                            _executionTargetRefCounts[target] -= 1;

                            if (_executionTargetRefCounts[target] == 0)
                            {
                                if (NativeMethods.UnregisterCNodeSessionIdFunc(_sessionIdDelegates[target]) != 0)
                                {
                                    Log.ReportErrorInternal(2217416940, "Failed to unregister session identification callback.");
                                }

                                _sessionIdDelegates.Remove(target);
                            }
                        }

                        lock (_executionToSessionId)
                        {
                            _executionToSessionId.Remove(_executable);
                        }
                        _executable = null;
                    }
                }


                // Frees the id for reuse, so a later Connect can receive the same number.
                lock (_sessionIdsLock)
                {
                    _sessionIds[SessionId] = false;
                }
                SessionId = InvalidSessionId;
            }
        }
        #endregion

    }
}
