/*
 * View model for an Rtd sensor that extends ResistanceSensorViewModel with configuration tab
 * settings: an R0 box, an alpha coefficient selector and, only when the model's coefficient is
 * Custom, three boxes for the custom A, B and C values. It also adds the alpha coefficient
 * property to the refresh list.
 */
using System.Collections.Generic;

using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal class RtdSensorViewModel : ResistanceSensorViewModel
    {
        public RtdSensorViewModel(RtdSensorModel model)
            :base(model)
        {
        }

        private RtdSensorModel Model
        {
            get { return base.Model as RtdSensorModel; }
        }

        public override IEnumerable<string> PropertiesCausingRefresh
        {
            get
            {
                // Listing the alpha coefficient lets a change of it refresh the view, which
                // matters because CreateCommandContent's Custom check decides whether the A, B and
                // C boxes appear.
                return new List<string>(base.PropertiesCausingRefresh)
                {
                    RtdSensorModel.AlphaCoefficientSymbol.Name
                };
            }
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.ConfigurationPaneAdditionalSettingsDistributed,
                LocalizedStrings.ConfigurationTabName))
            {
                context.Add(SetRtdR0Command.Instance, ControlFactories.ErrorNumericTextBoxFactory);
                context.AddEnumCommand(SetRtdAlphaCoefficientCommand.Instance);
                
                // Read each time the command content is built, so switching to or from Custom
                // changes the fields only on a rebuild.
                if (Model.AlphaCoefficient == RtdAlphaCoefficient.Custom)
                {
                    context.Add(SetCustomRtdACommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
                    context.Add(SetCustomRtdBCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
                    context.Add(SetCustomRtdCCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
                }
            }
        }
    }
}
