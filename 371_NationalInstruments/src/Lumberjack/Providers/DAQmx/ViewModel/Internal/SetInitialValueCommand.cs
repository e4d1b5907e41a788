/*
 * Defines the numeric property command for the initial value of resettable initial-value scale
 * models, and is the base class for the angle and position variants. Its protected constructor
 * binds ValueSymbol with a physical unit behavior and the dialog data model creator, then applies
 * the id and label supplied by the caller and adds an error-message behavior. The private
 * constructor supplies the plain initial value id and label.
 */
using System;
using System.Windows.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class SetInitialValueCommand : PropertySymbolCommandWithErrors
    {
        // Needed for WPF binding
        public new static PropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// The text box accepts values from 0 to 1000000000 and uses a vertical orientation.
        /// Because this property is static, the angle and position subclasses get the same factory.
        /// </summary>
        internal static ICommandVisualFactory VisualFactory
            => ControlFactories.GetErrorNumericTextBoxFactory(new NationalInstruments.Controls.Range<double>(0, 1000000000), Orientation.Vertical, true);

        // Needed for .NET SelectionCommandExtensionLibrary
        private SetInitialValueCommand() : this("NI.FlexLogger.DAQmxCommands:SetInitialValue", LocalizedStrings.InitialValue)
        {
        }

        protected SetInitialValueCommand(string commandId, string labelTitle) : base(ResettableInitialValueScalePropertyModel.ValueSymbol, new PhysicalUnitBehavior(), DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = commandId;
            LabelTitle = labelTitle;

            // This behavior is added in the shared protected constructor, so every variant (plain,
            // angle and position) carries it.
            AddBehavior(new ErrorMessageByCommandIdBehavior());
        }

        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetInitialValueCommand());
    }
}
