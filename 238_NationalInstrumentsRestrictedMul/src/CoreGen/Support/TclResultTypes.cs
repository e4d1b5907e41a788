/*
 * Holds the outcome of a Tcl command as a typed value plus its echo string; CallProcResult fixes
 * the value to a string and VariableCommandResult to a string dictionary. Both fields are set once
 * in the constructor and are only read afterward.
 */
using System.Collections.Generic;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support
{
    public class CallProcResult : TclCommandResult<string>
    {
        public CallProcResult(string value, string echo) : base(value, echo)
        {
        }
    }

    public class VariableCommandResult : TclCommandResult<Dictionary<string, string>>
    {
        public VariableCommandResult(Dictionary<string, string> value, string echo) : base(value, echo)
        {
        }
    }

    /// <summary>
    /// Result of TCL command.
    /// </summary>
    public class TclCommandResult<TValue> : ITclCommandResult<TValue>
    {
        private readonly string _echo;
        private readonly TValue _value;

        /// <summary>
        /// TclSession.CallProc passes the extracted payload as the value and the full raw response
        /// as the echo.
        /// </summary>
        public TclCommandResult(TValue value, string echo)
        {
            _value = value;
            _echo = echo;
        }

        public TValue Value
        {
            get { return _value; }
        }

        public string Echo
        {
            get { return _echo; }
        }
    }

}
