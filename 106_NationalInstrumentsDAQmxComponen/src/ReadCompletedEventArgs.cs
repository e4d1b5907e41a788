/*
 * Completion data for a finite read: it always has no error, is not cancelled, has no user state
 * and carries the read data through GetData.
 */
using System.ComponentModel;

namespace NationalInstruments.DAQmx.ComponentModel
{
    public class ReadCompletedEventArgs<TData> : AsyncCompletedEventArgs
    {
        private TData _data;

        public ReadCompletedEventArgs(TData data)
            : base(null, false, null)
        {
            _data = data;
        }

        public TData GetData()
        {
            return _data;
        }
    }
}
