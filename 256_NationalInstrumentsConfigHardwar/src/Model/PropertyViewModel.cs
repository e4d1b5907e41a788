using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Config.Hardware.Model.UiXml;
using NationalInstruments.Internal;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// PropertyViewModel holds information for a single orderable property. This class is purely data - it has
    /// no behavior other than change notification
    /// </summary>
    public class PropertyViewModel : PropertyViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the PropertyViewModel class. The supplied <see cref="bag"/> needs to be non-null,
        /// but does not need to contain the correct properties. The constructor will not query the model, in the case
        /// that the property is represented by multiple tags.
        /// </summary>
        /// <param name="bag">bag containing the tags in this property</param>
        /// <param name="definition">property definition</param>
        /// <param name="manager">The sysapi property group manager the property should use.</param>
        /// <param name="customModelFactory">The factory that may or may not provide a custom model for this property.</param>
        internal PropertyViewModel(PropertyBag bag, PropertyDefinition definition, SysApiPropertyGroupManager manager, CustomPropertyModelFactory customModelFactory)
            : base(bag, definition, manager)
        {
            // The attribute tag is resolved against the bag before the model is built. The factory
            // may supply a custom model in place of the default.
            _model = CreateModel(definition.GetSysAttrWithIndex(bag), customModelFactory);
            // _model must already be assigned here, because SetupModel subscribes through the
            // field rather than its argument.
            SetupModel(_model);
        }

        protected override void Cleanup()
        {
            if (_model != null)
            {
                // CleanupModel detaches through _model, so the field is cleared only afterwards.
                CleanupModel(_model);
                _model = null;
            }
        }

        protected override void SetupModel(SimplePropertyModel model)
        {
            base.SetupModel(model);

            // The handler is attached to the _model field. The only call shown passes _model
            // itself.
            _model.PropertyChanged += Model_PropertyChanged;
        }

        protected override void CleanupModel(SimplePropertyModel model)
        {
            base.CleanupModel(model);

            _model.PropertyChanged -= Model_PropertyChanged;
        }

        protected override void OnDoneLoadingDelayedProperties()
        {
            SingleValuePropertyModel svpModel = _model as SingleValuePropertyModel;
            // Only a single-value model still showing the loading text is changed, so a
            // placeholder set by rules is kept.
            if (svpModel != null && svpModel.PlaceHolderText == StringLibrary.PropertyLoading)
            {
                svpModel.PlaceHolderText = PropertyDefinition.PlaceholderText ?? StringLibrary.PropertyUnknown;
            }

            // Once delayed loading is done, a choice model shows its value instead of the
            // placeholder.
            if (_model is ChoicePropertyModel)
            {
                ((ChoicePropertyModel)_model).PlaceHolderOverridesValue = false;
            }
        }

        /// <summary>
        /// Gets the <see cref="PropertyModel"/> backing this viewmodel.
        /// </summary>
        public SimplePropertyModel Model
        {
            get
            {
                return _model;
            }
        }

        /// <summary>
        /// Gets the list of sysapi attribute tags represented by this model.
        /// </summary>
        public override IEnumerable<AttributeTag> ApplicableTags
        {
            get
            {
                SysApiPropertyModel sysApiModel = _model as SysApiPropertyModel;
                // Models that are not SysApiPropertyModel, such as custom ones, report no tags.
                return (sysApiModel != null) ? sysApiModel.ApplicableTags : new AttributeTag[0];
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsPresent" || e.PropertyName == "ShouldDisplay")
            {
                OnHasContentChanged();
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
                // This requires _model, which Cleanup sets to null.
                return _model.IsPresent && _model.ShouldDisplay;
            }
        }

        private SimplePropertyModel _model;
    }
}
