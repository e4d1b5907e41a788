/*
 * Lists the modules of a processing element that can take over every channel configuration of a
 * source module. Each is offered as a choice labelled with the module's display name including
 * chassis, and the choices are sorted by that label.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class ReassignModuleTargetBuilder
    {
        public IEnumerable<ChoiceCommandParameterChoice> GetReplacementModuleChoices(
            DAQmxModuleModel sourceModule,
            DAQmxProcessingElementModel processingElementModel)
        {
            var choices = new List<ChoiceCommandParameterChoice>();

            foreach (var module in processingElementModel.Modules)
            {
                // The source module itself is excluded, as tested by Equals.
                if (!module.Equals(sourceModule) && IsValidTargetModule(sourceModule, module))
                {
                    choices.Add(new ChoiceCommandParameterChoice(module, (ImageSource)null, module.DisplayNameWithChassis));
                }
            }

            // OrderBy runs lazily, so the list is sorted each time the returned sequence is
            // enumerated.
            return choices.OrderBy(c => c.Label);
        }

        private static bool IsValidTargetModule(DAQmxModuleModel sourceModule, DAQmxModuleModel targetModule)
        {
            // A target must be available and not yet configured; anything else is rejected before
            // the source configurations are collected.
            if (!targetModule.Available || targetModule.Configured)
            {
                return false;
            }

            // The source configurations are collected again for every candidate, and the target
            // qualifies only if it can take all of them.
            var displayableConfigurations = sourceModule.CollectAllChannelConfigurations();

            return targetModule.CanReassignAllChannelConfigurations(displayableConfigurations).Success;
        }
    }
}
