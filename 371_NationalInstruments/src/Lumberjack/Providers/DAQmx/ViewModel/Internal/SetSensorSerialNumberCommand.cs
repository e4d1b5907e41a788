/*
 * Edits the user-entered serial number on SensorModel through the dialog data model. It carries a
 * localized label and is exposed as one lazily created shared instance with error support from its
 * base class.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using System;
using JetBrains.Annotations;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetSensorSerialNumberCommand : PropertySymbolCommandWithErrors
    {
        /// <summary>
        /// The single shared command, built on first access.
        /// </summary>
        public static PropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        [NotNull]
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetSensorSerialNumberCommand());

        /// <summary>
        /// Targets UserSerialNumberSymbol specifically, not some other serial number on the model.
        /// </summary>
        private SetSensorSerialNumberCommand()
            : base(SensorModel.UserSerialNumberSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            // The id text says Channel rather than Sensor, so any lookup by id must use this exact
            // string.
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetChannelSerialNumber";
            LabelTitle = LocalizedStrings.SensorSerialNumber;
        }
    }
}
