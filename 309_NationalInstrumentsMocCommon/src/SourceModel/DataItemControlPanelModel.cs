using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.CommonModel;
using NationalInstruments.PanelCommon;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// MOC Specific things for the <see cref="ControlPanelModel"/>
    /// </summary>
    public abstract class DataItemControlPanelModel : ControlPanelModel
    {
        /// <summary>
        /// The static constructor runs once before any instance exists, so every panel of this type
        /// starts with a white background unless a saved file sets one.
        /// </summary>
        static DataItemControlPanelModel()
        {
            BackgroundSymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(new SMSolidColorBrush(SMColors.White)), typeof(ControlPanelModel));   // CR 439816       
        }

        /// <summary>
        /// Constructs an instance of <see cref="DataItemControlPanelModel"/>
        /// </summary>
        protected DataItemControlPanelModel()
        {
            // Lazy defers the virtual factory call until the service is first queried, so an
            // override does not run from inside the base constructor.
            _typeDefinitionPanelService = new Lazy<ITypeDefinitionPanelService>(CreateTypeDefinitionPanelService);
        }

        /// <inheritdoc/>
        public override string PaletteIdentifier
        {
            get { return "Panel"; }
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Only newly created documents take the toggle's value; parsed documents keep whatever
            // HtmlPanel value their file holds.
            if (!info.ForParse)
            {
                HtmlPanel = PanelCommonFeatureToggles.IsNativeHtmlPanelForNewDocumentsEnabled;
            }
        }

        /// <inheritdoc/>
        protected override void OnAddToContext(UIModel addedModel, LabelModel label, string previousName)
        {
            base.OnAddToContext(addedModel, label, previousName);

            // A control that arrives already bound, for example from a paste or merge, keeps its
            // bindings and gets no new data item.
            IPanelBindable addedBindable = addedModel.ToBindable();
            if (addedModel.ShouldGetDataItem() && !addedBindable.GetBindings().Any())
            {
                // create the data item
                DataItemHelpers.CreateDataItemForUIModel(Owner.GetDataItemOwner(), TransactionManager, addedModel);

                //Fixup label visibility:
                //CR 469304 - If the replacing control has the same name as the original, we will have to show the label manually
                //Model to element adapters, are not called when adding from a label, please see CR 469580
                FixupLabelVisibility(addedModel, label, previousName);
            }
        }

        /// <summary>
        /// The label is forced visible only when a previous name exists and the control's name
        /// ended up the same as it.
        /// </summary>
        private static void FixupLabelVisibility(UIModel addedModel, LabelModel label, string previousName)
        {
            var replacedControl = addedModel.ToPanelControl();
            if (previousName != null
                && replacedControl.Name == previousName)
            {
                label.Visible = true;
            }
        }

        /// <inheritdoc/>
        protected override void OnRemoveFromContext(UIModel removedModel, IUIModelContext context)
        {
            base.OnRemoveFromContext(removedModel, context);

            IDataItemOwner dataItemOwner = this.GetDataItemOwner();
            var removedBindable = removedModel.ToBindable();

            // Moving a control into the panel's unplaced items keeps its bindings and data item;
            // any other removal unbinds it.
            if (context != dataItemOwner.PanelUnplacedItems)
            {
                DataItem defaultPropertyDataItem = removedBindable.GetDefaultPropertyDataItem();
                if (defaultPropertyDataItem != null)
                {
                    //We don't need to worry if we already have data values stored in the reparenting value storage properties
                    //because that bag will just ignore us.
                    object currentValue = defaultPropertyDataItem.CurrentValueSet ? defaultPropertyDataItem.CurrentValue : DataValueSerializer.UnsetValue;
                    // The default and current values are parked on the active composite
                    // transaction so that a re-added control can recover them in UpdateDataValues.
                    ReparentingValueStorageHelpers.AddToReparentingValueStorage(
                        TransactionManager.ActiveCompositeTransaction,
                        (UIModel)removedModel,
                        defaultPropertyDataItem.DefaultValue,
                        currentValue);
                }

                // The reparenting values are stored before the bindings are removed, because
                // afterwards the data item can no longer be found from the bindable.
                removedBindable.RemoveBindings(this);
            }
        }

        /// <inheritdoc/>
        protected override IUIModelMergeSourceService CreateMergeSourceService()
        {
            return new DataItemMergeSourceService();
        }

        /// <inheritdoc/>
        protected override IPropertyBindingInfoService CreatePropertyBindingInfoService()
        {
            return Host.GetSharedExportedValue<PanelPropertyBindingInfoServiceFactory>().Create<DataItemPanelPropertyBindingInfoService>();
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            // Queries for this concrete type return the panel itself, which lets callers reach it
            // through the generic service query.
            if (typeof(T) == typeof(DataItemControlPanelModel))
            {
                return new QueryResult<T>(this as T);
            }
            if (typeof(T) == typeof(IDataTypeProvider))
            {
                // The provider is created on first request and cached; the check is not
                // synchronized.
                if (_dataTypeProvider == null)
                {
                    _dataTypeProvider = new DataItemPanelDataTypeProvider();
                }
                return new QueryResult<T>(_dataTypeProvider as T);
            }
            if (typeof(T) == typeof(ITypeDefinitionPanelService))
            {
                return new QueryResult<T>(_typeDefinitionPanelService.Value as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// Creates the type definition panel service
        /// </summary>
        /// <returns>An instance that implements <see cref="ITypeDefinitionPanelService"/> interface</returns>
        protected virtual ITypeDefinitionPanelService CreateTypeDefinitionPanelService()
        {
            return new TypeDefinitionPanelService();
        }

        private readonly Lazy<ITypeDefinitionPanelService> _typeDefinitionPanelService;
        private IDataTypeProvider _dataTypeProvider;
    }
}
