/*
 * Binds the SensorModel properties symbol to a command whose values are edited through the dialog
 * data model. It is titled with the localized sensor-properties label, and one shared instance is
 * created lazily on first use.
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
    internal sealed class SensorPropertiesCommand : PropertySymbolCommandWithErrors
    {
        /// <summary>
        /// The single shared command, built on first access.
        /// </summary>
        public static PropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        [NotNull]
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SensorPropertiesCommand());

        /// <summary>
        /// The target symbol and the dialog data-model creator are fixed here, so every use of
        /// Instance edits the same property.
        /// </summary>
        private SensorPropertiesCommand()
            : base(SensorModel.PropertiesSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            // Identifier distinct from every other DAQmx command id in these files.
            UniqueId = "NI.FlexLogger.DAQmxCommands:SensorProperties";
            LabelTitle = LocalizedStrings.SensorProperties;
        }
    }
}
