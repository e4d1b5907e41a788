/*
 * Pairs two message callbacks, ToLv and FromLv, into one value whose equality is defined over both
 * delegates.
 */
namespace NationalInstruments.Skyline.MessageBus
{
    using System;

    public struct MessageConversion : IEquatable<MessageConversion>
    {
        public MessageConversion(Action<GenericMessage> toLv, Action<GenericMessage> fromLv) : this()
        {
            ToLv = toLv;
            FromLv = fromLv;
        }

        public Action<GenericMessage> ToLv { get; private set; }

        public override int GetHashCode()
        {
            // XOR of both delegate hashes, which agrees with Equals because equal pairs hold equal
            // delegates.
            return ToLv.GetHashCode() ^ FromLv.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is MessageConversion))
            {
                return false;
            }

            return this.Equals((MessageConversion)obj);
        }

        public bool Equals(MessageConversion other)
        {
            // Delegate equality compares target and method, so two separately created delegates
            // for the same method on the same object count as equal.
            if (this.ToLv != other.ToLv)
            {
                return false;
            }

            return this.FromLv == other.FromLv;
        }

        public static bool operator ==(MessageConversion left, MessageConversion right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(MessageConversion left, MessageConversion right)
        {
            return !left.Equals(right);
        }

        public Action<GenericMessage> FromLv { get; private set; }
    }
}
