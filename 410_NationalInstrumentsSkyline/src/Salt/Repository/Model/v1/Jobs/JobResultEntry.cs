/*
 * Holds a job's response as parallel lists of return values, return codes and success flags,
 * mapped to JSON names by Newtonsoft opt-in attributes. BSON reads skip unknown fields. Equality
 * compares the three lists by contents, with a deep comparer for the untyped return values. The
 * hash code combines the same three lists, so it agrees with equality.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson.Serialization.Attributes;
using Newtonsoft.Json;
using NationalInstruments.Skyline.Salt.Core;
using System.Text;

namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs
{
   /// <summary>
   /// a representation of the job response from salt master
   /// </summary>
   [BsonIgnoreExtraElements]
   [JsonObject(MemberSerialization.OptIn)]
   public class JobResultEntry : IEquatable<JobResultEntry>
   {
      public JobResultEntry()
      {
      }

      /// <summary>
      /// The copy shares the same three list instances with its source rather than copying their
      /// items.
      /// </summary>
      public JobResultEntry(JobResultEntry result)
      {
         Return = result.Return;
         Retcode = result.Retcode;
         Success = result.Success;
      }

      /// <summary>
      /// the return result of the job
      /// </summary>
      [JsonProperty("return")]
      public List<object> Return { get; set; }
      /// <summary>
      /// the return code of the job
      /// </summary>
      [JsonProperty("retcode")]
      public List<int> Retcode { get; set; }
      /// <summary>
      /// boolean indicating whether the job was successful
      /// </summary>
      [JsonProperty("success")]
      public List<bool> Success { get; set; }

      public override bool Equals(object obj)
      {
         return Equals(obj as JobResultEntry);
      }

      public bool Equals(JobResultEntry other)
      {
         return other != null &&
                Return.EnumerableEqual(other.Return, new DeepObjectComparer()) &&
                Retcode.EnumerableEqual(other.Retcode) &&
                Success.EnumerableEqual(other.Success);
      }

      public override int GetHashCode()
      {
         var hashCode = 162723743;
         hashCode = hashCode * -1521134295 + new DeepObjectComparer().GetHashCode(Return);
         hashCode = hashCode * -1521134295 + Retcode.GetEnumerableHashCode();
         hashCode = hashCode * -1521134295 + Success.GetEnumerableHashCode();
         return hashCode;
      }

      /// <summary>
      /// Return is left out of the text. For example, Retcode [0, 1] and Success [true, false] give
      /// " retcode:0, 1 success:True, False", with a leading space.
      /// </summary>
      public override string ToString()
      {
         var sb = new StringBuilder();
         sb.Append(" retcode:").Append(string.Join(", ", Retcode));
         sb.Append(" success:").Append(string.Join(", ", Success));
         return sb.ToString();
      }
   }
}
