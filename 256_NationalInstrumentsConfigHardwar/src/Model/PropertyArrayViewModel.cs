using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Config.Hardware.Model.UiXml;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// PropertyArrayViewModel holds information for a property that exists in several instances and is shown as a table.
    /// </summary>
    public class PropertyArrayViewModel : PropertyViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the PropertyArrayViewModel class. The supplied <see cref="bag"/> needs to be non-null,
        /// but does not need to contain the correct properties.
        /// </summary>
        /// <param name="bag">bag containing the tags in this property</param>
        /// <param name="definition">property definition</param>
        /// <param name="manager">The sysapi property group manager the property should use.</param>
        /// <param name="countTag">The tag holding the number of instances of the property.</param>
        /// <param name="tableID">The ID of this table.</param>
        internal PropertyArrayViewModel(PropertyBag bag, PropertyDefinition definition, SysApiPropertyGroupManager manager,
                                        AttributeTag countTag, string tableID)
            : base(bag, definition, manager)
        {
            // The bag is kept so that later count changes can resize the rows and Cleanup can
            // detach from it.
            _bag = bag;
            _countTag = countTag;

            _tableID = tableID;

            _models = new ObservableCollection<SysApiPropertyModel>();

            // The first model must exist before ResizeModelList, which reuses it for row 0 and
            // does not create a new one. If CreateModel does not yield a SysApiPropertyModel, this
            // stays null and row 0 is skipped.
            _firstModel = CreateModel(PropertyDefinition.SysAttr, null) as SysApiPropertyModel;
            ResizeModelList();

            // Handlers are attached only after the initial sizing. Both change and add are watched
            // because the count tag may first appear in the bag after construction. Cleanup
            // detaches both.
            _bag.PropertyChanged += Bag_PropertyChangedOrAdded;
            _bag.PropertyAdded += Bag_PropertyChangedOrAdded;
        }

        /// <summary>
        /// Watches for changes in count properties such that we can know when to add new models, or remove ones
        /// </summary>
        /// <param name="sender">event's sender</param>
        /// <param name="e">event args - contains the tag that changed</param>
        private void Bag_PropertyChangedOrAdded(object sender, PropertyEventArgs e)
        {
            // Only the count tag resizes the table. Other tag changes reach the rows through their
            // own models.
            if (e.TagID == _countTag)
            {
                // HasContentChanged is raised only when the row count crosses zero. Row-level
                // changes are reported through Model_PropertyChanged instead.
                if (ResizeModelList() == true)
                {
                    OnHasContentChanged();
                }
            }
        }

        /// <summary>
        /// Resizes our list of models based on the new count value - either deletes some models, or adds some new
        /// models.
        /// </summary>
        /// <returns>Returns if the hasContent property changed</returns>
        private bool ResizeModelList()
        {
            int oldCount = _slotCount;

            int newCount = DetermineCount(_bag, _countTag);

            bool hasContentChanged = false;

            if (newCount < oldCount)
            {
                // Rows are removed from the end so the remaining indexes stay valid. Each row is
                // cleaned up before removal so its handlers are detached.
                for (int i = _models.Count - 1; i >= 0 && _modelSlots[i] >= newCount; i--)
                {
                    SysApiPropertyModel removingModel = _models[i];
                    CleanupModel(removingModel);

                    _models.RemoveAt(i);
                    _modelSlots.RemoveAt(i);
                }
                // Shrinking reports a content change only when no rows remain. For example, 3 to 0
                // returns true, and 3 to 1 returns false.
                hasContentChanged = (newCount == 0);
            }
            else if (newCount > oldCount)
            {
                // Growth starts at the current count, so existing rows keep their models. For
                // example, growing from 1 to 3 creates rows 1 and 2 only.
                for (int i = oldCount; i < newCount; i++)
                {
                    // indexes beyond 0 are always going to be of the "indexed attribute" style - i.e. myCount, myCount2, myCount3
                    SysApiPropertyModel model = (i == 0) ? _firstModel : CreateModel((PropertyDefinition.SysAttr + i), null) as SysApiPropertyModel;

                    // A row whose model could not be created is skipped, so Models can hold fewer
                    // rows than the count.
                    if (model != null)
                    {
                        SetupModel(model);

                        _models.Add(model);
                        _modelSlots.Add(i);
                    }
                }
                // Growing reports a content change only when starting from zero. For example, 0 to
                // 2 returns true, and 1 to 2 returns false.
                hasContentChanged = (oldCount == 0);
            }

            _slotCount = newCount;
            return hasContentChanged;
        }

        protected override void Cleanup()
        {
            // Every row is detached before the list is cleared. After the bag handlers are
            // removed, this view model no longer follows the bag.
            foreach (SysApiPropertyModel model in _models)
            {
                CleanupModel(model);
            }
            _models.Clear();

            _bag.PropertyChanged -= Bag_PropertyChangedOrAdded;
            _bag.PropertyAdded -= Bag_PropertyChangedOrAdded;
        }

        protected override void SetupModel(SimplePropertyModel model)
        {
            base.SetupModel(model);

            // A row's IsPresent and ShouldDisplay changes are forwarded as table-level
            // notifications. CleanupModel removes this handler.
            model.PropertyChanged += Model_PropertyChanged;
        }

        protected override void CleanupModel(SimplePropertyModel model)
        {
            base.CleanupModel(model);

            model.PropertyChanged -= Model_PropertyChanged;
        }

        /// <summary>
        /// Gets the list of models representing the various "rows" of this table - that is, the various instances
        /// of the property that exist.
        /// </summary>
        public ObservableCollection<SysApiPropertyModel> Models
        {
            get
            {
                return _models;
            }
        }

        /// <summary>
        /// Gets the list of sysapi attribute tags represented by this model.
        /// </summary>
        public override IEnumerable<AttributeTag> ApplicableTags
        {
            get
            {
                AttributeTag[] countTagArray = new AttributeTag[] { _countTag };
                // The count tag is always listed. When there is no first model, it is the only
                // tag. Tags of rows beyond the first are not listed here.
                return (_firstModel == null) ? countTagArray : _firstModel.ApplicableTags.Concat(countTagArray);
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two row properties feed IsPresent and HasContent, so other row changes
            // are ignored.
            if (e.PropertyName == "IsPresent" || e.PropertyName == "ShouldDisplay")
            {
                OnPropertyChanged("IsPresent");
                OnHasContentChanged();
            }
        }

        /// <summary>
        /// Gets a boolean value indicating if the property is present on the item.
        /// </summary>
        public bool IsPresent
        {
            get
            {
                // True when any row is present. An empty table is never present.
                foreach(var m in _models)
                    if( m.IsPresent )
                        return true;

                return false;
            }
        }

        /// <summary>
        /// Gets a boolean value indicating if the property should be displayed in the UI.
        /// </summary>
        public bool ShouldDisplay
        {
            get
            {
                // This depends only on the definition, not on whether any row is shown.
                return PropertyDefinition.Visibility != PropertyVisibility.Hidden;
            }
        }

        /// <summary>
        /// Gets a boolean value indicating if this property model has content. The notion of "having content" varies
        /// based on the model type, but generally indicates that the model has a non-null value. So, a property whose value
        /// is null returns HasContent = false, and a property value that's not initialized returns HasContent = false.
        /// </summary>
        public override bool HasContent
        {
            get
            {
                // A row counts only if it is both present and displayed. A table with no rows has
                // no content.
                foreach( var m in _models )
                    if( m.IsPresent && m.ShouldDisplay )
                        return true;
                        
                return false;
            }
        }

        /// <summary>
        /// Gets the ID of this table - this is used as an ID in an "xml-like" fashion to distinguish between
        /// groups of tables of the same property.
        /// </summary>
        public string TableID
        {
            get
            {
                return _tableID;
            }
        }

        protected override void OnDoneLoadingDelayedProperties()
        {
            // Only AlwaysVisible tables get a placeholder here, and only rows that are
            // single-value models. Rows added after this call are not updated by it.
            if (PropertyDefinition.Visibility == PropertyVisibility.AlwaysVisible)
            {
                string placeHolderText = PropertyDefinition.PlaceholderText ?? StringLibrary.PropertyUnknown;
                foreach (var model in Models.OfType<SingleValuePropertyModel>())
                {
                    model.PlaceHolderText = placeHolderText;
                }
            }
        }

        /// <summary>
        /// Determines the number of "rows" in this table based on the value of the supplied count tag.
        /// </summary>
        private int DetermineCount(PropertyBag bag, AttributeTag countTag)
        {
            // With no count tag, an AlwaysVisible table still gets one row and any other table
            // gets none.
            if (!bag.ContainsProperty(countTag))
            {
                // if we don't contain the count property, we might still be implied that we want one model, if 
                // we are always visible. So, if the XML says that we're always visible, we'll still display something
                return (PropertyDefinition.Visibility == PropertyVisibility.AlwaysVisible) ? 1 : 0;
            }

            // Only Int32 and UInt16 counts are read. Any other type gives zero rows.
            PropertyType countType = bag[countTag].Type;
            switch (countType)
            {
                case PropertyType.Int32:
                case PropertyType.UInt16:
                    return (int)bag[countTag];
                default:
                    return 0;
            }
        }


        private ObservableCollection<SysApiPropertyModel> _models;
        private AttributeTag _countTag;
        private PropertyBag _bag;
        private SysApiPropertyModel _firstModel;
        // The attribute offset (from SysAttr) of each model, and the count the list stands for.
        private List<int> _modelSlots = new List<int>();
        private int _slotCount;
        private string _tableID;
    }
}
