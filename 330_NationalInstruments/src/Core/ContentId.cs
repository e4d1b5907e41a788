/*
 * Wraps a Guid as a value-type content identifier that orders, hashes and compares by that Guid.
 * Text goes in through TryParse, which pads short hex strings with leading zeros to the 32-digit
 * "N" Guid form. Text comes out through ToParsableString, which strips those zeros again, so "1a"
 * round-trips unchanged. InvalidId is itself produced through Parse when the type initializes, and
 * the private constructor checks every incoming Guid against it.
 */
using System;
using System.Globalization;

namespace NationalInstruments.Core;

/// <summary>
/// Content identifier
/// </summary>
[Serializable]
[StableApi]
public readonly struct ContentId :
    IEquatable<ContentId>,
    IComparable<ContentId>,
    IComparable
{
    private readonly Guid _id;

    public static ContentId NewContentId() => new(Guid.NewGuid());

    internal Guid Id => _id;

    /// <summary>
    /// The numeric id: the low 32 bits of the hex digits that TryParse pads, so a short id such as "1a" gives 0x1a.
    /// </summary>
    public uint IdValue => uint.Parse(Id.ToString("N", CultureInfo.InvariantCulture).Substring(24), NumberStyles.HexNumber, CultureInfo.InvariantCulture);

    /// <summary>
    /// Any Guid equal to InvalidId's is swapped for a new random one. Once InvalidId is set, a
    /// value built here never equals InvalidId, even one parsed from InvalidId's own text.
    /// </summary>
    private ContentId(Guid id)
    {
        if (id == InvalidId._id)
        {
            id = Guid.NewGuid();
        }

        _id = id;
    }

    public static readonly ContentId InvalidId = Parse(uint.MaxValue.ToString(CultureInfo.InvariantCulture));
    public static readonly ContentId EmptyId = default;

    #region Parsing from string

    public static bool TryParse(string identifier, out ContentId id)
    {
        // Null and empty both map to EmptyId and count as success. This mirrors IdToString, which
        // writes a default id as an empty string.
        if (string.IsNullOrEmpty(identifier))
        {
            id = EmptyId;
            return true;
        }

        if (TryPadWithZerosToMatchGuidFormat(identifier, out var paddedIdentifier))
        {
            // TryParseExact with "N" accepts the padded text only if all 32 characters are hex
            // digits, so "xyz" fails here even though padding succeeded.
            if (Guid.TryParseExact(paddedIdentifier, "N", out var guid))
            {
                id = new ContentId(guid);
                return true;
            }
        }

        id = default;
        return false;
    }

    public static ContentId Parse(string identifier)
    {
        if (!TryParse(identifier, out var contentId))
        {
            throw new ArgumentException("Unable to parse the given identifier string");
        }

        return contentId;
    }
    #endregion

    #region Comparison operators
    public int CompareTo(ContentId other) => Id.CompareTo(other.Id);

    public int CompareTo(object obj)
    {
        // Null, or a boxed value of another type, sorts after this id.
        if (obj == null || obj is not ContentId)
        {
            return 1;
        }

        return CompareTo((ContentId)obj);
    }

    public static bool operator <(ContentId id1, ContentId id2)
    {
        return id1.CompareTo(id2) < 0;
    }

    public static bool operator >(ContentId id1, ContentId id2)
    {
        return id1.CompareTo(id2) > 0;
    }

    public static bool operator <=(ContentId id1, ContentId id2)
    {
        return id1.CompareTo(id2) <= 0;
    }

    public static bool operator >=(ContentId id1, ContentId id2)
    {
        return id1.CompareTo(id2) >= 0;
    }

    public static bool operator !=(ContentId id1, ContentId id2)
    {
        return !(id1 == id2);
    }

    public static bool operator ==(ContentId id1, ContentId id2)
    {
        return id1._id == id2._id;
    }

    #endregion

    #region Equals and overrides
    public override int GetHashCode() => Id.GetHashCode();

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        obj.VerifyArgumentIsOfType<ContentId>(nameof(obj));

        return this == (ContentId)obj;
    }

    public bool Equals(ContentId other) => this == other;

    public override string ToString() => ToParsableString();

    public string IdToString()
    {
        if (IsDefault())
        {
            return string.Empty;
        }

        return ToParsableString();
    }

    public string ToParsableString()
    {
        // The "N" form is 32 lowercase hex digits. Trimming leading zeros undoes the padding
        // TryParse adds, and a result with nothing left is written as "0".
        var result = Id.ToString("N", CultureInfo.InvariantCulture).TrimStart('0');
        return string.IsNullOrEmpty(result) ? "0" : result;
    }
    #endregion

    private static bool TryPadWithZerosToMatchGuidFormat(string identifier, out string paddedIdentifier)
    {
        var identifierLength = identifier.Length;
        if (identifierLength == 32)
        {
            paddedIdentifier = identifier;
            return true;
        }

        if (identifierLength > 32)
        {
            paddedIdentifier = string.Empty;
            return false;
        }

        var numZerosToPad = 32 - identifierLength;
        // The string is read inside the using block, before the pooled builder is disposed.
        using (var builder = PooledStringBuilder.GetInstance())
        {
            builder.Builder.Append('0', numZerosToPad);
            builder.Append(identifier);
            paddedIdentifier = builder.ToString();
        }

        return true;
    }

    /// <summary>
    /// Ignores this instance and returns a fresh random id.
    /// </summary>
    public ContentId GetNextId() => NewContentId();

    public bool IsDefault()
    {
        return Id == EmptyId.Id;
    }

    public static bool IsValidChar(char c)
    {
        // We currently support only ids of length 32. 
        // Note that the Id strings are padded up to the requisite length when we parse an Id from a string.
        return Uri.IsHexDigit(c);
    }
}
