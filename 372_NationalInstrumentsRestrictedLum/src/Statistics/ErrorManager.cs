/*
 * Tracks which statistics calculations need checking and the last failure found for each, and
 * turns a failure into a message and the id of the command whose control shows it. Callers mark
 * calculations through AddCheck, AddChecksForDependentChannels, AddCycle and RemoveCycle.
 * ValidateChannels then takes and clears the marked set, checks those still among the subsystem's
 * producers, stores each result, and drops stored results for calculations that are gone.
 * IsValidConfiguration and the two controller checks read only the stored results, so they reflect
 * the last ValidateChannels. One lock guards the marked set, the results and the cycle set, and
 * each check runs outside it.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    // Written new (declared in no file; the statistics controller checks its calculations through it). The failure codes
    // are the statistics error codes under the names the controller reads.
    /// <summary>
    /// How a statistics calculation fails.
    /// </summary>
    public enum AnalogStatisticsFailureCodes
    {
        /// <summary>
        /// Validate casts the calculation's StatisticsErrorCode straight to this enum, so each
        /// member has to keep the value of the code it is named after.
        /// </summary>
        NoError = StatisticsErrorCode.None,
        SourceDoesNotExist = StatisticsErrorCode.SourceDoesNotExist,
        DisabledSource = StatisticsErrorCode.DisabledSource,
        InvalidSource = StatisticsErrorCode.InvalidSource,
        SampleRateBlockSizeMismatch = StatisticsErrorCode.SampleRateBlockSizeMismatch,
        BlockSizeTooLarge = StatisticsErrorCode.BlockSizeTooLarge,
        Cycle = StatisticsErrorCode.Cycle,
        CutoffFrequencyNyquistError = StatisticsErrorCode.CutoffFrequencyNyquistError,
    }

    /// <summary>
    /// The result of checking one calculation: its failure (NoError when it can run), the command whose control shows it
    /// and its message.
    /// </summary>
    internal sealed class StatisticsChannelError
    {
        public StatisticsChannelError(IStatisticsChannelDescription channel, AnalogStatisticsFailureCodes code)
        {
            Channel = channel;
            Code = code;
        }

        public IStatisticsChannelDescription Channel { get; }

        public AnalogStatisticsFailureCodes Code { get; }

        /// <summary>The id of the command whose control the message is shown at.</summary>
        public string UniqueId
        {
            get
            {
                // Both block-size codes point at the block size command and the cutoff code at the
                // cutoff frequency command. Every other failure (missing, disabled or invalid
                // source, or a cycle) points at the source command. NoError gives null, so no
                // control is marked.
                switch (Code)
                {
                    case AnalogStatisticsFailureCodes.NoError:
                        return null;
                    case AnalogStatisticsFailureCodes.SampleRateBlockSizeMismatch:
                    case AnalogStatisticsFailureCodes.BlockSizeTooLarge:
                        return "NI.StatisticsCommands:Blocksize";
                    case AnalogStatisticsFailureCodes.CutoffFrequencyNyquistError:
                        return "NI.StatisticsCommands:CutoffFrequency";
                    default:
                        return "NI.StatisticsCommands:Source";
                }
            }
        }

        public override string ToString()
        {
            // The source's public name is looked up for every code, but only the missing,
            // disabled, invalid-source and cycle messages pass it to string.Format.
            var source = Channel.Source.GetPublicName();
            switch (Code)
            {
                case AnalogStatisticsFailureCodes.NoError:
                    return string.Empty;
                case AnalogStatisticsFailureCodes.SourceDoesNotExist:
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Statistics_Error_SourceDoesNotExist, source);
                case AnalogStatisticsFailureCodes.DisabledSource:
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Statistics_Error_DisabledSource, source);
                case AnalogStatisticsFailureCodes.InvalidSource:
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Statistics_Error_InvalidSource, source);
                case AnalogStatisticsFailureCodes.SampleRateBlockSizeMismatch:
                    return LocalizedStrings.Statistics_Error_SampleRateBlockSizeMismatch;
                case AnalogStatisticsFailureCodes.BlockSizeTooLarge:
                    return LocalizedStrings.Statistics_Error_BlockSizeTooLarge;
                case AnalogStatisticsFailureCodes.Cycle:
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.Statistics_Error_Cycle, source);
                // Reached for CutoffFrequencyNyquistError and for any value the cases above don't
                // name.
                default:
                    return LocalizedStrings.Statistics_Error_CutoffFrequencyNyquistError;
            }
        }
    }

    /// <summary>
    /// Checks the statistics calculations that may have changed (<see cref="AddCheck"/>): a cycle through the calculation,
    /// its source channel missing, disabled or not analog, then the calculation's own rules over its source; keeps each
    /// calculation's last failure.
    /// </summary>
    internal sealed class ErrorManager
    {
        private readonly object _lock = new object();
        private readonly StatisticsController _controller;
        private readonly StatisticsSourceChannelManager _sourceChannelManager;
        /// <summary>
        /// A set, so a calculation marked several times before the next ValidateChannels is checked
        /// once.
        /// </summary>
        private readonly HashSet<IStatisticsChannelDescription> _toCheck = new HashSet<IStatisticsChannelDescription>();
        /// <summary>
        /// The result of each calculation's most recent check. Entries change only in
        /// ValidateChannels.
        /// </summary>
        private readonly Dictionary<IStatisticsChannelDescription, AnalogStatisticsFailureCodes> _failures = new Dictionary<IStatisticsChannelDescription, AnalogStatisticsFailureCodes>();
        /// <summary>
        /// Producer full names, matched against each calculation's FullName in Validate.
        /// </summary>
        private readonly HashSet<string> _channelsInCycle = new HashSet<string>();

        public ErrorManager(StatisticsController controller, StatisticsSourceChannelManager sourceChannelManager)
        {
            _controller = controller;
            _sourceChannelManager = sourceChannelManager;
            // Every calculation present at construction is marked, so the first ValidateChannels
            // checks them all.
            foreach (var channel in controller.Subsystem.Producers.OfType<IStatisticsChannelDescription>())
            {
                AddCheck(channel);
            }
        }

        /// <summary>Whether no calculation fails.</summary>
        public bool IsValidConfiguration
        {
            get
            {
                lock (_lock)
                {
                    // All is true on an empty dictionary, so before any calculation has been
                    // checked the configuration counts as valid.
                    return _failures.Values.All(code => code == AnalogStatisticsFailureCodes.NoError);
                }
            }
        }

        public void AddCheck(IStatisticsChannelDescription channel)
        {
            lock (_lock)
            {
                _toCheck.Add(channel);
            }
        }

        /// <summary>Marks the calculations reading <paramref name="consumerMappingAlias"/> for checking; those calculations.</summary>
        public IReadOnlyList<IStatisticsChannelDescription> AddChecksForDependentChannels(string consumerMappingAlias)
        {
            // Materialized once so the list that is marked is the same one returned to the caller.
            var channels = _sourceChannelManager.GetChannelsForSource(consumerMappingAlias).ToList();
            channels.ForEach(AddCheck);
            return channels;
        }

        /// <summary>The calculation <paramref name="producerAlias"/> closes a cycle through <paramref name="consumerMappingAlias"/>.</summary>
        public void AddCycle(string consumerMappingAlias, string producerAlias)
        {
            lock (_lock)
            {
                // Only the producer's alias is stored. Marking the calculation then makes the next
                // ValidateChannels report Cycle for it.
                _channelsInCycle.Add(producerAlias);
            }
            AddChecksForFullName(producerAlias);
        }

        public void RemoveCycle(string producerAlias)
        {
            lock (_lock)
            {
                _channelsInCycle.Remove(producerAlias);
            }
            // Marked again so the next check can replace its stored Cycle failure with the result
            // of the other checks.
            AddChecksForFullName(producerAlias);
        }

        private void AddChecksForFullName(string fullName)
        {
            // Matches by FullName, so this marks every statistics producer with that name, or none
            // if no producer has it.
            foreach (var channel in _controller.Subsystem.Producers.OfType<IStatisticsChannelDescription>().Where(c => c.FullName == fullName))
            {
                AddCheck(channel);
            }
        }

        /// <summary>Checks the calculations marked for checking; their results (NoError for those that can run).</summary>
        public IList<StatisticsChannelError> ValidateChannels()
        {
            List<IStatisticsChannelDescription> channels;
            lock (_lock)
            {
                // Copied and cleared under the lock. A calculation marked while this validation
                // runs stays in the set for the next call.
                channels = _toCheck.ToList();
                _toCheck.Clear();
            }
            var current = new HashSet<IStatisticsChannelDescription>(_controller.Subsystem.Producers.OfType<IStatisticsChannelDescription>());
            var errors = new List<StatisticsChannelError>();
            // Marked calculations that are no longer among the subsystem's producers are skipped
            // and get no result.
            foreach (var channel in channels.Where(current.Contains))
            {
                var code = Validate(channel);
                lock (_lock)
                {
                    _failures[channel] = code;
                }
                errors.Add(new StatisticsChannelError(channel, code));
            }
            lock (_lock)
            {
                // The keys are copied with ToList first, because removing from the dictionary
                // while enumerating its keys would throw.
                foreach (var removed in _failures.Keys.Where(c => !current.Contains(c)).ToList())
                {
                    _failures.Remove(removed);
                }
            }
            return errors;
        }

        private AnalogStatisticsFailureCodes Validate(IStatisticsChannelDescription channel)
        {
            // The checks run in a fixed order and the first failure wins. For example, a
            // calculation in a cycle whose source is also missing reports Cycle.
            bool inCycle;
            lock (_lock)
            {
                inCycle = _channelsInCycle.Contains(channel.FullName);
            }
            if (inCycle)
            {
                return AnalogStatisticsFailureCodes.Cycle;
            }
            // A calculation with no source passes without the source checks or its own rule being
            // run.
            if (string.IsNullOrEmpty(channel.Source))
            {
                return AnalogStatisticsFailureCodes.NoError;
            }
            var producer = _controller.Host.ActivePefSystemManager().GetProducerForFullName(channel.Source);
            if (producer == null)
            {
                return AnalogStatisticsFailureCodes.SourceDoesNotExist;
            }
            if (producer.Disabled)
            {
                return AnalogStatisticsFailureCodes.DisabledSource;
            }
            // Only a waveform of doubles is accepted as a source; a channel of any other type,
            // such as a Boolean array, gives InvalidSource.
            if (producer.DataType != SolvaNia.DoubleAnalogWaveform)
            {
                return AnalogStatisticsFailureCodes.InvalidSource;
            }
            // After the source checks pass, the calculation applies its own rules to its producer,
            // and the code it returns is cast by value.
            return (AnalogStatisticsFailureCodes)channel.DetermineProducerErrorCode(producer);
        }

        private AnalogStatisticsFailureCodes FailureOf(IStatisticsChannelDescription channel)
        {
            lock (_lock)
            {
                // A model that isn't a statistics calculation, or one not yet checked, counts as
                // NoError.
                return channel != null && _failures.TryGetValue(channel, out var code) ? code : AnalogStatisticsFailureCodes.NoError;
            }
        }

        /// <summary>A calculation's output is valid while the calculation doesn't fail.</summary>
        public bool IsProducerControllerValid(ProducerChannelController controller) =>
            FailureOf(controller.Model as IStatisticsChannelDescription) == AnalogStatisticsFailureCodes.NoError;

        /// <summary>A source's consumer is valid while some calculation reading it doesn't fail.</summary>
        public bool IsConsumerControllerValid(ConsumerChannelController controller) =>
            _sourceChannelManager.GetChannelsForSource(controller.MappingFullName).Any(c => FailureOf(c) == AnalogStatisticsFailureCodes.NoError);
    }
}
