/*
 * Holds one row's name and value as strings and raises PropertyChanged on every set, even when the
 * text does not change. The values dialog subscribes to each row in its list to check for
 * duplicates after edits.
 */
using System;
using System.ComponentModel;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    // Internal value holder for Ring Display values
    public class RingValue : INotifyPropertyChanged
    {
        private string _name;
        private string _value;
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public RingValue(string name, string value)
        {
            // The setters are used here, but no handler is attached yet, so no event fires during
            // construction.
            Name = name;
            Value = value;
        }

        /// <summary>
        /// ring name
        /// </summary>
        public string Name 
        {
            get { return _name; }
            set 
            {
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        /// <summary>
        /// ring value
        /// </summary>
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                NotifyPropertyChanged("Value");
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String propname)
        {
            // Without subscribers, nothing is raised.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propname));
            }
        }

        #endregion
    }
}
