/*
 * Holds a job request for serialization: a user, a target list, a function list and one argument
 * list per call. Newtonsoft opt-in attributes map these to JSON names, and BSON reads skip unknown
 * fields. Equality and the hash code use the same four members, so equal entries hash alike.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using NationalInstruments.Skyline.Salt.Core;

namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs
{
   /// <summary>
   /// a representation of the salt client job request
   /// </summary>
   [BsonIgnoreExtraElements]
   [JsonObject(MemberSerialization.OptIn)]
   public class JobConfigurationEntry : IEquatable<JobConfigurationEntry>
   {
      public JobConfigurationEntry()
      { }

      /// <summary>
      /// Assigning the references makes this entry share its Tgt, Fun and Arg lists with the
      /// source, so editing a list in one shows in the other.
      /// </summary>
      public JobConfigurationEntry(JobConfigurationEntry configuration)
      {
         User = configuration.User;
         Tgt = configuration.Tgt;
         Fun = configuration.Fun;
         Arg = configuration.Arg;
      }

      [JsonProperty("user")]
      public string User { get; set; }
      [JsonProperty("tgt")]
      public List<string> Tgt { get; set; }
      [JsonProperty("fun")]
      public List<string> Fun { get; set; }
      [JsonProperty("arg")]
      public List<List<object>> Arg { get; set; }

      public override bool Equals(object obj)
      {
         return Equals(obj as JobConfigurationEntry);
      }

      public bool Equals(JobConfigurationEntry other)
      {
         return other != null &&
                User == other.User &&
                Tgt.EnumerableEqual(other.Tgt) &&
                Fun.EnumerableEqual(other.Fun) &&
                Arg.EnumerableEqual(other.Arg, new DeepObjectComparer());
      }

      public override int GetHashCode()
      {
         var hashCode = -291644342;
         hashCode = hashCode * -1521134295 + (User?.GetHashCode() ?? 0);
         hashCode = hashCode * -1521134295 + Tgt.GetEnumerableHashCode();
         hashCode = hashCode * -1521134295 + Fun.GetEnumerableHashCode();
         hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Arg);
         return hashCode;
      }

   }
}
