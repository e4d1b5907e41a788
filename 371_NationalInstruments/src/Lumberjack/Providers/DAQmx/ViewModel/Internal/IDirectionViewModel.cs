/*
 * View model for a channel direction that raises property change notifications, lists sources,
 * holds a settable direction and offers UpdateModel.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using System.ComponentModel;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal interface IDirectionViewModel : INotifyPropertyChanged
    {
        IEnumerable<string> Sources { get; }
        ChannelDirection Direction { get; set; }
        void UpdateModel();
    }
}
