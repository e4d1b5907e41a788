using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{ 
    /// <summary>
    /// Provides scripting services for a VI.
    /// </summary>
    public interface IScriptSupport
    {
        /// <summary>
        /// Gets the scripting engine ready for execution.
        /// This method should be called once each time the VI is initialized or each time the VI is deployed to a different
        /// build target
        /// </summary>
        void InitScriptEngine(IFrontPanelRunTimeSupport support);

        /// <summary>
        /// This method just compiles the expression and returns a compiled representation that you can pass to ExecuteScript().
        /// This is an optional frontend for optimization, users don't have to call it and can just call ExecuteScript if they prefer.
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="errorMessage"></param>
        /// <returns>The result of the expression</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#", Justification = "Keep interface simple")]
        object CompileScript(string expression, out string errorMessage);

        /// <summary>
        /// Runs the script passed into this method.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns>The result of the script</returns>
        string ExecuteScript(string expression);

        /// <summary>
        /// This method is called by the VIEx Application Error Handler to give the implementation a chance to Parse the exception and expression
        /// that caused the exception to be thrown and return something more friendly to alert the user with or log
        /// </summary>
        /// <param name="e">The exception object thrown</param>
        /// <param name="expression">The expression tht threw the exception</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId= "e", Justification= "TODO")]
        string ParseUnhandledException(Exception e, string expression);
    }
}
