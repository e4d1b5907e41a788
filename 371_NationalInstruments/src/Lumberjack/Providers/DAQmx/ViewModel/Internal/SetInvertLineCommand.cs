/*
 * Edits the DigitalSensorModel invert-line property through the dialog data model. The command has
 * a localized label, error support from its base class, and one shared instance created lazily.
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
    internal sealed class SetInvertLineCommand : PropertySymbolCommandWithErrors
    {
        /// <summary>
        /// The single shared command, created on first use.
        /// </summary>
        public static PropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        [NotNull]
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetInvertLineCommand());

        /// <summary>
        /// Uses the three-argument base constructor with null in the middle slot, where
        /// SetZValueCommand passes a PhysicalUnitBehavior.
        /// </summary>
        private SetInvertLineCommand()
            : base(DigitalSensorModel.InvertLineSymbol, null, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            // Identifier distinct from the other DAQmx command ids.
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetInvertLine";
            LabelTitle = LocalizedStrings.InvertLine;
        }
    }
}
