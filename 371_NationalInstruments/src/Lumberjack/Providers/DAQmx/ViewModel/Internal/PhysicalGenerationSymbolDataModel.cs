/*
 * Data model for a physical generation property that applies a new value to each output channel
 * element through UpdatePhysicalGeneration; reading is left to the base class. The static creator
 * returned by GetCreator is what builds these models.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class PhysicalGenerationSymbolDataModel : DialogUIModelPropertySymbolDataModel
    {
        private static readonly PhysicalGenerationSymbolDataModelCreator _creator = new PhysicalGenerationSymbolDataModelCreator();

        public PhysicalGenerationSymbolDataModel(IEnumerable<Element> models, PropertySymbol property)
        : base(models, property)
        { }

        public static PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }

        protected override void SetValueOnOneElement(Element model, object value)
        {
            // Elements that are not output channels are ignored without error.
            if (!(model is OutputChannelModel outputChannelModel))
            {
                return;
            }

            // The value must be a PhysicalGeneration; a value of any other type throws
            // InvalidCastException. True is passed as the second argument.
            outputChannelModel.UpdatePhysicalGeneration((PhysicalGeneration)value, true);
        }
    }
}
