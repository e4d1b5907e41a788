/*
 * Exposes one shared command that edits the initial bridge offset property of bridge sensor
 * models. It is built lazily on the first read of Instance and set up once with the
 * offset-specific data model creator, an identifier and a localized label.
 */
using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Dialog control to set the initial bridge offset for Bridge-type sensors on compatible devices
    /// </summary>
    internal sealed class BridgeOffsetCommand : PropertySymbolCommandWithErrors
    {
        /// <summary>
        /// Lazy defaults to thread-safe creation, so concurrent first reads of Instance still get
        /// one object.
        /// </summary>
        static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new BridgeOffsetCommand());

        public static PropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        private BridgeOffsetCommand()
            : base(BridgeSensorModel.InitialBridgeOffsetSymbol, BridgeOffsetSymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:BridgeOffset";
            LabelTitle = LocalizedStrings.BridgeOffsetLabel;
        }
    }
}
