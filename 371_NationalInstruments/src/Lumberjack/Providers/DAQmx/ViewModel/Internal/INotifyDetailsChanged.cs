using System;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Exposes a DetailsChanged event for components that need to notify listeners when their details have changed.
    /// </summary>
    internal interface INotifyDetailsChanged
    {
        /// <summary>
        /// Raised after an item's details change; carries no event data, so listeners reread the
        /// details.
        /// </summary>
        event EventHandler DetailsChanged;
    }
}
