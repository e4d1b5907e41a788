/*
 * Holds the title, description and progress text shown by the localization progress dialog. Every
 * setter raises PropertyChanged with its property name so that bound views refresh.
 */
using System.ComponentModel;

namespace NationalInstruments.PlatformFramework.Diagnostics.Localization
{
    public class LocalizationProgressDialogViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Shown until a caller assigns a different title.
        /// </summary>
        private string _title = "Localization Tool";
        public string Title
        {
            get { return _title; }
            set
            {
                // There is no equality check, so assigning the same value still raises the event.
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        private string _updateText;
        public string UpdateText
        {
            get { return _updateText; }
            set
            {
                _updateText = value;
                OnPropertyChanged("UpdateText");
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copies the delegate to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
