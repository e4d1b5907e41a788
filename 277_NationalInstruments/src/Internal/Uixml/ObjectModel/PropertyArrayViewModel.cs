using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// View model for a PropertyArray.  Represents the value of an array.
    /// </summary>
    public class PropertyArrayViewModel : PropertyViewModelBase
    {
        private ObservableCollection<SysApiPropertyModel> _models;
        private NationalInstruments.Internal.SystemApi.AttributeTag _countTag;
        private PropertyBag _bag;
        private SysApiPropertyModel _firstModel;
        // The attribute offset (from SysAttr) of each model, and the count the list stands for.
        private List<int> _modelSlots = new List<int>();
        private int _slotCount;
        private string _tableID;
        internal PropertyArrayViewModel(NationalInstruments.Internal.SystemApi.PropertyBag bag, PropertyDefinition definition, SysApiPropertyGroupManager manager, NationalInstruments.Internal.SystemApi.AttributeTag countTag, string tableID)
            : base(bag, definition, manager)
        {
            _bag = bag;
            _countTag = countTag;
            _tableID = tableID;

            _models = new ObservableCollection<SysApiPropertyModel>();
            // The model for index 0 is created once and kept even while the count is zero. It is
            // reused when rows return, and ApplicableTags can still list its tags.
            _firstModel = CreateModel(this.PropertyDefinition.SysAttr, null) as SysApiPropertyModel;
            // The list is sized before the bag handlers are attached.
            ResizeModelList();

            _bag.PropertyChanged += Bag_PropertyChangedOrAdded;
            _bag.PropertyAdded += Bag_PropertyChangedOrAdded;
        }

        private void Bag_PropertyChangedOrAdded(object sender, PropertyEventArgs e)
        {
            // Only changes to the count tag resize the list.
            if (e.TagID == _countTag)
            {
                // Content change is raised only when the array goes from empty to non-empty or
                // back.
                if (ResizeModelList())
                    OnHasContentChanged();
            }
        }

        /// <summary>
        /// Returns true only when the list crosses zero. Example: 3 to 0 gives true, 0 to 2 gives
        /// true, 2 to 5 gives false.
        /// </summary>
        private bool ResizeModelList()
        {
            int currentCount = _slotCount;
            int expectedCount = DetermineCount(_bag, _countTag);

            bool wasHidden = false;
            if (expectedCount < currentCount)
            {
                // Removed from the end so lower indexes keep their positions; each model is
                // unhooked before removal.
                for (int i = _models.Count - 1; i >= 0 && _modelSlots[i] >= expectedCount; --i)
                {
                    var model = _models[i];
                    CleanupModel(model);
                    _models.RemoveAt(i);
                    _modelSlots.RemoveAt(i);
                }

                wasHidden = (expectedCount == 0);
            }
            else if (expectedCount > currentCount)
            {
                for (int i = currentCount; i < expectedCount; ++i)
                {
                    // Element i uses the base attribute plus i, and index 0 reuses the first
                    // model. Example: for base tag T, rows 0 to 2 use T, T+1 and T+2.
                    SysApiPropertyModel model = (i == 0) ? _firstModel : CreateModel(this.PropertyDefinition.SysAttr + i, null) as SysApiPropertyModel;

                    // A model that cannot be created is skipped, so Models can hold fewer entries
                    // than the count.
                    if (model != null)
                    {
                        SetupModel(model);
                        _models.Add(model);
                        _modelSlots.Add(i);
                    }
                }

                wasHidden = (currentCount == 0);
            }

            _slotCount = expectedCount;

            return wasHidden;
        }

        /// <summary>
        /// Cleans up all currently existing models.
        /// </summary>
        protected override void Cleanup()
        {
            foreach (var model in _models)
            {
                CleanupModel(model);
            }
            _models.Clear();
            _bag.PropertyChanged -= new System.EventHandler<NationalInstruments.Internal.SystemApi.PropertyEventArgs>(Bag_PropertyChangedOrAdded);
            _bag.PropertyAdded -= new System.EventHandler<NationalInstruments.Internal.SystemApi.PropertyEventArgs>(Bag_PropertyChangedOrAdded);
        }

        /// <summary>
        /// Sets up a model by assigning the event handlers and such to them.
        /// </summary>
        /// <param name="model">Model to initialize.</param>
        protected override void SetupModel(SimplePropertyModel model)
        {
            base.SetupModel(model);
            model.PropertyChanged += new PropertyChangedEventHandler(Model_PropertyChanged);
        }

        /// <summary>
        /// Cleans up the model and removes all event handlers for it.
        /// </summary>
        /// <param name="model">Model to cleanup.</param>
        protected override void CleanupModel(SimplePropertyModel model)
        {
            base.CleanupModel(model);
            model.PropertyChanged -= new PropertyChangedEventHandler(Model_PropertyChanged);
        }

        /// <summary>
        /// Gets the collection of models that represents this array.
        /// </summary>
        public ObservableCollection<SysApiPropertyModel> Models
        {
            get
            {
                return _models;
            }
        }

        /// <summary>
        /// Gets an enumerable of tags this viewmodel cares about.
        /// </summary>
        public override IEnumerable<NationalInstruments.Internal.SystemApi.AttributeTag> ApplicableTags
        {
            get
            {
                var countTags = new AttributeTag[] { _countTag };
                // The count tag is always included, so count changes are tracked even when there
                // is no element model.
                if (_firstModel == null)
                {
                    return countTags;
                }
                else
                {
                    return _firstModel.ApplicableTags.Concat(countTags);
                }
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsPresent" || e.PropertyName == "ShouldDisplay")
            {
                // IsPresent and HasContent both derive from the elements, so either change
                // refreshes both.
                OnPropertyChanged("IsPresent");
                OnHasContentChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this propertyarray has a model that indicates that it is present.
        /// </summary>
        public bool IsPresent
        {
            get
            {
                foreach (var model in _models)
                {
                    if (model.IsPresent)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this propertyarray should be shown.
        /// </summary>
        public bool ShouldDisplay
        {
            get
            {
                // Depends only on the definition, not on the elements.
                return (PropertyDefinition.Visibility != PropertyVisibility.Hidden);
            }
        }

        /// <summary>
        ///  Gets a value indicating whether this PropertyArray contains any content and should be displayed.
        /// </summary>
        public override bool HasContent
        {
            get
            {
                foreach (SimplePropertyModel item in _models)
                {
                    if (item.IsPresent && item.ShouldDisplay)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the ID of the table this array belongs to
        /// </summary>
        public string TableID
        {
            get { return _tableID; }
        }

        /// <summary>
        ///  Called after LoadingDelayedProperties is called on the PropertyGroupManager
        /// </summary>
        protected override void OnDoneLoadingDelayedProperties()
        {
            // Only always-visible arrays get a placeholder, and only on the elements that exist at
            // this moment.
            if (PropertyDefinition.Visibility == PropertyVisibility.AlwaysVisible)
            {
                string placeholder = PropertyDefinition.PlaceholderText ?? UixmlStringLibrary.PropertyUnknown;

                foreach (SingleValuePropertyModel model in _models.OfType<SingleValuePropertyModel>())
                {
                    model.PlaceHolderText = placeholder;
                }
            }

            foreach (ChoicePropertyModel choiceModel in _models.OfType<ChoicePropertyModel>())
            {
                choiceModel.PlaceHolderOverridesValue = false;
            }
        }

        private int DetermineCount(PropertyBag bag, AttributeTag countTag)
        {
            // A missing count tag means zero rows, except that an always-visible array shows one
            // row.
            if (!bag.ContainsProperty(countTag))
                return (PropertyDefinition.Visibility == PropertyVisibility.AlwaysVisible) ? 1 : 0;

            PropertyType type = bag[countTag].Type;

            // Only integer counts are used; a count of any other type means no rows.
            if (type == PropertyType.Int || type == PropertyType.UnsignedInt)
                return (int)bag[countTag];
            else
                return 0;
        }
    }
}
