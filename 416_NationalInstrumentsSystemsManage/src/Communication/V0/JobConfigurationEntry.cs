/*
 * Describes one job request whose properties serialize to short JSON keys, holding a target, a
 * function, a positional argument list, a user name and keyword arguments. A copy constructor
 * duplicates an entry, and the equality members make two entries equal when their user names
 * match, they share the same keyword-arguments instance, and their target, function and arguments
 * compare equal.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.V0
{
    public class JobConfigurationEntry : IEquatable<JobConfigurationEntry>
    {
        public JobConfigurationEntry()
        {
        }

        [JsonPropertyName("tgt")]
        public object Tgt { get; set; }

        [JsonPropertyName("fun")]
        public object Fun { get; set; }

        [JsonPropertyName("arg")]
        public List<object> Arg { get; set; }

        [JsonPropertyName("user")]
        public string User { get; set; }

        [JsonPropertyName("kwargs")]
        public JobKeywordArguments JobKeywordArguments { get; set; }

        /// <summary>
        /// Copies references only, so the new entry shares its Arg list and keyword-arguments
        /// object with the source.
        /// </summary>
        public JobConfigurationEntry(JobConfigurationEntry configuration)
        {
            User = configuration.User;
            Tgt = configuration.Tgt;
            Fun = configuration.Fun;
            Arg = configuration.Arg;
            JobKeywordArguments = configuration.JobKeywordArguments;
        }

        public override bool Equals(object obj)
        {
            // Any object that is not an entry becomes null here, which the typed overload treats
            // as unequal.
            return Equals(obj as JobConfigurationEntry);
        }

        public bool Equals(JobConfigurationEntry other)
        {
            return other != null &&
                   User == other.User &&
                   ReferenceEquals(JobKeywordArguments, other.JobKeywordArguments) && // Don't deep compare these because we don't support nested kwargs
                   Tgt.Equals(other.Tgt) && // Deep comparison
                   Fun.Equals(other.Fun) && // Deep comparison
                   Arg.EnumerableEqual(other.Arg, equalityComparer: new DeepObjectComparer()); // Deep comparison
        }

        public override int GetHashCode()
        {
            int hashCode = -291644342;
            // Each field folds into the running value by multiplying by the constant and adding
            // its hash; a null User or keyword-arguments object adds 0.
            hashCode = hashCode * -1521134295 + (User?.GetHashCode(StringComparison.InvariantCulture) ?? 0);
            hashCode = hashCode * -1521134295 + (JobKeywordArguments?.GetHashCode() ?? 0);
            hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Tgt);
            hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Fun);
            hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Arg);
            return hashCode;
        }
    }
}
