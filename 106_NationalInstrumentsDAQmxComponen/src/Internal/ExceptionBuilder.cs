/*
 * Builds, rather than throws, the exceptions used when CreateTask, CreateReader or CreateWriter
 * return null, so each caller writes throw with the result. The private constructor leaves only
 * the static helpers.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.DAQmx.ComponentModel.Internal
{
    internal sealed class ExceptionBuilder : ExceptionBuilderBase
    {
        private ExceptionBuilder()
        {
        }

        public static Exception CreateTaskMustReturnValidTask()
        {
            return InvalidOperation("CreateTask must return a non-null reference.");
        }

        public static Exception CreateReaderMustReturnValidReader()
        {
            return InvalidOperation("CreateReader must return a non-null reference.");
        }

        public static Exception CreateWriterMustReturnValidWriter()
        {
            return InvalidOperation("CreateWriter must return a non-null reference.");
        }
    }
}
