using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Config.Controls;
using NationalInstruments.Config.Hardware.Model.UiXml;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Represents a property with the subgroup
    /// </summary>
    public class PropertyViewModel : PropertyViewModelBase
    {
        SimplePropertyModel _model;

        internal PropertyViewModel(PropertyBag bag, PropertyDefinition definition, SysApiPropertyGroupManager manager, CustomPropertyModelFactory customModelFactory)
            : base(bag, definition, manager)
        {
            // Both calls are virtual and run inside the constructor. _model must be assigned
            // before SetupModel, because the override subscribes through _model.
            _model = CreateModel(definition.GetSysAttrWithIndex(bag), customModelFactory);
            SetupModel(_model);            
        }
        
        protected override void Cleanup()
        {
            if (_model != null)
            {
                CleanupModel(_model);
                // Clearing the field makes a second Cleanup a no-op.
                _model = null;
            }
        }

        protected override void SetupModel(SimplePropertyModel model)
        {
            base.SetupModel(model);

            // Uses the field rather than the parameter. This is correct only while both refer to
            // the same model.
            _model.PropertyChanged += Model_PropertyChanged;
        }

        protected override void CleanupModel(SimplePropertyModel model)
        {
            base.CleanupModel(model);

            // Runs before Cleanup nulls the field, which this unsubscription relies on.
            _model.PropertyChanged -= Model_PropertyChanged;
        }
                
        protected override void OnDoneLoadingDelayedProperties()
        {
            // Uses the same condition as the base SetupModel, so this swaps the loading text for
            // the final placeholder once loading ends.
            if (PropertyDefinition.Visibility == PropertyVisibility.AlwaysVisible && _model is SingleValuePropertyModel)
            {
                ((SingleValuePropertyModel)_model).PlaceHolderText = PropertyDefinition.PlaceholderText ?? StringLibrary.PropertyUnknown;
            }
        }
        
        /// <summary>
        /// Gets the underlying PropertyModel.
        /// This object holds the value of the property, and power methods to change the property value
        /// and verify the validity of the values.
        /// </summary>
        public SimplePropertyModel Model
        {
            get
            {
                return _model;
            }
        }

        /// <summary>
        /// Gets the applicable tags (system attributes) of the underlying PropertyModel
        /// </summary>
        public override IEnumerable<NationalInstruments.Internal.SystemApi.AttributeTag> ApplicableTags
        {
            get
            {
                // Non-SysApi models report an empty tag list, never null.
                return ((_model is SysApiPropertyModel)) ? ((SysApiPropertyModel)_model).ApplicableTags : new AttributeTag[] { };
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two properties feed HasContent, so other model changes are not forwarded.
            if (e.PropertyName == "IsPresent" || e.PropertyName == "ShouldDisplay")
            {
                OnHasContentChanged();
            }
        }

        /// <summary>
        /// Gets whether the property view model has any presence in the whole UI (is present or should.
        /// While a property may be present, there are certain cases where property can be present but not
        /// displayed. This is used to retroactively remove/add UX items after the initial ViewModel openeing
        /// </summary>
        public override bool HasContent
        {
            get
            {
                // A property that is present but marked not to display counts as having no
                // content.
                return _model.IsPresent && _model.ShouldDisplay;
            }
        }
    }
}
