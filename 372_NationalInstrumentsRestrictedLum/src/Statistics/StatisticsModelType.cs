using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    // Written new (declared in no file; the statistics channels' rules, commands and view models read its names): the
    // statistics calculations' model type, which the host lists among the kinds of processing element a user adds, with
    // the rows' headers and view models the statistics view model asks it for.
    /// <summary>
    /// The kind of processing element of the statistics calculations: creates a model with one calculation of the type
    /// the model id names.
    /// </summary>
    [Export(typeof(IProcessingElementModelType))]
    public class StatisticsModelType : IProcessingElementModelType, IControllerCreator
    {
        /// <summary>The id of the statistics calculations' model type (an id no file gives).</summary>
        public const string StatisticsChannelProviderId = "StatisticsProvider";

        /// <summary>The calculations' names as the user sees them.</summary>
        public static readonly IReadOnlyDictionary<StatisticsType, string> LocalizedNames = new ReadOnlyDictionary<StatisticsType, string>(
            new Dictionary<StatisticsType, string>
            {
                { StatisticsType.RmsBlock, LocalizedStrings.StatisticsModelType_RmsBlock },
                { StatisticsType.MeanBlock, LocalizedStrings.StatisticsModelType_MeanBlock },
                { StatisticsType.ButterworthFilter, LocalizedStrings.StatisticsModelType_ButterworthFilter },
            });

        /// <summary>The texts of the calculations' rows in the I/O table's source column: the calculations' names.</summary>
        public static IReadOnlyDictionary<StatisticsType, string> LocalizedRowHeaders => LocalizedNames;

        [Import]
        public ICompositionHost Host { get; set; }

        public string TypeId => StatisticsChannelProviderId;

        /// <summary>A model with one new calculation of the type <paramref name="modelId"/> names (RMS where it names none).</summary>
        public ProcessingElementModel CreateProcessingElementModel(string modelId = null)
        {
            if (!Enum.TryParse(modelId, out StatisticsType type))
            {
                type = StatisticsType.RmsBlock;
            }
            var info = new ElementCreateInfo(Host);
            var model = StatisticsModel.Create(info);
            model.AddChannel(CreateChannel(info, type));
            return model;
        }

        /// <summary>The statistics models run on the statistics controller.</summary>
        public void AddProcessingElementController(ProcessingElementControllerFactory factory)
        {
            factory.AddSupportedSubsystem<StatisticsModel>(model => new StatisticsController((StatisticsModel)model));
        }

        /// <summary>The statistics models are shown through the statistics view model.</summary>
        public void AddProcessingElementViewModel(ProcessingElementViewModelFactory factory)
        {
            factory.AddSupportedModel<StatisticsModel>(model => StatisticsViewModel.Create((StatisticsModel)model));
        }

        /// <summary>The row of a calculation's channel: a block calculation's or a filter's.</summary>
        internal static StatisticsChannelViewModel CreateChannelSpecificViewModel(IStatisticsChannelDescription channel)
        {
            if (channel is FilterChannelProducerModel filter)
            {
                return new FilterChannelViewModel(filter);
            }
            return new BlockChannelViewModel((BlockProducerModel)channel);
        }

        /// <summary>A new calculation's channel of the given type, named after the calculation.</summary>
        internal static StatisticsProducerModel CreateChannel(IElementCreateInfo info, StatisticsType type)
        {
            switch (type)
            {
                case StatisticsType.MeanBlock:
                    return MeanBlockProducerModel.Create(info, LocalizedNames[type]);
                case StatisticsType.ButterworthFilter:
                    return FilterChannelProducerModel.Create(info, LocalizedNames[type]);
                default:
                    return RmsBlockProducerModel.Create(info, LocalizedNames[type]);
            }
        }
    }
}
