using System.ComponentModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
    using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;
    public class EnumToDisplayStringMappingGeneric<TEnum> : INotifyPropertyChanged
    {
        private string _displayString = string.Empty;
        private TEnum _enumValue;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        ///     This is the value that will be presented as a string to the user when interacting
        ///     with LabVIEW controls
        /// </summary>
        public string DisplayString
        {
            get { return _displayString; }

            set
            {
                if (_displayString.Equals(value))
                {
                    return;
                }

                _displayString = value;
                NotifyPropertyChanged("DisplayString");
            }
        }

        /// <summary>
        ///     This is the enum that will be stored in the LVDSP Xml file as a string
        /// </summary>
        public TEnum EnumValue
        {
            get { return _enumValue; }

            set
            {
                if (_enumValue != null && _enumValue.Equals(value))
                {
                    return;
                }

                _enumValue = value;
                NotifyPropertyChanged("EnumValue");
            }
        }
    }
}
