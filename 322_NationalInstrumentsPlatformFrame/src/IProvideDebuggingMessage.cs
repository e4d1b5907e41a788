using System.IO;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// Provides Debugging Message
    /// </summary>
    public interface IProvideDebuggingMessage
    {
        /// <summary>
        /// Logs the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        void Log(Stream source);
    }
}
