using System;

namespace NationalInstruments.VisaNS.Internal
{
    /// <summary>
    /// Event data of <see cref="LastStatusNeedsUpdateEventHandler"/>.
    /// </summary>
    internal class LastStatusNeedsUpdateEventArgs : EventArgs
    {
    }
}
