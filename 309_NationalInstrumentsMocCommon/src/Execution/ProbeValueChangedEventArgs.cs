using System;

namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// <see cref="EventArgs"/> to be used with the <see cref="IProbeValueObserver.ProbeValueChanged"/> event.
    /// </summary>
    public class ProbeValueChangedEventArgs : EventArgs
    {
    }
}
