/*
 * Event data holding one TData value, set at construction and read back through GetData.
 */
using System;

namespace NationalInstruments.DAQmx.ComponentModel
{
    public class DataReadyEventArgs<TData> : EventArgs
    {
        private TData _data;

        public DataReadyEventArgs(TData data)
        {
            _data = data;
        }

        public TData GetData()
        {
            return _data;
        }
    }
}
