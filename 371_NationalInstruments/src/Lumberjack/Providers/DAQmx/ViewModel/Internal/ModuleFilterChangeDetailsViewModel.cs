/*
 * Builds the popup content that tells the user which modules had their cutoff frequency changed.
 * It takes a map from module text to a pair of previous and new frequencies. From it, it lays out
 * an explanation line, a bold header row and one row per module, with both frequencies shown in
 * hertz. Each row is its own group opened in a using block, and the text commands added inside
 * that block fill the row's three cells in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class ModuleFilterChangeDetailsViewModel : ICreateCustomCommandContent
    {
        /// <summary>
        /// Each key is shown as the module column text. Item1 is the previous cutoff frequency and
        /// Item2 is the new one, both in hertz. The caller's dictionary is kept by reference, so
        /// changes made to it before content is built are reflected.
        /// </summary>
        private readonly Dictionary<string, Tuple<double, double>> _moduleDataWithFrequencyChanges;
        public ModuleFilterChangeDetailsViewModel(Dictionary<string, Tuple<double, double>> moduleDataWithFrequencyChanges)
        {
            _moduleDataWithFrequencyChanges = moduleDataWithFrequencyChanges;
        }
        public void CreateCustomCommandContent(ICommandPresentationContext context)
        {
            using (ConfigurationPopupSections.AddAllTabsMainContentBuilder(context))
            {
                // The popup's row count comes from the dictionary count: one row for the message,
                // one for the headers and one per module. For two modules that is four rows,
                // matching the four children added below.
                var tableVisualFactory = ModuleFilterChangeDetailsLayoutFactory.ForModuleFilterChangeDetailsPopup(_moduleDataWithFrequencyChanges.Count);
                var explanationGroup = ConfigurationPaneCommands.CreateGenericGroupCommand();
                using (context.AddGroup(explanationGroup, tableVisualFactory))
                {
                    // Added first, so it lands in the popup grid's 26-pixel row 0.
                    AddCommandForTableContentToContext(context, LocalizedStrings.ModuleCutoffFrequencyChangeMessage);
                    var rowVisualFactory = ModuleFilterChangeDetailsLayoutFactory.ForModuleFilterChangeDetailsRow();
                    var headerRowGroup = ConfigurationPaneCommands.CreateGenericGroupCommand();
                    // The header row is a nested group with the three-column layout, so the three
                    // headers fill columns 0, 1 and 2 in the order they are added.
                    using (context.AddGroup(headerRowGroup, rowVisualFactory))
                    {
                        AddCommandForTableHeaderToContext(context, LocalizedStrings.HeaderForCutoffFrequencyChangeDetailsModuleColumn);
                        AddCommandForTableHeaderToContext(context, LocalizedStrings.HeaderForCutoffFrequencyChangeDetailsPreviousColumn);
                        AddCommandForTableHeaderToContext(context, LocalizedStrings.HeaderForCutoffFrequencyChangeDetailsNewColumn);
                    }
                    // Rows follow the dictionary's enumeration order and are not sorted here.
                    foreach (var moduleKey in _moduleDataWithFrequencyChanges.Keys)
                    {
                        var rowFactory = ModuleFilterChangeDetailsLayoutFactory.ForModuleFilterChangeDetailsRow();
                        var rowGroup = ConfigurationPaneCommands.CreateGenericGroupCommand();
                        using (context.AddGroup(rowGroup, rowFactory))
                        {
                            // The order of the three Add calls below sets the columns: key, then
                            // previous frequency, then new frequency.
                            string previousValue = _moduleDataWithFrequencyChanges[moduleKey].Item1.FormatForDisplayWithUnits(Unit.Hertz);
                            string newValue = _moduleDataWithFrequencyChanges[moduleKey].Item2.FormatForDisplayWithUnits(Unit.Hertz);
                            AddCommandForTableContentToContext(context, moduleKey);
                            AddCommandForTableContentToContext(context, previousValue);
                            AddCommandForTableContentToContext(context, newValue);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Header and content cells differ only in the text factory used. Each cell gets its own
        /// new command instance.
        /// </summary>
        private void AddCommandForTableHeaderToContext(ICommandPresentationContext context, string text)
        {
            context.Add(new ModulesFilterChangeDetailsTextCommand(), ModuleFilterChangeDetailsTextBlockFactory.ForTableHeader(text));
        }
        private void AddCommandForTableContentToContext(ICommandPresentationContext context, string text)
        {
            context.Add(new ModulesFilterChangeDetailsTextCommand(), ModuleFilterChangeDetailsTextBlockFactory.ForTableContent(text));
        }
        /// <summary>
        /// Returns the filter model from the first configured channel whose input is an analog
        /// input. First throws InvalidOperationException if no such channel exists, and the cast
        /// throws if the filter model is not a lowpass model.
        /// </summary>
        private LowpassFilterModel GetLowpassFilterModelInModule(DAQmxModuleModel module)
        {
            return (LowpassFilterModel)((AnalogInputModel)module.InputChannelAdapters.First(ca => ca.Configured && ca.InputChannelModel.InputModel is AnalogInputModel).InputChannelModel.InputModel)
                .FilterModel;
        }
    }
}
