/*
 * Event data that tells a handler how many channels and samples to supply. The handler returns its
 * data through SetData, and the caller reads it back through GetData.
 */
using System;

namespace NationalInstruments.DAQmx.ComponentModel
{
    public class GenerateDataEventArgs<TData> : EventArgs
    {
        private const int DefaultNumberOfSamplesToWrite = 1;

        private long _numberOfChannelsToWrite;
        private int _numberOfSamplesToWrite;
        private TData _data;

        /// <summary>
        /// Example: new GenerateDataEventArgs&lt;T&gt;(2) asks for 1 sample on each of 2 channels.
        /// </summary>
        public GenerateDataEventArgs(long numberOfChannelsToWrite)
            : this(numberOfChannelsToWrite, DefaultNumberOfSamplesToWrite)
        {
        }

        public GenerateDataEventArgs(long numberOfChannelsToWrite, int numberOfSamplesToWrite)
        {
            // A negative count throws; zero is accepted for both counts.
            if (numberOfChannelsToWrite < 0)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentOutOfRange("numberOfOutputChannelsToWrite");
            }
            if (numberOfSamplesToWrite < 0)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentOutOfRange("numberOfSamplesToWrite");
            }

            _numberOfChannelsToWrite = numberOfChannelsToWrite;
            _numberOfSamplesToWrite = numberOfSamplesToWrite;
            // The data stays at TData's default value, null for reference types, until a handler
            // calls SetData.
            _data = default(TData);
        }

        public long NumberOfChannelsToWrite
        {
            get
            {
                return _numberOfChannelsToWrite;
            }
        }

        public int NumberOfSamplesToWrite
        {
            get
            {
                return _numberOfSamplesToWrite;
            }
        }

        public TData GetData()
        {
            return _data;
        }

        public void SetData(TData data)
        {
            _data = data;
        }
    }
}
