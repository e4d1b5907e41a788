// Stand-in for the data-logging program's core: the base of the DAQmx provider's (371) dialog property data
// models, written from its calls only.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// The value of a property of the selected models, as a configuration dialog's field shows and sets it.
    /// </summary>
    public class DialogUIModelPropertySymbolDataModel : UIModelPropertySymbolDataModel
    {
        private static readonly PropertySymbolDataModelCreator _creator = new Creator();

        public DialogUIModelPropertySymbolDataModel(IEnumerable<Element> models, PropertySymbol property)
            : base(models, property)
        {
        }

        public static new PropertySymbolDataModelCreator GetCreator() => _creator;

        private sealed class Creator : PropertySymbolDataModelCreator
        {
            protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, bool startTransaction)
            {
                return new DialogUIModelPropertySymbolDataModel(models.OfType<UIModel>(), property);
            }
        }
    }
}
