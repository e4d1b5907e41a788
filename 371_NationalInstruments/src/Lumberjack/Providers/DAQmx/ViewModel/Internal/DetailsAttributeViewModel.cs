using System;
using System.Windows;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.IOTable;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Represents an IOTable column that shows the DAQmx details supplied with a channel.
    /// </summary>
    internal sealed class DetailsAttributeViewModel : BaseAttributeViewModel
    {
        private readonly UIModel _model;
        private string _currentValue;

        /// <summary>
        /// Initializes an instance of this type.
        /// </summary>
        /// <param name="notifier">Something that can provide a change notification when the details change.</param>
        public DetailsAttributeViewModel(INotifyDetailsChanged notifier)
            : base("Details")
        {
            // A weak subscription lets this column be collected while the notifier lives on, so it
            // never needs an explicit unsubscribe.
            WeakEventManager<INotifyDetailsChanged, EventArgs>.AddHandler(notifier, nameof(INotifyDetailsChanged.DetailsChanged), OnDetailsChanged);
            // The model is found only when the notifier is a ViewModelBase; otherwise it stays
            // null and reading the value throws.
            _model = (UIModel)(object)(notifier as NationalInstruments.Core.ViewModelBase)?.Model;
        }

        /// <see cref="BaseAttributeViewModel.CurrentValueAsObject"/>
        public override object CurrentValueAsObject
        {
            get
            {
                // Details are fetched lazily on first read, and again whenever the cached value
                // has been set back to null.
                if (_currentValue == null)
                {
                    _currentValue = _model.GetDetails();
                }
                return _currentValue;
            }
            set
            {
                // Only a real change raises PropertyChanged; a non-string value here throws on the
                // cast.
                if ((_currentValue == null) || !_currentValue.Equals(value))
                {
                    _currentValue = (string)value;
                    OnPropertyChanged(nameof(CurrentValueAsObject));
                }
            }
        }

        /// <see cref="BaseAttributeViewModel.ValueType"/>
        public override Type ValueType => typeof(string);

        /// <summary>
        /// Pulls fresh details from the model and routes them through the setter, so an unchanged
        /// string raises no notification.
        /// </summary>
        private void OnDetailsChanged(object sender, EventArgs e)
        {
            CurrentValueAsObject = _model.GetDetails();
        }
    }
}
