using System;
using NationalInstruments.TextCode.Editor.Implementation.Idle;

namespace NationalInstruments.TextCode.Compiler
{
    /// <summary>
    /// Defines how a task should be scheduled
    /// </summary>
    public enum ThreadAffinity
    {
        /// <summary>
        /// Scheduled to be executed in the idle handler, which is executed in the UI Thread blow default priority
        /// </summary>        
        Any,      
        
        /// <summary>
        /// Scheduled to run in the UI thread
        /// </summary>
        UIThread,     
    }

    /// <summary>
    /// Machinery for to schedule a task asynchronously for the AutoText feature
    /// </summary>
    public interface IAutoCancelAction : IDisposable
    {
        /// <summary>
        /// Flushes or cancels a previously schedule task and schedules a new one to run after the delay
        /// </summary>
        /// <param name="delay"> time, in milliseconds to wait </param>
        void Schedule(int delay);

        /// <summary>
        /// cancels a previously schedule task
        /// </summary>
        /// <returns>Returns TRUE if the process was previously scheduled and is now cancelled, FALSE otherwise</returns>        
        bool Cancel();

        /// <summary>
        /// Flushes a previously schedule task
        /// </summary>
        /// <returns>Returns TRUE if the process was previously scheduled and is now flushed, FALSE otherwise</returns>        
        bool Flush();
    }
}
