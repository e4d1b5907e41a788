using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support
{
    /// <summary>
    /// CoreGenTclSession
    /// </summary>
    public interface ITclSession
    {
        /// <summary>
        /// Reset this Tcl Session.  This resets the current project, clears the environment and destroys any resulting files.
        /// </summary>
        void Reset();

        /// <summary>
        /// Shutdown Tcl Session.  This frees any resources held by this class.
        /// </summary>
        void Shutdown(bool keepLogFiles);

        /// <summary>
        /// Write a proc call to our tcl session.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="args"></param>
        /// <param name="parseResult"></param>
        void CallProc(string name, IEnumerable<string> args, Func<CallProcResult, bool> parseResult);
    }
}
