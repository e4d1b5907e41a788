/*
 * Checks the shape of data before a write against counts read from the task at call time. A
 * mismatch throws a DAQmx exception with the task name and both counts attached.
 */
using System;

namespace NationalInstruments.DAQmx.Internal
{
    internal static class WriterUtilities
    {
        #region ValidateChannels Methods
        /// <summary>
        /// Same check with the data channel count fixed at 1.
        /// </summary>
        public static void ValidateSingleChannel(Task task)
        {
            ValidateNumberOfChannelsInData(task, 1);
        }

        public static void ValidateNumberOfChannelsInData(Task task, UInt32 numChannelsInData)
        {
            UInt32 numChannels;
            task.m_pTask.GetWriteNumChans(out numChannels);
            // Requires an exact match. For example, a task with 3 channels given data for 2 throws
            // -200524, reporting 3 and 2.
            if (numChannelsInData != numChannels)
            {
                throw ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-200524, task.Name, StatusDescription.Create()
                    .AddUsage(Resources.UsageTypes.NumberOfChannelsInTask, numChannels)
                    .AddUsage(Resources.UsageTypes.NumberOfChannelsInData, numChannelsInData));
            }
        }

        public static void ValidateNumberOfLinesInData(Task task, UInt32 numLinesInData)
        {
            UInt32 numLines;
            task.m_pTask.GetWriteDigitalLinesBytesPerChan(out numLines);
            // A zero data line count skips the check. With 8 lines per channel, data with 4 lines
            // throws -200463, while data with 0 lines passes.
            if (numLinesInData != 0 && numLinesInData != numLines)
            {
                throw ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-200463, task.Name, StatusDescription.Create()
                    .AddUsage(Resources.UsageTypes.NumberOfLinesInChannel, numLines)
                    .AddUsage(Resources.UsageTypes.NumberOfLinesInData, numLinesInData));
            }
        }
        #endregion
    }
} // namespace NationalInstruments.DAQmx.Internal
