using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// Represents a propertylike view model.
    /// </summary>
    public class PropertyViewModel : PropertyViewModelBase
    {
        private SimplePropertyModel _model;

        internal PropertyViewModel(PropertyBag bag, PropertyDefinition definition, SysApiPropertyGroupManager manager, CustomPropertyModelFactory customModelFactory)
            : base(bag, definition, manager)
        {
            // The attribute is picked using the bag, and the custom factory may supply the model.
            // Unlike an array, only one model is ever built.
            _model = CreateModel(definition.GetSysAttrWithIndex(bag), customModelFactory);
            SetupModel(_model);
        }

        /// <summary>
        /// Cleans up the current model.
        /// </summary>
        protected override void Cleanup()
        {
            if (_model != null)
            {
                CleanupModel(_model);
                _model = null;
            }
        }

        /// <summary>
        /// Sets up a model by assigning the event handlers and such to them.
        /// </summary>
        /// <param name="model">Model to initialize.</param>
        protected override void SetupModel(SimplePropertyModel model)
        {
            base.SetupModel(model);
            // Subscribes on _model rather than the argument, so this must run only after _model is
            // assigned.
            _model.PropertyChanged += new PropertyChangedEventHandler(Model_PropertyChanged);
        }

        /// <summary>
        /// Cleans up the model and removes all event handlers for it.
        /// </summary>
        /// <param name="model">Model to cleanup.</param>
        protected override void CleanupModel(SimplePropertyModel model)
        {
            base.CleanupModel(model);
            // Cleanup calls this before clearing _model; reversing that order would leave _model
            // null here.
            _model.PropertyChanged -= new PropertyChangedEventHandler(Model_PropertyChanged);
        }

        /// <summary>
        /// Called after LoadingDelayedProperties is called on the PropertyGroupManager
        /// </summary>
        protected override void OnDoneLoadingDelayedProperties()
        {
            if (_model.ShouldDisplay)
            {
                SingleValuePropertyModel valueModel = _model as SingleValuePropertyModel;
                // Only a placeholder still showing the loading text is replaced, so a placeholder
                // set elsewhere is kept.
                if (valueModel != null && valueModel.PlaceHolderText == UixmlStringLibrary.PropertyLoading)
                {
                    valueModel.PlaceHolderText = PropertyDefinition.PlaceholderText ?? UixmlStringLibrary.PropertyUnknown;
                }
            }

            ChoicePropertyModel choiceModel = _model as ChoicePropertyModel;
            if (choiceModel != null)
            {
                // Once loading is done, the placeholder no longer overrides a choice value.
                choiceModel.PlaceHolderOverridesValue = false;
            }
        }

        /// <summary>
        /// Gets the model contained inside this view model.
        /// </summary>
        public SimplePropertyModel Model
        {
            get
            {
                return _model;
            }
        }

        /// <summary>
        /// Gets an enumerable of tags this viewmodel cares about.
        /// </summary>
        public override IEnumerable<AttributeTag> ApplicableTags
        {
            get
            {
                if (_model is SysApiPropertyModel)
                {
                    return ((SysApiPropertyModel)_model).ApplicableTags;
                }

                // Models not backed by the system API contribute no tags.
                return new AttributeTag[0];
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsPresent" || e.PropertyName == "ShouldDisplay")
                OnHasContentChanged();
        }

        /// <summary>
        /// Gets a value indicating whether this propertylike contains any content and should be displayed.
        /// </summary>
        public override bool HasContent
        {
            get
            {
                return _model.IsPresent && _model.ShouldDisplay;
            }
        }
    }
}
