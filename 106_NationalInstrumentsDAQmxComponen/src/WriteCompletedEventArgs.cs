using System.ComponentModel;

namespace NationalInstruments.DAQmx.ComponentModel
{
    /// <summary>
    /// Completion data for a finite write: no error, not cancelled, no user state, nothing more.
    /// </summary>
    public class WriteCompletedEventArgs : AsyncCompletedEventArgs
    {
        public WriteCompletedEventArgs()
            : base(null, false, null)
        {
        }
    }
}
