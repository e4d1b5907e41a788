using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.Config.Hardware;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// Child table ViewModel
    /// </summary>
    public class ChildTableViewModel : INotifyPropertyChanged, Config.Hardware.IChildTableDataSite
    {
        private readonly IChildTableDataSource _unmanagedSource;
        private Dictionary<Guid, TableRowModel> _tableData = new Dictionary<Guid, TableRowModel>();
        private Dictionary<Guid, TableRowModel> _tempSiteData;
        private readonly ObservableCollection<TableRowModel> _rows = new ObservableCollection<TableRowModel>();

        private string _caption;
        private int[] _tags;
        private bool _showEmptySlots;

        private int _slotCount;
        private int _firstSlotNumber;
        private int _emptySlotCount;

        private static readonly int[] DefaultColumnTags =
        {
            (int)AttributeTag.SlotNumber, (int)AttributeTag.ModelName,
            (int)AttributeTag.DriverUserAlias0, (int)AttributeTag.SerialNumber
        };

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="comObject">Com object</param>
        /// <param name="bag">Property bag</param>
        public ChildTableViewModel(object comObject, PropertyBag bag)
        {
            if (comObject == null)
            {
                throw new ArgumentNullException("comObject");
            }

            // A COM object that does not implement IChildTableDataSource fails this cast and
            // throws from the constructor.
            _unmanagedSource = (IChildTableDataSource)comObject;
            InitializeViewInfo(bag);
            Update();
        }

        #region Public Properties

        /// <summary>
        /// Get the current table caption
        /// </summary>
        public string Caption => _caption;

        /// <summary>
        /// Get the current table rows.
        /// </summary>
        public ICollection<TableRowModel> TableRows => _rows;

        /// <summary>
        /// Get whether this child table supports hiding empty slots.
        /// </summary>
        public bool SupportsShowHideEmptySlots => _slotCount > 1;

        #endregion

        #region Public Function

        /// <summary>
        /// Update the columns' data shown in each row.
        /// </summary>
        public void Update()
        {
            // A non-null _tempSiteData means a GetChildTableData call is still running, so an
            // Update re-entered from its callbacks returns here and leaves the dictionary being
            // filled alone.
            if (_tempSiteData != null)
            {
                return;
            }

            var updateSucceeded = false;

            // Unmanaged code keeps the site until Release is called, so the site must not qualify for garbage collection
            // (GC) collection early. This prevents unmanaged code from Releasing freed memory.
            var uc = IntPtr.Zero;

            try
            {
                uc = Marshal.GetIUnknownForObject(this);
                _tempSiteData = new Dictionary<Guid, TableRowModel>();
                _unmanagedSource.GetChildTableData(_tags.Length, _tags, this);
                // _tableData is replaced only after the call returns. If it throws, the previous
                // data and rows stay as they were, because UpdateRowList runs only on success.
                _tableData = _tempSiteData;
                updateSucceeded = true;
            }
            catch (COMException)
            {
                // Ignore errors. This usually fails if the object doesn't support the tags we requested.
            }
            catch (NotImplementedException)
            {
            }
            finally
            {
                // This is cleared even on failure, so the next Update is not taken as still in
                // progress.
                _tempSiteData = null;
                // Marshal.Release balances the reference added by GetIUnknownForObject. It is
                // skipped when that call never returned a pointer.
                if (uc != IntPtr.Zero)
                {
                    Marshal.Release(uc);
                }
            }

            if (updateSucceeded)
            {
                UpdateRowList();
            }
        }

        /// <summary>
        /// Go to the child row with the given ID.
        /// </summary>
        /// <param name="id">ID of the child to which to navigate</param>
        public void BrowseToChild(Guid id)
        {
            // Only NotImplementedException is swallowed here, and a COMException reaches the
            // caller.
            try
            {
                _unmanagedSource.BrowseToChild(id);
            }
            catch (NotImplementedException)
            {
            }
        }

        /// <summary>
        /// IChildTableDataSite interface method
        /// </summary>
        /// <param name="childID">Child ID.</param>
        /// <param name="tagID">Property ID.</param>
        /// <param name="value">The property value or default value to be added.</param>
        void Config.Hardware.IChildTableDataSite.AddChildDataString(Guid childID, int tagID, string value)
        {
            // The row is created before the tag is checked, so a child reported only with
            // unhandled tags still gets a row.
            TableRowModel row = GetRowByID(childID);

            if ((AttributeTag)tagID == AttributeTag.ModelName)
            {
                row.Model = value;
            }
            else if ((AttributeTag)tagID == AttributeTag.SerialNumber)
            {
                row.SerialNumber = value;
            }
            else if ((AttributeTag)tagID == AttributeTag.DriverUserAlias0)
            {
                row.Name = value;
            }
            else if ((AttributeTag)tagID == AttributeTag.VendorName)
            {
                row.Vendor = value;
            }
        }

        /// <summary>
        /// IChildTableDataSite interface method
        /// </summary>
        /// <param name="childID">Child ID</param>
        /// <param name="tagID">Property ID</param>
        /// <param name="value">The property value or default value to be added.</param>
        void Config.Hardware.IChildTableDataSite.AddChildDataInteger(Guid childID, int tagID, int value)
        {
            TableRowModel row = GetRowByID(childID);

            if ((AttributeTag)tagID == AttributeTag.SlotNumber)
            {
                row.SlotNumber = value;
            }
        }

        /// <summary>
        /// Property changed event as required by the INotifyPropertyChanged interface
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise a property changed event
        /// </summary>
        /// <param name="propertyName">Property name</param>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Gets whether this child table supports the VendorName column
        /// </summary>
        public bool SupportsVendor => _tags.Contains((int)AttributeTag.VendorName);

        #endregion

        #region Slot Properties

        /// <summary>
        /// Gets whether some, but not all, slots are empty, so that showing or hiding empty slots makes a difference.
        /// </summary>
        public bool CanShowHideEmptySlots => _emptySlotCount != 0 && _emptySlotCount != _slotCount;

        /// <summary>
        /// Gets whether there is at least one non-empty slot that matches the current property bag.
        /// </summary>
        public bool HasNonEmptySlots => _tableData.Count > 0;

        /// <summary>
        /// Gets or sets a value indicating whether to show empty slot rows
        /// </summary>
        public bool ShowEmptySlots
        {
            // When every slot is empty, empty rows show whatever the flag says. For example, 0 of
            // 8 slots filled gives true here.
            get { return _showEmptySlots || (_emptySlotCount == _slotCount); }
            set
            {
                // This compares against the stored flag, not the getter, so a value set while all
                // slots are empty is kept for later.
                if (value != _showEmptySlots)
                {
                    _showEmptySlots = value;
                    UpdateRowList();
                }
            }
        }

        #endregion

        #region Private Function

        /// <summary>
        /// Initialize the child table view's options
        /// </summary>
        /// <param name="bag">Child table view setting parameters</param>
        private void InitializeViewInfo(PropertyBag bag)
        {
            uint busType = (uint)bag.GetPropertyOrDefault(AttributeTag.ProvidesBusType, 0u);
            var tagList = new List<int>(DefaultColumnTags);
            // Only bus type 1 requests VendorName, and SupportsVendor follows from the same tag
            // list.
            if (busType == 1u)
            {
                tagList.Add((int)AttributeTag.VendorName);
            }
            _tags = tagList.ToArray();
            _caption = Config.Hardware.StringLibrary.SlotDetailsTitle;
            _slotCount = (int)bag.GetPropertyOrDefault(AttributeTag.ProvidesNumSlots, 0);
            _firstSlotNumber = (int)bag.GetPropertyOrDefault(AttributeTag.ProvidesFirstSlotNumber, 1);
            // Until the first successful update fills data, every slot counts as empty.
            _emptySlotCount = _slotCount;
        }

        /// <summary>
        /// Use the data in the hash table to refresh the row collection.
        /// Adds the empty rows if necessary.
        /// </summary>
        private void UpdateRowList()
        {
            var newRows = new List<TableRowModel>();
            var rowSlotMask = new bool[_slotCount];

            // The empty count is recounted from scratch on every rebuild.
            _emptySlotCount = _slotCount;
            foreach (TableRowModel row in _tableData.Values)
            {
                // For example, with a first slot of 2, slot number 5 maps to index 3.
                int slotIndex = row.SlotNumber - _firstSlotNumber;
                // A row whose slot is out of range, or whose slot is already marked, is still
                // listed but does not lower the empty count. This way each slot is counted once.
                if (slotIndex >= 0 && slotIndex < _slotCount && !rowSlotMask[slotIndex])
                {
                    rowSlotMask[slotIndex] = true;
                    --_emptySlotCount;
                }

                newRows.Add(row);
            }

            if (ShowEmptySlots)
            {
                for (int i = 0; i < _slotCount; ++i)
                {
                    if (!rowSlotMask[i])
                    {
                        newRows.Add(new TableRowModel(i + _firstSlotNumber));
                    }
                }
            }

            // Empty placeholders and filled rows are merged into one order by TableRowModel's own
            // comparison.
            newRows.Sort();

            _rows.Clear();
            foreach (var row in newRows)
            {
                _rows.Add(row);
            }

            // ShowEmptySlots is raised too, because its getter depends on _emptySlotCount.
            OnPropertyChanged("CanShowHideEmptySlots");
            OnPropertyChanged("ShowEmptySlots");
        }

        /// <summary>
        /// Get the row with the given ID.
        /// </summary>
        /// <param name="id">The ID of the row to retrieve</param>
        /// <returns>The Row object with that ID; if none exists, a new empty row.</returns>
        private TableRowModel GetRowByID(Guid id)
        {
            TableRowModel row;
            if (!_tempSiteData.TryGetValue(id, out row))
            {
                // A child already known from the last update keeps its existing row object, so
                // only its fields change. Children not reported in this call are dropped, because
                // only _tempSiteData becomes _tableData.
                if (!_tableData.TryGetValue(id, out row))
                {
                    row = new TableRowModel(this, id);
                }

                _tempSiteData[id] = row;
            }

            return row;
        }
        #endregion
    }
}
