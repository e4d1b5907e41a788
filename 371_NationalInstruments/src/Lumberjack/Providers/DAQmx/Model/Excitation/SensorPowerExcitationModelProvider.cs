using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation
{
    /// <summary>
    /// Factory class to create an excitation model.
    /// </summary>
    [Export(typeof(IExcitationModelProvider))]
    internal class SensorPowerExcitationModelProvider : IExcitationModelProvider
    {
        /// <inheritdoc/>
        public bool IsSupported(AnalogInputModel model)
        {
            // Requires both an exact type match (Voltage or Current input) and a device that
            // offers internal or external sensor power excitation.
            Type modelType = model.GetType();
            return _supportedModelTypes.Contains(modelType) && SupportsExcitation(model);
        }

        /// <inheritdoc/>
        public ExcitationModel Create(IElementCreateInfo info)
        {
            return SensorPowerExcitationModel.Create(info);
        }

        private IList<Type> _supportedModelTypes = new List<Type> 
        { 
            //  all of these input types can use excitation model provider, other input types should return unsupported
            typeof(VoltageInputModel), 
            typeof(CurrentInputModel) 
        };

        // determine if the input model supports excitations. Many devices do not support excitations at all.
        // If there's no excitation, there really isn't a reason to show the tab.
        private static bool SupportsExcitation(AnalogInputModel model)
        {
            // Source values the converter does not map are filtered out before checking for
            // Internal or External.
            IEnumerable<NationalInstruments.DAQmx.Api.Internal.ExcitationSource> sources = model.Datasheet.SupportedSensorPowerExcitationSources;
            IEnumerable<ExcitationSource> flsources = ExcitationApiModel.ExcitationTypeConverter.ConvertAndFilterValuesFromDriver(sources);

            return flsources.Contains(ExcitationSource.Internal) ||
                   flsources.Contains(ExcitationSource.External);


        }
    }
}
