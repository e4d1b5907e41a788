/*
 * Supplies a property-symbol data model for hardware range properties that also observes the
 * property named ActiveAutoRange, in addition to the property it is built for. It exposes a single
 * shared creator that builds these models.
 */
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    sealed class HardwareRangeDataModel : DialogUIModelPropertySymbolDataModel
    {
        public HardwareRangeDataModel(IEnumerable<Element> models, PropertySymbol property)
            : base(models, property)
        {
            // nameof yields only the final name, ActiveAutoRange, as the observed property string.
            AddObservedProperty(nameof(Model.Input.RangeInputModel.ActiveAutoRange));
        }
        
        #region Creator

        /// <summary>
        /// One static creator instance is shared by every caller of GetCreator.
        /// </summary>
        private static readonly HardwareRangeDataModelCreator _creator = new HardwareRangeDataModelCreator();

        /// <summary>
        /// Gets the PropertySymbolDataModelCreator to use for hardware range models
        /// </summary>
        /// <returns>The creator</returns>
        public static PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }

        #endregion

    }

    sealed class HardwareRangeDataModelCreator : PropertySymbolDataModelCreator
    {
        /// <summary>
        /// Ignores propertyType and startTransaction and always builds a HardwareRangeDataModel
        /// from the models and the property alone.
        /// </summary>
        protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, bool startTransaction)
        {
            return new HardwareRangeDataModel(models, property);
        }
    }
}
