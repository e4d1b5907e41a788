/*
 * Minimal view model that passes any model object to ViewModelBase and adds nothing.
 */
using NationalInstruments.Core;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class PropertyViewModel : ViewModelBase
    {
        public PropertyViewModel(object model)
            : base(model)
        {
        }
    }
}
