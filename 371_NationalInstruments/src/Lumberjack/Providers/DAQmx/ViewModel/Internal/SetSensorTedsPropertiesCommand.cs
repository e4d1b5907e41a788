/*
 * Edits the SensorModel TEDS properties symbol through the dialog data model. It is labelled with
 * localized text, and one shared instance is created lazily and given error support by its base
 * class.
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
    internal sealed class SetSensorTedsPropertiesCommand : PropertySymbolCommandWithErrors
    {
        /// <summary>
        /// The single shared command, created the first time it is read.
        /// </summary>
        public static PropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        [NotNull]
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetSensorTedsPropertiesCommand());

        /// <summary>
        /// Binds the TEDS properties symbol with the standard dialog data-model creator and adds no
        /// behaviors of its own.
        /// </summary>
        private SetSensorTedsPropertiesCommand()
            : base(SensorModel.TedsPropertiesSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            // Identifier distinct from the other sensor command ids.
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetSensorTedsProperties";
            LabelTitle = LocalizedStrings.SensorTedsProperties;
        }
    }
}
