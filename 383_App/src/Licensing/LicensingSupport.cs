// The licensing helpers that the Licensing files use and no part holds: licence dates, product tags and a dictionary
// lookup. Only the members the tree calls.
using System;
using System.Collections.Generic;

namespace Licensing
{
    /// <summary>The dates a licence or activation code holds, and whether they still hold.</summary>
    internal static class ActivationCodeValidator
    {
        /// <summary>The end date of a licence without an end.</summary>
        public static readonly DateTimeOffset LicenseUnbound = DateTimeOffset.MaxValue;

        /// <summary>The date given for text that is no date: long past, so nothing dated so is in force.</summary>
        public static readonly DateTimeOffset Ef = DateTimeOffset.MinValue;

        public static readonly DateTime DefaultEndDate = LicenseUnbound.UtcDateTime;

        /// <summary>Whether the time has passed.</summary>
        public static bool B(DateTime time) => time.ToUniversalTime() < DateTime.UtcNow;

        public static DateTimeOffset C(DateTime time) => new DateTimeOffset(time);

        public static bool IsNotExpired(DateTime endDateUtc) => endDateUtc > DateTime.UtcNow;

        /// <summary>A creation date in the future means the clock was turned back.</summary>
        public static bool IsValidCreateDate(DateTime createDateUtc) => createDateUtc <= DateTime.UtcNow;

        public static bool IsLicensingDefaultDate(DateTimeOffset date) => date == LicenseUnbound;

        public static bool IsExpirationDatePermanent(DateTimeOffset expirationDate) => expirationDate == LicenseUnbound;

        public static bool IsPermanent(string date) => FormatExtensions.ParseDate(date) == LicenseUnbound;

        public static bool IsUndefined(string date) => FormatExtensions.ParseDate(date) == Ef;
    }

    /// <summary>A product tag of a licence set.</summary>
    internal sealed class aT
    {
        private readonly string name;

        public aT(string name, bool strict)
        {
            this.name = name;
            Strict = strict;
        }

        public bool Strict { get; }

        public override string ToString() => name;

        internal static class A
        {
            /// <summary>Tags are the same when their names are, case included.</summary>
            public static readonly IEqualityComparer<aT> Nd = new NameComparer(StringComparer.Ordinal);

            /// <summary>Tags are the same when their names are, ignoring case.</summary>
            public static readonly IEqualityComparer<aT> NE = new NameComparer(StringComparer.OrdinalIgnoreCase);

            private sealed class NameComparer : IEqualityComparer<aT>
            {
                private readonly StringComparer comparer;

                public NameComparer(StringComparer comparer)
                {
                    this.comparer = comparer;
                }

                public bool Equals(aT x, aT y) => ReferenceEquals(x, y) || (x != null && y != null && comparer.Equals(x.name, y.name));

                public int GetHashCode(aT obj) => comparer.GetHashCode(obj.name ?? string.Empty);
            }
        }
    }

    internal static class DictionaryExtensions
    {
        public static TValue GetValueOrNull<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
            where TValue : class
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : null;
        }
    }
}
