/*
 * Gives derived view models a PropertyChangeBinder whose change callback raises the core
 * property-changed notification.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel
{
    public class ViewModelBase : NationalInstruments.Core.ViewModelBase
    {
        public ViewModelBase()
        {
            // Binding the virtual OnPropertyChanged means subclasses that override it also see
            // changes reported through the binder.
            PropertyBinder = new PropertyChangeBinder(OnPropertyChanged, this);
        }

        public PropertyChangeBinder PropertyBinder { get; }

        public virtual void OnPropertyChanged(string propertyName)
        {
            NotifyPropertyChanged(propertyName);
        }
    }
}
