using System.Diagnostics;
 

namespace NationalInstruments
{
    /// <summary>
    /// The severity of a break that should take place. These are deliberately cross-platform to easily share
    /// implementations.
    /// </summary>
    public enum DebugAssertResult
    {
        /// <summary>
        /// Enable this instance of the break point to be silenced for the rest of the debugging session
        /// </summary>
        Continue= 0,

        /// <summary>
        /// Stop the debug session
        /// </summary>
        Abort,
    }

    /// <summary>
    /// Defines the interface an overriden Debug host must support to have Debug Messages and Assertion Failures
    /// displayed correctly
    /// </summary>
    public interface IDebugHost
    {
        /// <summary>
        /// Log a message to the debug host so that it can display it appropriately
        /// </summary>
        ///<param name="message">The message to write</param>
        void LogMessage(string message);

        /// <summary>
        /// Display an assert for this host
        /// </summary>
        /// <param name="message">the message detailing the assert</param>
        /// <param name="displayComplete">An action to call once the user has provided a rensponse to the displayed assert.</param>
        void DisplayDebugAssert(string message, System.Action<DebugAssertResult> displayComplete);
    }

    /// <summary>
    /// Defines the provider to use for DebugHost. This is the provider of the object implementing DebugHost
    /// </summary>
    public interface IDebugHostProvider
    {
        /// <summary>
        /// Gets the debughost to use for debug messages and to display asserts
        /// </summary>
        IDebugHost DebugHost {get;}
     }
}
