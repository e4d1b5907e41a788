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
    /// Factory class to create an Rtd excitation model.
    /// </summary>
    [Export(typeof(IExcitationModelProvider))]
    internal class RtdExcitationModelProvider : IExcitationModelProvider
    {
        /// <inheritdoc/>
        public bool IsSupported(AnalogInputModel model)
        {
            // Compares the exact runtime type, so subclasses of RtdInputModel are not matched.
            Type modelType = model.GetType();
            return _supportedModelTypes.Contains(modelType);
        }

        /// <inheritdoc/>
        public ExcitationModel Create(IElementCreateInfo info)
        {
            return RtdExcitationModel.Create(info);
        }

        /// <summary>
        /// Only RTD inputs receive this provider's model; every other input type is reported as
        /// unsupported.
        /// </summary>
        private IList<Type> _supportedModelTypes = new List<Type>()
        {
            // these input types can use excitation model provider, other input types should return unsupported
            typeof(RtdInputModel),
        };
    }
}
