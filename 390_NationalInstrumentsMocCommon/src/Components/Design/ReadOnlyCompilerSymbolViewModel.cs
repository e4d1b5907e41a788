using System.ComponentModel;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// View model used for <see cref="ICompilerSymbol"/> instances that are not bindable or editable by the user.
    /// </summary>
    internal class ReadOnlyCompilerSymbolViewModel : ICompilerSymbolViewModel, INotifyPropertyChanged
    {
        private readonly string _name;
        private readonly string _value;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ReadOnlyCompilerSymbolViewModel(string name, string value)
        {
            _name = name;
            _value = value;
        }

        /// <summary>
        /// Gets the name of the symbol
        /// </summary>
        public string SymbolName
        {
            get { return _name; }
            // The setter is empty because the interface requires one, but the name must never
            // change; binding writes are dropped and no change notification is raised.
            set { }
        }
        /// <summary>
        /// Gets the value of the symbol
        /// </summary>
        public string Value
        {
            get { return _value; }
            // The value is fixed at construction, so writes from the view are discarded without
            // raising PropertyChanged.
            set { }
        }

        /// <summary>
        /// Always true, so the view can show the symbol without offering edits.
        /// </summary>
        public bool IsReadOnly => true;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged event for the given property.
        /// </summary>
        /// <param name="propertyName">Property that has PropertyChanged event.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Null when nothing is bound.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
