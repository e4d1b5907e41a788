/*
 * Extends the common driver configuration parser so it also reads two top-level entries of the
 * JSON document: a session type string and a list of advanced sequences. The constructor first
 * runs the base constructor, whose inherited _document and GetValue, GetValues and ParseAttributes
 * helpers all parsing here relies on. It then parses the session type before the sequences. Both
 * results are computed once and exposed as read-only properties. Each sequence object becomes a
 * DriverConfigurationAdvancedSequence, and its commit step and ordinary steps are attribute arrays
 * handed to the base ParseAttributes.
 */
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.ImportExport;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal.ImportExport
{
    internal sealed class DriverConfigurationJsonParser : MICapabilities.Common.Internal.ImportExport.DriverConfigurationJsonParser
    {
        public const string SessionTypeKey = "sessionType";

        public const string SessionTypeIndependentChannels = "IndependentChannels";

        public const string SessionTypeSynchronizedChannels = "SynchronizedChannels";

        public const string AdvancedSequencesKey = "advancedSequences";

        public const string AdvancedSequenceNameKey = "name";

        public const string AdvancedSequenceChannelKey = "channel";

        public const string AdvancedSequenceAttributeIdsKey = "attributeIds";

        public const string AdvancedSequenceCommitStepKey = "commitStep";

        public const string AdvancedSequenceStepsKey = "steps";

        /// <summary>
        /// Both parses run only after the base constructor has prepared _document, so the two
        /// properties are fixed for the life of the parser.
        /// </summary>
        public DriverConfigurationJsonParser(string driverConfigurationJson, int currentFormatVersion)
            : base(driverConfigurationJson, currentFormatVersion)
        {
            SessionType = ParseSessionType();
            AdvancedSequences = ParseAdvancedSequences();
        }

        public string SessionType { get; }

        public IReadOnlyList<DriverConfigurationAdvancedSequence> AdvancedSequences { get; }

        /// <summary>
        /// A missing sessionType key yields null rather than a default such as IndependentChannels,
        /// so readers of SessionType must handle null as well as the two constants.
        /// </summary>
        private string ParseSessionType()
        {
            if (_document.ContainsKey(SessionTypeKey))
            {
                return GetValue<string>(_document, SessionTypeKey);
            }

            return null;
        }

        /// <summary>
        /// An absent advancedSequences key yields an empty list, never null. Otherwise each array
        /// element is read as an object and parsed in document order.
        /// </summary>
        private IReadOnlyList<DriverConfigurationAdvancedSequence> ParseAdvancedSequences()
        {
            if (_document.ContainsKey(AdvancedSequencesKey))
            {
                var jsonStepSequences = GetValue<JArray>(_document, AdvancedSequencesKey);
                return GetValues<JObject>(jsonStepSequences)
                    .Select(ParseAdvancedSequence)
                    .ToList();
            }

            return System.Array.Empty<DriverConfigurationAdvancedSequence>();
        }

        /// <summary>
        /// name, channel, attributeIds and steps are read with GetValue without a presence check,
        /// while commitStep alone is guarded by ContainsKey and becomes null when missing.
        /// </summary>
        private DriverConfigurationAdvancedSequence ParseAdvancedSequence(JObject jsonAdvancedSequence)
        {
            var name = GetValue<string>(jsonAdvancedSequence, AdvancedSequenceNameKey);
            var channel = GetValue<string>(jsonAdvancedSequence, AdvancedSequenceChannelKey);
            var attributeIds = GetValues<int>(GetValue<JArray>(jsonAdvancedSequence, AdvancedSequenceAttributeIdsKey)).ToList();
            JArray jsonCommitStep = jsonAdvancedSequence.ContainsKey(AdvancedSequenceCommitStepKey) ?
                GetValue<JArray>(jsonAdvancedSequence, AdvancedSequenceCommitStepKey) :
                null;

            var commitStep = jsonCommitStep != null ? ParseAdvancedSequenceStep(jsonCommitStep) : null;

            // Each element of steps is itself an attribute array, so a value like [[...],[...]]
            // yields two step records in the same order.
            var jsonSteps = GetValue<JArray>(jsonAdvancedSequence, AdvancedSequenceStepsKey);
            var steps = GetValues<JArray>(jsonSteps)
                    .Select(ParseAdvancedSequenceStep)
                    .ToList();

            return new DriverConfigurationAdvancedSequence(name, channel, attributeIds, commitStep, steps);
        }

        /// <summary>
        /// A step carries only attributes, so the commit step and ordinary steps share one JSON
        /// shape and one parse path.
        /// </summary>
        private DriverConfigurationAdvancedSequenceStep ParseAdvancedSequenceStep(JArray jsonAdvancedSequenceStep)
        {
            return new DriverConfigurationAdvancedSequenceStep(ParseAttributes(jsonAdvancedSequenceStep));
        }
    }
}
