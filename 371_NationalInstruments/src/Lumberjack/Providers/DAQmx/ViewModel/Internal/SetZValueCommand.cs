/*
 * Edits the Z-index value of a position-encoder sensor, with a physical-unit behavior passed to
 * the base. It adds the same Z behavior as the Z-phase command, adds error reporting by id, and
 * sets an explicit weight.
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
    internal sealed class SetZValueCommand : PropertySymbolCommandWithErrors
    {
        /// <summary>
        /// The single shared command, created on first access.
        /// </summary>
        public static PropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }
        [NotNull]
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetZValueCommand());
        /// <summary>
        /// The middle argument supplies PhysicalUnitBehavior, which SetInvertLineCommand leaves
        /// null.
        /// </summary>
        private SetZValueCommand()
            : base(PositionEncoderSensorModel.ZIndexValueSymbol, new PhysicalUnitBehavior(), DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetZValue";
            LabelTitle = LocalizedStrings.ZValue;
            // These behaviors are added after UniqueId is set, so lookup by id sees the final
            // value.
            AddBehavior(new ZEnabledBehavior());
            AddBehavior(new ErrorMessageByCommandIdBehavior());
            // The only command in these files given an explicit Weight.
            Weight = 0.9;
        }
    }
}
