/*
 * Decides whether two conversion messages are duplicates. Two messages match when their id, text,
 * tags in order, level and current-gen object id agree and both point to the same next-gen content
 * object, or both point to none. The hash code is built from those same fields, so messages that
 * are equal here always hash alike.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Reporting
{
    internal sealed class ConversionMessageComparer : IEqualityComparer<ConversionMessage>
    {
        public bool Equals(ConversionMessage x, ConversionMessage y)
        {
            // The id is compared first so messages with different ids return without resolving
            // their content references.
            if (x.MessageId != y.MessageId)
            {
                return false;
            }
            NationalInstruments.SourceModel.Content xContent = null;
            NationalInstruments.SourceModel.Content yContent = null;
            // The out variable stays null when there is no reference or no live target, so two
            // messages with no reachable content compare equal on this field.
            x.NextGenContent?.TryGetTarget(out xContent);
            y.NextGenContent?.TryGetTarget(out yContent);
            return x.Text == y.Text &&
                   x.MessageTags.SequenceEqual(y.MessageTags) &&
                   x.Level == y.Level &&
                   x.CurrentGenObjectId == y.CurrentGenObjectId &&
                   ReferenceEquals(xContent, yContent);
        }

        public int GetHashCode(ConversionMessage obj)
        {
            var hashCode = HashCodeHelper.CombineHashCodes(obj.MessageId.GetHashCode(), obj.Text.GetHashCode());
            // Tags are folded with an order-invariant combine starting at 0, so an empty tag list
            // adds 0. Sequences that Equals treats as equal always give the same value.
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, obj.MessageTags.Aggregate(0, (current, tag) => HashCodeHelper.CombineHashCodesOrderInvariant(current, tag.GetHashCode())));
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, obj.Level.GetHashCode());
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, obj.CurrentGenObjectId.GetHashCode());
            if (obj.NextGenContent != null)
            {
                NationalInstruments.SourceModel.Content nextGenContent;
                obj.NextGenContent.TryGetTarget(out nextGenContent);
                // Content that cannot be reached is left out of the hash, matching Equals, which
                // compares two null targets as equal.
                if (nextGenContent != null)
                {
                    hashCode = HashCodeHelper.CombineHashCodes(hashCode, nextGenContent.GetHashCode());
                }
            }
            return hashCode;
        }
    }
}
