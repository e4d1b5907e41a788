using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Compiler;
using System.Threading;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support
{
    /// <summary>
    /// Interface between TCL commands and C# used only within a TCL task.
    ///
    /// This class is not re-entrant/thread-safe.
    /// </summary>
    internal class TclSession : ITclSession
    {
        private readonly CompileCancellationToken _cancellationToken;
        private readonly string _deviceFamily;
        private readonly string _coreTypeId;
        private CoreGenTclProcess _process;
        private DateTime _resetTime;
        private DateTime _shutdownTime;

        /// <summary>
        /// Creates a new Tcl session.
        /// </summary>
        /// <param name="deviceFamily">A valid CoreGen device family (all lower case). e.g. "virtex6".</param>
        /// <param name="coreTypeId">The CoreType, i.e. multadd_v11_0.</param>
        /// <param name="cancellationToken">A cancellation token object for to enable cancellation of lengthy tcl operations.</param>
        public TclSession(string deviceFamily, string coreTypeId, CompileCancellationToken cancellationToken)
        {
            _deviceFamily = deviceFamily;
            _coreTypeId = coreTypeId;
            _cancellationToken = cancellationToken;
        }

        /// <summary>
        /// Starts a fresh Tcl process on each call. It must run before CallProc or Shutdown, both
        /// of which use that process.
        /// </summary>
        public void Reset()
        {
            TclLog.Print("TclSession.Reset;\r\nTHREAD: {0}", Thread.CurrentThread.ManagedThreadId);
            _resetTime = DateTime.Now;

            _process = CoreGenTclProcess.CreateCoreGenTclProcess(_deviceFamily, _coreTypeId, _cancellationToken);
            _process.Start();
        }

        public void Shutdown(bool keepLogFiles)
        {
            if (_process != null)
            {
                _process.Shutdown(keepLogFiles);
            }
            // The start and end times only feed the elapsed-time log message.
            _shutdownTime = DateTime.Now;
            TclLog.Print("TclSession.Shutdown; COMPLETE\r\nTHREAD: {0}\r\nELAPSED TIME: {1}", Thread.CurrentThread.ManagedThreadId, (_shutdownTime - _resetTime));
        }

        /// <summary>
        /// Calls the Tcl procedure "CALLPROC". discloses a Xilinx Tcl RPC.
        /// </summary>
        /// <param name="name">The requested procedure.</param>
        /// <param name="args">The list of arguments to the procedure. Each argument will be separated by a space.</param>
        /// <param name="parseResult">A delegate to handle the result.</param>
        /// <exception cref="TclProtocolException">The Tcl server sent a protocol error code as a response.</exception>
        /// <exception cref="InvalidOperationException">An Internal error occurred while parsing the result from the procedure.</exception>
        public void CallProc(string name, IEnumerable<string> args, Func<CallProcResult, bool> parseResult)
        {
            string argString = string.Empty;

            if (args != null)
            {
                // Arguments are joined with single spaces and are not quoted, so an argument
                // containing a space cannot be told apart from several arguments. Example: name
                // "foo" with args "a" and "b" sends "CALLPROC foo a b", and null args send
                // "CALLPROC foo".
                argString = args.Aggregate(argString, (current, arg) => current + (" " + arg.ToString(CultureInfo.InvariantCulture)));
            }

            string message = string.Format(CultureInfo.InvariantCulture, "{0} {1}{2}", "CALLPROC", name, argString);
            TclLog.Print("TclSession.CallProc commandString = " + message);

            string result = _process.SendCommand(message);
            // Error responses throw here, before any payload is extracted.
            TclProtocolHelpers.ThrowIfError(result);

            string resultPayload = TclProtocolHelpers.ExtractResult(result);
            TclLog.Print("TclSession.CallProc resultPayload = " + resultPayload);

            var procResult = new CallProcResult(resultPayload, result);
            // A null parser accepts any result. A parser that returns false turns into
            // InvalidOperationException.
            if (parseResult != null && !parseResult(procResult))
            {
                throw new InvalidOperationException("Internal error parsing result from Xilinx TCL call: " + name);
            }
        }
    }
}
