using System;
using System.ComponentModel;
using System.Globalization;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// Provides a lightweight model for a row that can be displayed in the 
    /// child device table.
    /// </summary>
    public class TableRowModel : INotifyPropertyChanged, IComparable<TableRowModel>
    {
        // NOTE: internal visibility is to create an observable collection to hold te
        //       table row models.  Once created the collection can be put out as a
        //       public property.
        internal TableRowModel(ChildTableViewModel owner, Guid id)
        {
            _ownerSource = owner;
            _id = id;
            // Rows created for a device start with no known slot, stored as int.MaxValue, so they
            // sort after every slotted row.
            _slotNumber = int.MaxValue;  // Make sure item is sorted to the bottom (unknown location)
        }

        /// <summary>
        /// This row has no owner and an empty id, so BrowseToChild does nothing for it.
        /// </summary>
        internal TableRowModel(int slotNumber)
        {
            _slotNumber = slotNumber;
        }

        #region Properties
        /// <summary>
        /// Gets or sets the slot number for the device being represented in the table row model.
        /// </summary>
        public int SlotNumber
        {
            get
            {
                return _slotNumber;
            }
            set
            {
                // -1 means the slot is unknown. It is stored as int.MaxValue, so SlotString is
                // empty and the row sorts last. For example, setting -1 gives an empty SlotString.
                int newValue = (value == -1) ? int.MaxValue : value;
                if (newValue != _slotNumber)
                {
                    _slotNumber = newValue;
                    OnPropertyChanged("SlotNumber");
                    // SlotString is derived from the slot number, so it must be announced together
                    // with it.
                    OnPropertyChanged("SlotString");
                }
            }
        }

        /// <summary>
        /// Returns the slot number as a string value.  If the slot number is missing
        /// an empty string is returned.
        /// </summary>
        public string SlotString
        {
            get
            {
                return (_slotNumber != int.MaxValue) ? _slotNumber.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the model for the selected row in the table.
        /// </summary>
        public string Model
        {
            get
            {
                // A null or empty model is shown as the placeholder text, but CompareTo sorts on
                // the raw field.
                return string.IsNullOrEmpty(_model) ? Config.Hardware.StringLibrary.EmptyOrUnknown : _model;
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
        /// Gets or sets the name of the device for the selected row in the table.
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
        /// Gets or sets the serial number for the device for the selected row in the table.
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
        /// Gets or sets the vendor of the device for the selected row in the table.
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
        #endregion

        #region Methods
        /// <summary>
        /// Called when the row has been selected (double clicked) in order to browse to the device's
        /// "home" delegage.
        /// </summary>
        public void BrowseToChild()
        {
            // The empty-id check also keeps the owner from being used on rows built from a slot
            // number alone, whose owner is null.
            if (_id != Guid.Empty)
            {
                _ownerSource.BrowseToChild(_id);
            }
        }

        /// <summary>
        /// Allows for the sorting of the TableRowModel objects in the table object
        /// based on slot number, model, name, then serial number.
        /// </summary>
        /// <param name="other">The next object to compare against</param>
        /// <returns>-1 if this object is "less than" the other, 0 if they are equal, 
        /// 1 if this object is "greater than" the other</returns>
        public int CompareTo(TableRowModel other)
        {
            if (other == null)
            {
                // A null other always reports this row as smaller.
                return -1;
            }

            // Slots are compared by difference. For example, slots 2 and 5 give -3, and an unknown
            // slot (int.MaxValue) compared with slot 3 is positive. Ties fall through to model,
            // then name, then serial number. Those are compared on the raw fields, ignoring case,
            // with the invariant culture, and a null string sorts before any non-null one. Vendor
            // never affects the order.
            int compare;

            // first compare the slot numbers
            compare = this.SlotNumber - other.SlotNumber;

            // if they are equal...
            if (compare == 0)
            {
                // compare the models
                compare = string.Compare(_model, other._model, true, CultureInfo.InvariantCulture);

                // if they are equal...
                if (compare == 0)
                {
                    // compare the names
                    compare = string.Compare(_name, other._name, true, CultureInfo.InvariantCulture);

                    // if they are equal...
                    if (compare == 0)
                    {
                        // compare the serial numbers
                        compare = string.Compare(_serialNumber, other._serialNumber, true, CultureInfo.InvariantCulture);
                    }
                }
            }

            return compare;
        }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Protected Methods
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Private Members
        private ChildTableViewModel _ownerSource;
        private Guid _id;
        private int _slotNumber;
        private string _model;
        private string _name;
        private string _serialNumber;
        private string _vendor;
        #endregion
    }
}
