namespace NationalInstruments.X3.Base
{
    using System;

    /// <summary>
    /// Interface for pages with focus transfer behavior.
    /// </summary>
    public interface IPage
    {
        /// <summary>
        /// Event that represents that the app lost focus.
        /// </summary>
        event EventHandler<EventArgs> RootAppLostFocus;
    }
}
