/*
 * Holds a job's creation metadata as a string-keyed dictionary and compares instances by passing
 * that dictionary to DeepObjectComparer in both Equals and GetHashCode.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.V0
{
    /// <summary>
    /// The keyword arguments used by the job when creating it.
    /// </summary>
    public class JobKeywordArguments : IEquatable<JobKeywordArguments>
    {
        [JsonPropertyName("metadata")]
        public Dictionary<string, object> Metadata { get; set; }

        public override bool Equals(object obj) => Equals(obj as JobKeywordArguments);

        public bool Equals(JobKeywordArguments other)
        {
            // A null other is unequal; null Metadata on either side is left to DeepObjectComparer
            // to judge.
            return other != null &&
                   new DeepObjectComparer().Equals(Metadata, other.Metadata);
        }

        public override int GetHashCode()
        {
            // Hash equality for equal instances holds only as far as DeepObjectComparer's hash
            // agrees with its Equals.
            return 1353091168 + new DeepObjectComparer().GetHashCode(Metadata);
        }
    }
}
