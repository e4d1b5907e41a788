/*
 * Holds one status row for a network adapter: a main status text, secondary text, and two
 * caption/action pairs. The UI can use these to offer up to two commands. The owning adapter
 * source is fixed at construction. Every public setter stores its value and then raises a change
 * notification under the property's name, even when the value is the same. ToString returns
 * StatusText, so the row shows as its status wherever a string is needed.
 */
using System;
using NationalInstruments.Config.ObjectModel;

namespace NationalInstruments.Config.NetworkConfig.Models
{
    public class StatusPropertyModel : SimplePropertyModel
    {
        private NetworkAdapterSource _owner;
        private string _statusText;
        private string _secondaryText;
        private string _commandCaption1, _commandCaption2;
        private Action _command1, _command2;
        /// <summary>
        /// Plain field behind InternalID. Unlike the public properties, setting InternalID raises
        /// no change notification.
        /// </summary>
        private string _internalID;

        public StatusPropertyModel(NetworkAdapterSource owner)
        {
            _owner = owner;
            // The model is marked writable from the start, and nothing in this class clears that
            // flag.
            IsWritable = true;
        }

        internal string InternalID
        {
            get
            { return _internalID; }
            set
            { _internalID = value; }
        }

        public string StatusText
        {
            get { return _statusText; }
            set
            {
                _statusText = value;
                base.OnPropertyChanged("StatusText");
            }
        }

        public string SecondaryText
        {
            get { return _secondaryText; }
            set
            {
                _secondaryText = value; 
                base.OnPropertyChanged("SecondaryText");
            }
        }

        public string CommandCaption1
        {
            get { return _commandCaption1; }
            set
            {
                _commandCaption1 = value;
                base.OnPropertyChanged("CommandCaption1");
            }
        }

        public Action Command1
        {
            get { return _command1; }
            set
            {
                _command1 = value;
                base.OnPropertyChanged("Command1");
            }
        }

        public string CommandCaption2
        {
            get { return _commandCaption2; }
            set
            {
                _commandCaption2 = value;
                base.OnPropertyChanged("CommandCaption2");
            }
        }

        public Action Command2
        {
            get { return _command2; }
            set
            {
                _command2 = value;
                base.OnPropertyChanged("Command2");
            }
        }

        /// <summary>
        /// Read-only because _owner is assigned only in the constructor.
        /// </summary>
        public NetworkAdapterSource Owner
        {
            get { return _owner; }
        }

        public override string ToString()
        {
            return StatusText;
        }
    }
}
