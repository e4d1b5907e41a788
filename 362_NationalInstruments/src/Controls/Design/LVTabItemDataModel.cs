using System.ComponentModel;
using System.Runtime.CompilerServices;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Data model for an individual LVTabItem
    /// </summary>
    public class LVTabItemDataModel : INotifyPropertyChanged
    {
        private string _header;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">associated tab item model</param>
        public LVTabItemDataModel(LVTabItemModel element)
        {
            TabItemModel = element;
            // The header is a copy; later changes to the model's header don't update it.
            _header = element.Header;
        }

        internal LVTabItemModel TabItemModel { get; }

        /// <summary>
        /// Value for the header text of the tab item
        /// </summary>
        public string Header
        {
            get { return _header;  }

            set
            {
                // Raises even when the value is unchanged. LVTabControlDataModel writes the header
                // to the model in a new transaction on every raise.
                _header = value;
                RaisePropertyChanged(nameof(Header));
            }
        }

        /// <summary>
        /// Notifies the consumer of any changes to designer visible properties.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises data bound property changed events.
        /// </summary>
        /// <param name="propertyName">The name of the specific property that was modified.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
