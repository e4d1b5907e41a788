/*
 * Identifies a build by a job type identifier paired with an id string, with value equality so two
 * BuildIds match only when both strings are equal.
 */
using System;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
  public struct BuildId : IEquatable<BuildId>
  {
    /// <summary>
    /// When no id is given, a new Guid's string form becomes the id, so two BuildIds made this way
    /// for the same job type still differ.
    /// </summary>
    public BuildId(String jobTypeIdentifier)
      : this(jobTypeIdentifier, Guid.NewGuid().ToString())
    {
    }

    public BuildId(String jobTypeIdentifier, String id)
    {
      this.JobTypeIdentifier = jobTypeIdentifier;
      this.Id = id;
    }

    public String JobTypeIdentifier { get; }

    public String Id { get; }

    public Boolean Equals(BuildId other)
    {
      return (this.JobTypeIdentifier == other.JobTypeIdentifier) && (this.Id == other.Id);
    }

    /// <summary>
    /// Override Object.Equals to enable type-safe comparisons
    /// </summary>
    public override Boolean Equals(Object obj)
    {
      if (obj == null)
      {
        return false;
      }
      else
      {
        // A boxed BuildId is unboxed and compared on both strings; any other type gives false.
        return (obj is BuildId) && this.Equals((BuildId)obj);
      }
    }

    public override int GetHashCode()
    {
      // A null string contributes 0, so a default BuildId, whose strings are null, still hashes
      // without throwing.
      return HashCodeHelper.CombineHashCodes(this.JobTypeIdentifier?.GetHashCode() ?? 0, this.Id?.GetHashCode() ?? 0);
    }

    public static bool operator ==(BuildId left, BuildId right)
    {
      return left.Equals(right);
    }

    public static bool operator !=(BuildId left, BuildId right)
    {
      return !(left == right);
    }
  }
}
