using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The system a live system document shows, chosen among the available systems (written new: SystemFilterManager
    /// and the alert manager's null manager implement it; the documents query it as a definition's service).
    /// </summary>
    internal interface ISystemFilterManager
    {
        ObservableCollection<SystemFilterOption> AvailableSystemFilters { get; }

        SystemFilterOption SelectedSystemFilter { get; }

        SystemFilterOption ConnectionInProgressSystemFilter { get; }

        Func<SystemFilterOption, Task<bool>> RemoteSystemInitializer { get; set; }

        AsyncCallbackHandler<SystemFilterChangedEventArgs> AsyncSelectedSystemFilterChanged { get; set; }

        event EventHandler<SystemFilterChangedEventArgs> SelectedSystemFilterChanged;

        bool IsSystemSelected(string systemId);

        Task SetSelectedSystemFilterAsync(SystemFilterOption filter);
    }
}
