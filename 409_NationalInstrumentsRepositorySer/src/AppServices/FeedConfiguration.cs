/*
 * Holds a fixed set of feed URIs, OS architectures and an optional visibility flag, with value
 * equality. Two configurations built from the same sequences compare equal and hash alike, and
 * both checks depend on element order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    public class FeedConfiguration : IEquatable<FeedConfiguration>

    {
        public FeedConfiguration(IEnumerable<string> feedUris, IEnumerable<string> osArchitectures, bool? userVisible)
        {
            // Copies the inputs into lists so later changes to the caller's sequences don't alter
            // this configuration; a null argument throws here.
            FeedUris = feedUris.ToList();
            OsArchitectures = osArchitectures.ToList();
            UserVisible = userVisible;
        }

        public IEnumerable<string> FeedUris { get; }

        public IEnumerable<string> OsArchitectures { get; }

        public bool? UserVisible { get; }

        public bool Equals(FeedConfiguration other)
        {
            // Order-sensitive: feeds ["a","b"] and ["b","a"] are not equal.
            return other != null &&
                   FeedUris.SequenceEqual(other.FeedUris) &&
                   OsArchitectures.SequenceEqual(other.OsArchitectures) &&
                   UserVisible == other.UserVisible;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as FeedConfiguration);
        }

        public override int GetHashCode()
        {
            // Hashes the same fields in the same order that Equals compares them, so equal
            // configurations get equal hashes.
            var hash = new HashCode();
            foreach (var feedUri in FeedUris)
            {
                hash.Add(feedUri);
            }

            foreach (var osArchitecture in OsArchitectures)
            {
                hash.Add(osArchitecture);
            }

            hash.Add(UserVisible);
            return hash.ToHashCode();
        }
    }
}
