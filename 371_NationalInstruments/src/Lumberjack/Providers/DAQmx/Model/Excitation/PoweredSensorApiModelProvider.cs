/*
 * Exported through MEF as an IExcitationModelProvider, this provider offers the powered sensor
 * excitation model for voltage and current analog inputs, but only on devices whose datasheet
 * reports sensor power support.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation
{
    [Export(typeof(IExcitationModelProvider))]
    internal class PoweredSensorApiModelProvider : IExcitationModelProvider
    {
        public bool IsSupported(AnalogInputModel model)
        {
            var modelType = model.GetType();

            bool supportsSensorPower = model.Datasheet.SupportsSensorPower;
            // The exact GetType match means subclasses of the listed input models are not
            // accepted; the non-short-circuit & evaluates both operands, and the datasheet flag is
            // read before the type check anyway.
            return _supportedModelTypes.Contains(modelType) & supportsSensorPower;
        }

        public ExcitationModel Create(IElementCreateInfo info)
        {
            return PoweredSensorApiModel.Create(info);
        }

        private IList<Type> _supportedModelTypes = new List<Type>
        {
            typeof(VoltageInputModel),
            typeof(CurrentInputModel)
        };
    }
}
