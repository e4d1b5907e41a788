using System;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// Mapping between a channel and its hints. Each hint is a one-dimensional int.
    /// This class concretely defines hints for us to be size of channel and delay.
    /// </summary>
    public class ChannelHints : IEquatable<ChannelHints>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="size">Size of the channel</param>
        /// <param name="delay">Delay of the channel</param>
        public ChannelHints(int size, int delay)
        {
            // Values are stored as given and cannot change afterwards, so the hash stays stable
            // while an instance is a dictionary key.
            Size = size;
            Delay = delay;
        }

        /// <summary>
        /// Delay of the channel
        /// </summary>
        public int Delay { get; private set; }

        /// <summary>
        /// Size of the channel
        /// </summary>
        public int Size { get; private set; }

        /// <summary>
        /// Standard Equals override
        /// </summary>
        /// <param name="obj">Object to compare with</param>
        /// <returns>True if they are equal. False otherwise</returns>
        public override bool Equals(object obj)
        {
            // as yields null for other types, so they compare unequal.
            return Equals(obj as ChannelHints);
        }

        /// <summary>
        /// Standard Equals
        /// </summary>
        /// <param name="other">Instance to compare with</param>
        /// <returns>True if they are equal. False otherwise</returns>
        public bool Equals(ChannelHints other)
        {
            // This class has no == overload, so this is a plain null check.
            if (other == null)
            {
                return false;
            }
            return Delay == other.Delay && Size == other.Size;
        }

        /// <summary>
        /// Standard GetHashCode
        /// </summary>
        /// <returns>The HashCode for this ChannelHints instance</returns>
        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal hints hash alike.
            return HashCodeHelper.CombineHashCodes(Delay.GetHashCode(), Size.GetHashCode());
        }

        /// <summary>
        /// String representation
        /// </summary>
        /// <returns>The string representation of ChannelHints</returns>
        public override string ToString()
        {
            // Size then Delay, e.g. Size 8 and Delay 3 give "8|3". The invariant culture keeps the
            // text the same under any locale.
            return String.Format(CultureInfo.InvariantCulture, "{0}|{1}", Size, Delay);
        }
    }
}
