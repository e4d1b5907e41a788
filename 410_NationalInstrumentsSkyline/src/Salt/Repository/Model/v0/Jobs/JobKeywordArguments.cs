/*
 * Wraps the metadata dictionary kept under the "metadata" JSON key. Equality and hashing both hand
 * the Metadata comparison to a new DeepObjectComparer.
 */
using NationalInstruments.Skyline.Salt.Core;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using MongoDB.Bson.Serialization.Attributes;
namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Jobs
{
    [BsonIgnoreExtraElements]
    public class JobKeywordArguments : IEquatable<JobKeywordArguments>
    {
        [JsonProperty(PropertyName = "metadata")]
        public Dictionary<string, Object> Metadata { get; set; }


        #region general overrides
        public override bool Equals(object obj)
        {
            return Equals(obj as JobKeywordArguments);
        }

        public bool Equals(JobKeywordArguments other)
        {
            // A null argument, or one that is not a JobKeywordArguments when reached through
            // Equals(object), gives false before Metadata is looked at.
            return other != null &&
                  new DeepObjectComparer().Equals(Metadata, other.Metadata);
        }

        public override int GetHashCode()
        {
            return 1353091168 + new DeepObjectComparer().GetHashCode(Metadata);
        }

        #endregion
    }
}
