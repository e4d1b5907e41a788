using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation
{
    /// <summary>
    /// Factory class to create a Voltage excitation model.
    /// </summary>
    [Export(typeof(IExcitationModelProvider))]
    internal class VoltageExcitationModelProvider : IExcitationModelProvider
    {
        /// <inheritdoc/>
        public bool IsSupported(AnalogInputModel model)
        {
            // Matches exact types only; bridge and strain inputs use voltage excitation.
            Type modelType = model.GetType();
            return _supportedModelTypes.Contains(modelType);
        }

        /// <inheritdoc/>
        public ExcitationModel Create(IElementCreateInfo info)
        {
            return VoltageExcitationModel.Create(info);
        }

        /// <summary>
        /// Only these input types get a voltage excitation model; all others are reported as
        /// unsupported.
        /// </summary>
        private IList<Type> _supportedModelTypes = new List<Type>()
        {
            // these input types can use excitation model provider, other input types should return unsupported
            typeof(BridgeInputModel),
            typeof(StrainInputModel),
        };
    }
}
