/*
 * Base for panel unplaced-items services. A service query is answered with the instance itself
 * when it matches the requested type. Otherwise it is answered with a lazily created
 * DataItemMergeSourceService or DataItemPanelDataTypeProvider that is reused for later queries,
 * and any other type is passed to the base. The property binding info service comes from the
 * shared PanelPropertyBindingInfoServiceFactory as a DataItemPanelPropertyBindingInfoService, so
 * controls get DataItemPanelBindable instances.
 */
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// An intermediate class on which the data item based IPanelUnplacedItemsService's are bassed.
    /// Responsible for returning a DataItemPanelBindable for each control that's put on the panel.
    /// </summary>
    public abstract class DataItemPanelUnplacedItems : PanelUnplacedItems
    {
        private IUIModelMergeSourceService _uiModelMergeSourceService;
        private IDataTypeProvider _dataTypeProvider;

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            // The instance is checked first, so a subclass that itself implements
            // IUIModelMergeSourceService or IDataTypeProvider is returned instead of the cached
            // default.
            if (this is T t)
            {
                return new QueryResult<T>(t);
            }
            else if (typeof(T) == typeof(IUIModelMergeSourceService))
            {
                // Created on the first request and kept in the field, so later queries return the
                // same instance.
                if (_uiModelMergeSourceService == null)
                {
                    _uiModelMergeSourceService = new DataItemMergeSourceService();
                }

                return new QueryResult<T>(_uiModelMergeSourceService as T);
            }
            else if (typeof(T) == typeof(IDataTypeProvider))
            {
                if (_dataTypeProvider == null)
                {
                    _dataTypeProvider = new DataItemPanelDataTypeProvider();
                }

                return new QueryResult<T>(_dataTypeProvider as T);
            }

            return base.QueryService<T>();
        }

        /// <inheritdoc/>
        protected override IPropertyBindingInfoService CreatePropertyBindingInfoService()
        {
            return Host.GetSharedExportedValue<PanelPropertyBindingInfoServiceFactory>().Create<DataItemPanelPropertyBindingInfoService>();
        }
    }
}
