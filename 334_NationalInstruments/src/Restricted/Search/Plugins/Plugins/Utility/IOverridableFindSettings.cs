using System;
using System.ComponentModel;
using NationalInstruments.Search;

namespace NationalInstruments.Restricted.Search.Plugins.Plugins.Utility
{
    /// <summary>
    /// This interface represents a find settings object that is reusable and override-able.
    /// </summary>
    interface IOverridableFindSettings : IFindSettings, INotifyPropertyChanged
    {
        /// <summary>
        /// Overrides find settings using an IDisposable. The find settings are reset when IDisposable is disposed.
        /// </summary>
        /// <param name="settings">The settings to apply.</param>
        /// <returns>An object that resets the find settings when disposed.</returns>
        IDisposable OverrideFindSettings(IFindSettings settings);
    }
}
