using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Unplaced items specific for panel.
    /// </summary>
    public abstract class PanelUnplacedItems : GuidelinePanelModel, IElementServices, IServiceScope, IUIModelContext, IUIModelReplacementService, IRootPanelUnplacedItems, IUIModelNameableService, IProvideDiagramEvents
    {
        private IPropertyBindingInfoService _propertyBindingInfoService;
        private IGroupedControlInfoService _getGroupedControlInfoServices;

        /// <summary>
        /// The symbol containing how the size of the unplaced items' panel is set (351's front panel sets it, as 318's
        /// ControlPanelModel holds it for a panel).
        /// </summary>
        public static readonly PropertySymbol PanelSizeModeSymbol = ExposePropertySymbol<PanelUnplacedItems>("PanelSizeMode", PanelSizeMode.Fixed);

        /// <summary>
        /// Gets or sets how the size of the unplaced items' panel is set.
        /// </summary>
        public PanelSizeMode PanelSizeMode
        {
            get { return ImmediateValueOrDefault<PanelSizeMode>(PanelSizeModeSymbol); }
            set { SetOrReplaceImmediateValue(PanelSizeModeSymbol, value); }
        }

        #region ElementServices
        SourceFileBase IElementServices.File => this.ElementServices.File;
        Definition IElementServices.Definition => this.ElementServices.Definition;

        public IQualifiedScope Scope => this.ElementServices.Scope;
        Envoy IElementServices.ReferencingEnvoy => this.ElementServices.ReferencingEnvoy;
        IServiceScope IElementServices.ServiceScope => this;
        #endregion

        #region IServices

        /// <summary>
        /// Overridden to provide source model services that VI Panel Unplaced Items shells need to support.
        /// </summary>
        /// <typeparam name="T">The interface type of the requested service.</typeparam>
        /// <returns>The requested service or null.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            // The panel answers for any service interface it implements itself before checking the
            // specific services.
            if (this is T)
            {
                return new QueryResult<T>(this as T);
            }

            // The binding service is created on first request and kept for the life of this panel.
            if (typeof(T) == typeof(IPropertyBindingInfoService))
            {
                //lazy creation of the bindingservice.  This service deals with live data values and
                //insures that the panel is updated when necessary.
                if (this._propertyBindingInfoService == null)
                {
                    this._propertyBindingInfoService = this.CreatePropertyBindingInfoService();
                }
                return new QueryResult<T>(this._propertyBindingInfoService as T);
            }

            if (typeof(T) == typeof(IGroupedControlInfoService))
            {
                // The grouped control service is a shared export, fetched once and cached here.
                if (this._getGroupedControlInfoServices == null)
                {
                    this._getGroupedControlInfoServices = this.Host.GetSharedExportedValue<IGroupedControlInfoService>();
                }
                return new QueryResult<T>(this._getGroupedControlInfoServices as T);
            }

            // Requests not handled here go to the owning element's service scope, or return an
            // empty result when there is none.
            return this.ElementServices.ServiceScope == null ?
                default(QueryResult<T>) :
                this.ElementServices.ServiceScope.QueryService<T>();
        }

        /// <summary>
        /// Inherited queries get the same answers as direct ones.
        /// </summary>
        QueryResult<T> IServiceScope.QueryInheritedService<T>()
        {
            return QueryService<T>();
        }

        /// <summary>
        /// Utility method to create property binding info service.
        /// </summary>
        /// <returns>Returns binding info service.</returns>
        protected virtual IPropertyBindingInfoService CreatePropertyBindingInfoService()
        {
            return this.Host.GetSharedExportedValue<PanelPropertyBindingInfoServiceFactory>().Create();
        }
        #endregion

        #region IRootPanelUnplacedItems
        /// <summary>
        /// Get the paleet identifier provided by the file.
        /// </summary>
        public string PaletteIdentifier
        {
            get
            {
                // The identifier comes from the definition, so it is the same for every panel
                // under it.
                return Definition.GetPanelPaletteIdentifier();
            }
        }

        /// <summary>
        /// Add the model to the <see cref="IUIModelContext"/> when it has no context. The context
        /// is None for Vi static-based, UIModels that will not automatically have any source model
        /// representation. The AddToContext event may happen at file load time or when a new UIModel is added and
        /// the root model is visible.
        /// </summary>
        /// <param name="addedModels">UIModel items that are being added.</param>
        public void AddToContext(IEnumerable<UIModel> addedModels)
        {
            foreach (var model in addedModels)
            {
                var panelModel = model.ToBindable();

                // A data item is created only for models that need one and have no bindings yet,
                // so reloading or re-adding a bound control does not duplicate it.
                if (DataItemHelpers.ShouldGetDataItem(model) && !panelModel.GetBindings().Any())
                {
                    DataItemHelpers.CreateDataItemForUIModel(Owner.GetDataItemOwner(), TransactionManager, model);
                }
            }
        }

        /// <summary>
        /// Remove the model from the <see cref="IUIModelContext"/> when it has no context. The context
        /// is None for Vi static-based, UIModels that will not automatically have any source model
        /// representation. The RemoveFromContext event may happen when file UIModel is removed and when
        /// the root model is visible.
        /// </summary>
        /// <param name="removedContent">Elements to be removed.</param>
        public void RemoveFromContext(IEnumerable<Tuple<UIModel, IUIModelContext>> removedContent)
        {
            foreach (var content in removedContent)
            {
                UIModel model = content.Item1;
                IUIModelContext context = content.Item2;
                var bindable = model.ToBindable();

                // Ensure that the owner is getting removed from the control's context
                DataItem di = DataItemHelpers.GetDefaultPropertyDataItem(bindable);
                if (di != null)
                {
                    // The tag carries the data item name in the active composite transaction so
                    // the name is accounted for when the control leaves.
                    model.TransactionManager.ActiveCompositeTransaction.AddTag(new UniqueNameTag(model, di.Name));

                    // Bindings are removed only when the control is not moving into another
                    // context.
                    if (context == null)
                    {
                        bindable.RemoveBindings(this);
                    }
                }
            }
        }

        /// <summary>
        /// Get a unique name from the UIModel and Definition
        /// </summary>
        /// <param name="desiredName">Optional desired name.</param>
        /// <param name="modelToAdd">UIModel to be added</param>
        /// <returns>Unique name</returns>
        public string CreateUniqueName(string desiredName, UIModel modelToAdd)
        {
            // Names are not made unique here; the desired name is returned as given.
            return desiredName;
        }
        #endregion

        #region IUIModelReplacementService
        public virtual bool ShouldTransferComponents(UIModel replaced, UIModel replacement)
        {
            // Components are never transferred on replace unless a subclass overrides this.
            return false;
        }

        public void TransferProperties(UIModel replaced, UIModel replacement, IUIModelReplacementOptions options)
        {
            replaced.TransferPropertiesForReplace(replacement, options);
        }

        public void OnComponentsTransferred(UIModel replaced, UIModel replacement)
        {
            replaced.OnComponentsTransferredForReplace(replacement);
        }
        #endregion

        #region IUIModelNameableService

        /// <summary>
        /// The name is the data item name of the first binding; an unbound control gets an empty
        /// string.
        /// </summary>
        public string GetName(UIModel forModel)
        {
            var dataItemBinding = this.GetPropertyBinding(forModel);
            return (dataItemBinding == null) ? string.Empty : dataItemBinding.DataItem.Name;
        }

        /// <summary>
        /// Setting a name on an unbound control does nothing.
        /// </summary>
        public void SetName(UIModel forModel, string name)
        {
            var dataItemBinding = this.GetPropertyBinding(forModel);
            if (dataItemBinding != null)
            {
                dataItemBinding.DataItem.Name = name;
            }
        }

        private DataItemBinding GetPropertyBinding(UIModel model)
        {
            IPanelBindable panelBindable = model.ToBindable();
            var owner = model.GetDataItemOwner();
            // Both a bindable view and a data item owner are needed; without either there is no
            // binding.
            if (panelBindable != null && owner != null)
            {
                return owner.BindingManager.GetBindings(panelBindable).FirstOrDefault();
            }

            return null;
        }

        #endregion
        #region IProvideDiagramEvents

        /// <summary>
        /// The current PanelUnplacedItems doesn't provide events directly.  Its children Event nodes
        /// provide events.
        /// </summary>
        public string EventSourceName => string.Empty;

        /// <summary>
        /// All descendants (of -- e.g. Event Node) will provide events.
        /// </summary>
        public bool CanDescendantsProvideDiagramEvents => true;

        /// <summary>
        /// Indicates if this object can provide the <paramref name="diagramEvent" />.
        /// </summary>
        /// <param name="diagramEvent">The diagram event.</param>
        public bool IsDescendantEventSupported(IDiagramEvent diagramEvent)
        {
            //Since Panels are not expanded as VLS Source File, no validation is needed.
            return true;
        }

        /// <summary>
        /// The explicit implementation exposes the inherited DiagramEvents collection.
        /// </summary>
        IEnumerable<IDiagramEvent> IProvideDiagramEvents.DiagramEvents => DiagramEvents;
        #endregion
    }

}
