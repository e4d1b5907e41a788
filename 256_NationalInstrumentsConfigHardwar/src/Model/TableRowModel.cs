using System;
using System.ComponentModel;
using System.Globalization;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Represents a row of children in a <see cref="ChildTableViewModel"/>.
    /// </summary>
    public class TableRowModel : INotifyPropertyChanged, System.IComparable<TableRowModel>
    {
        internal TableRowModel(ChildTableViewModel owner, Guid id)
        {
            _ownerSource = owner;
            _id = id;
            // A child row starts with no slot. Int32.MaxValue marks this, which shows as an empty
            // SlotString and sorts after numbered slots.
            _slotNumber = Int32.MaxValue;
        }

        /// <summary>
        /// Rows built this way have no owner and an empty id, so BrowseToChild does nothing for
        /// them.
        /// </summary>
        internal TableRowModel(int slotNumber)
        {
            _slotNumber = slotNumber;
        }

        /// <summary>
        /// Gets or sets the slot number.
        /// </summary>
        public int SlotNumber
        {
            get
            {
                return _slotNumber;
            }
            set
            {
                // -1 means no slot and is stored as Int32.MaxValue, so setting -1 on an unslotted
                // row raises no change.
                int parsedSlotNumber = (value == -1) ? Int32.MaxValue : value;
                if (parsedSlotNumber != _slotNumber)
                {
                    _slotNumber = parsedSlotNumber;
                    OnPropertyChanged("SlotNumber");
                    OnPropertyChanged("SlotString");
                }
            }
        }

        /// <summary>
        /// Gets the slot number representation in a string.
        /// </summary>
        public string SlotString
        {
            get
            {
                // ToString uses the current culture.
                return (_slotNumber == Int32.MaxValue) ? String.Empty : _slotNumber.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the model name.
        /// </summary>
        public string Model
        {
            get
            {
                // Null or empty shows the unknown text. CompareTo uses the raw field, not this
                // text.
                return String.IsNullOrEmpty(_model) ? StringLibrary.EmptyOrUnknown : _model;
            }
            set
            {
                if (value != _model)
                {
                    _model = value;
                    OnPropertyChanged("Model");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the child device.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (value != _name)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                if (value != _serialNumber)
                {
                    _serialNumber = value;
                    OnPropertyChanged("SerialNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the vendor.
        /// </summary>
        public string Vendor
        {
            get
            {
                return _vendor;
            }
            set
            {
                if (value != _vendor)
                {
                    _vendor = value;
                    OnPropertyChanged("Vendor");
                }
            }
        }

        /// <summary>
        /// Browses to this child device.
        /// </summary>
        public void BrowseToChild()
        {
            // An empty id means the row has no child to browse to and may have no owner.
            if (_id != Guid.Empty)
            {
                _ownerSource.BrowseToChild(_id);
            }
        }

        /// <summary>
        /// Compares the current object with another <see cref="TableRowModel"/>.
        /// </summary>
        public int CompareTo(TableRowModel other)
        {
            if (other == null)
            {
                // Null sorts after every row.
                return -1;
            }

            // Rows order by slot first, so unslotted rows, which hold Int32.MaxValue, follow
            // slotted ones.
            int result = _slotNumber - other._slotNumber;
            if (result == 0)
            {
                // Ties are broken by model, then name, then serial number, case-insensitively with
                // the invariant culture. Null strings sort before non-null ones, and Vendor never
                // affects order.
                result = String.Compare(_model, other._model, true, CultureInfo.InvariantCulture);
                if (result == 0)
                {
                    result = String.Compare(_name, other._name, true, CultureInfo.InvariantCulture);
                    if (result == 0)
                    {
                        result = String.Compare(_serialNumber, other._serialNumber, true, CultureInfo.InvariantCulture);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Occurs when the value of a property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that was changed</param>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private ChildTableViewModel _ownerSource;

        private Guid _id;
        private int _slotNumber;
        private string _model;
        private string _name;
        private string _serialNumber;
        private string _vendor;
    }
}
