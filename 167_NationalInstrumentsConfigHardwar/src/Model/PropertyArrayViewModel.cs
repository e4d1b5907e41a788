using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Config.Hardware.Model.UiXml;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// View model for array properties which have many values. For example: analog input terminals.
    /// </summary>
    /// <remarks>
    /// <para>SimplePropertyModel is (amongst other things) bidirectional - it contains the set
    /// and get callbacks used by the controls to interact with the system API.</para>
    /// </remarks>
    public class PropertyArrayViewModel : PropertyViewModelBase
    {
        /// <summary>
        /// The models contained here (note that the first model is SysAttr and the rest are SysAttr+1, SysAttr+2, and so on).
        /// </summary>
        private ObservableCollection<SysApiPropertyModel> _models;

        /// <summary>
        /// Attribute tag used to determine how many models are represented.
        /// </summary>
        private AttributeTag _countTag;

        /// <summary>
        /// The property bag associated with this view model.
        /// </summary>
        private PropertyBag _bag;

        /// <summary>
        /// The model found at SysAttr.
        /// </summary>
        private SysApiPropertyModel _firstModel;

        /// <summary>
        /// The attribute offset (from SysAttr) of each model in <see cref="_models"/>.
        /// </summary>
        private System.Collections.Generic.List<int> _modelSlots = new System.Collections.Generic.List<int>();

        /// <summary>
        /// The number of attribute slots currently represented, including slots without a model.
        /// </summary>
        private int _slotCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyArrayViewModel" /> class.
        /// </summary>
        /// <param name="bag">The bag to retrieve the data from.</param>
        /// <param name="definition">Stuff from the definition.</param>
        /// <param name="manager">The manager in which to register this model with.</param>
        /// <param name="countTag">Tag which stores the number of represented elements.</param>
        internal PropertyArrayViewModel(PropertyBag bag, PropertyDefinition definition, SysApiPropertyGroupManager manager, AttributeTag countTag)
            : base(bag, definition, manager)
        {
            // The bag and count tag must be set before ResizeModelList runs, since DetermineCount
            // reads both.
            _bag = bag;
            _countTag = countTag;
            _models = new ObservableCollection<SysApiPropertyModel>();
            // The model at SysAttr is created once and kept, so index 0 reuses the same instance
            // each time the list grows from empty; it may be null if CreateModel returns some
            // other type.
            _firstModel = CreateModel(PropertyDefinition.SysAttr, null) as SysApiPropertyModel;
            // Sizing happens before the bag events are hooked, so the first fill raises no
            // HasContent change.
            ResizeModelList();

            // Both changes and additions are watched, because the count tag may arrive in the bag
            // after construction.
            _bag.PropertyChanged += Bag_PropertyChangedOrAdded;
            _bag.PropertyAdded += Bag_PropertyChangedOrAdded;
        }

        /// <summary>
        /// Handles an event sent from the bag which owns this model.
        /// </summary>
        /// <param name="sender">The bag which raised the event.</param>
        /// <param name="e">The event being raised.</param>
        private void Bag_PropertyChangedOrAdded(object sender, PropertyEventArgs e)
        {
            // Only the count tag can change how many elements exist; other tags are handled by the
            // individual models.
            if (e.TagID == _countTag)
            {
                bool shouldUpdateVisibility = ResizeModelList();
                if (shouldUpdateVisibility)
                {
                    OnHasContentChanged();
                }
            }
        }

        /// <summary>
        /// Makes sure the model list is appropriately sized for the number of models.
        /// </summary>
        /// <returns><c>true</c> if the model visibility might change, <c>false</c> otherwise.</returns>
        private bool ResizeModelList()
        {
            int currentCount = _slotCount;
            int expectedCount = DetermineCount(_bag, _countTag);
            bool hasCountChanged = false;

            if (expectedCount < currentCount)
            {
                // Trims from the end so the indexes of the kept models, whose slots are recorded in
                // _modelSlots, stay valid while removing.
                for (int i = _models.Count - 1; i >= 0 && _modelSlots[i] >= expectedCount; i--)
                {
                    var model = _models[i];
                    CleanupModel(model);
                    _models.RemoveAt(i);
                    _modelSlots.RemoveAt(i);
                }

                // Visibility can only flip when the list becomes empty; shrinking from 4 to 2
                // leaves HasContent unchanged.
                hasCountChanged = expectedCount == 0;
            }
            else if (expectedCount > currentCount)
            {
                for (int i = currentCount; i < expectedCount; i++)
                {
                    // Element i reads tag SysAttr + i, so a count of 3 yields models for SysAttr,
                    // SysAttr + 1 and SysAttr + 2.
                    var toAdd = i == 0 ? _firstModel : CreateModel(PropertyDefinition.SysAttr + i, null) as SysApiPropertyModel;
                    // A null model is skipped, so the list can hold fewer models than the count
                    // and later indexes shift down.
                    if (toAdd != null)
                    {
                        SetupModel(toAdd);
                        _models.Add(toAdd);
                        _modelSlots.Add(i);
                    }
                }

                // Visibility can only flip when growing from an empty list.
                hasCountChanged = currentCount == 0;
            }

            _slotCount = expectedCount;

            return hasCountChanged;
        }

        /// <summary>
        /// Allows clean-up code during the dispose pattern (being called from a base class).
        /// </summary>
        protected override void Cleanup()
        {
            // Handlers are unhooked from each model before the list is cleared so no removed model
            // keeps calling back into this instance.
            foreach (var model in _models)
            {
                CleanupModel(model);
            }

            _models.Clear();
            // Unhooking the bag events stops a disposed instance from resizing its list.
            _bag.PropertyChanged -= Bag_PropertyChangedOrAdded;
            _bag.PropertyAdded -= Bag_PropertyChangedOrAdded;
        }

        /// <summary>
        /// Called to setup a model.
        /// </summary>
        /// <param name="model">The model to setup.</param>
        protected override void SetupModel(SimplePropertyModel model)
        {
            base.SetupModel(model);
            // Every model is watched, not only the first, so a change on any element updates
            // IsPresent and HasContent.
            model.PropertyChanged += Model_PropertyChanged;
        }

        /// <summary>
        /// Called to cleanup a model.
        /// </summary>
        /// <param name="model">The model to cleanup.</param>
        protected override void CleanupModel(SimplePropertyModel model)
        {
            base.CleanupModel(model);
            model.PropertyChanged -= Model_PropertyChanged;
        }

        /// <summary>
        /// Gets the list of models contained in this model. Typically there will be several controls representing
        /// these list. May be controlled by attributes such as the number of logical lines for AI.
        /// </summary>
        /// <value>The models.</value>
        public ObservableCollection<SysApiPropertyModel> Models
        {
            get { return _models; }
        }

        /// <summary>
        /// Gets the list of tags that the property is interested in.
        /// </summary>
        /// <value>The list of tags.</value>
        public override System.Collections.Generic.IEnumerable<AttributeTag> ApplicableTags
        {
            get
            {
                // The count tag is always included, even without a first model, so count changes
                // are still delivered.
                var tags = new[] { _countTag };
                if (_firstModel == null)
                {
                    return tags;
                }

                return _firstModel.ApplicableTags.Concat(tags);
            }
        }
        
        /// <summary>
        /// Handles the PropertyChanged event of the first model.
        /// </summary>
        /// <remarks>
        /// This is used to forward along the IsPresent changed event.
        /// </remarks>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Data about the event being raised.</param>
        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // ShouldDisplay changes are also reported as IsPresent, because HasContent depends on
            // both.
            if (e.PropertyName == "IsPresent" || e.PropertyName == "ShouldDisplay")
            {
                this.OnPropertyChanged("IsPresent");
                this.OnHasContentChanged();
            }
        }

        public bool IsPresent
        {
            // True when any element is present; an empty list gives false.
            get { return Models.Any(m => m.IsPresent); }
        }

        public bool ShouldDisplay
        {
            get { return this.PropertyDefinition.Visibility != PropertyVisibility.Hidden; }
        }

        public override bool HasContent
        {
            get
            {
                // An empty list has no content, so the array is hidden until the count is known
                // and above zero.
                return Models.Any(m => m.IsPresent && m.ShouldDisplay);
            }
        }

        /// <summary>
        /// Called when the delayed properties have finished loading.
        /// </summary>
        protected override void OnDoneLoadingDelayedProperties()
        {
            // Placeholder text is applied only for always-visible arrays, which show one element
            // even without a count.
            if (PropertyDefinition.Visibility == PropertyVisibility.AlwaysVisible)
            {
                var textToApply = PropertyDefinition.PlaceholderText ?? StringLibrary.PropertyUnknown;
                foreach (var model in Models.OfType<SingleValuePropertyModel>())
                {
                    // We always apply place holder text irrelevant of delayed load status.
                    model.PlaceHolderText = textToApply;
                }
            }
        }

        /// <summary>
        /// Determines the number of elements in the array by using the count value in sysprop.
        /// </summary>
        /// <param name="bag">The system api property bag.</param>
        /// <param name="countTag">The child attribute used to represent the count.</param>
        /// <returns>The count.</returns>
        private int DetermineCount(PropertyBag bag, AttributeTag countTag)
        {
            if (!bag.ContainsProperty(countTag))
            {
                // Without a count tag, an always-visible array still shows one element, so the
                // placeholder has somewhere to appear.
                return this.PropertyDefinition.Visibility == PropertyVisibility.AlwaysVisible ? 1 : 0;
            }
 
            var countType = bag[countTag].Type;
            switch (countType)
            {
                case PropertyType.Int32:
                case PropertyType.UInt32:
                    // A UInt32 count is cast to int here; a count of another type is treated as
                    // zero.
                    return (int)bag[countTag];
                default:
                    return 0;
            }
        }
    }
}
