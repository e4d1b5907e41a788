// Stand-in for the Mongo database server: value order, equality and dotted paths over BSON documents
// (the documents themselves are MongoDB.Bson's).
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace MongoStandIn
{
    /// <summary>
    /// A command that fails: sent back as { ok: 0, errmsg, code, codeName }.
    /// </summary>
    public class CommandException : Exception
    {
        public CommandException(int code, string codeName, string message)
            : base(message)
        {
            Code = code;
            CodeName = codeName;
        }

        public int Code { get; }

        public string CodeName { get; }

        public static CommandException BadValue(string message) => new CommandException(2, "BadValue", message);
    }

    internal static class Values
    {
        /// <summary>
        /// The rank of a value's type in the server's sort order; missing (C# null) ranks with null.
        /// </summary>
        public static int TypeRank(BsonValue v)
        {
            switch (v?.BsonType ?? BsonType.Null)
            {
                case BsonType.MinKey: return 1;
                case BsonType.Null:
                case BsonType.Undefined: return 2;
                case BsonType.Int32:
                case BsonType.Int64:
                case BsonType.Double:
                case BsonType.Decimal128: return 3;
                case BsonType.String:
                case BsonType.Symbol: return 4;
                case BsonType.Document: return 5;
                case BsonType.Array: return 6;
                case BsonType.Binary: return 7;
                case BsonType.ObjectId: return 8;
                case BsonType.Boolean: return 9;
                case BsonType.DateTime: return 10;
                case BsonType.Timestamp: return 11;
                case BsonType.RegularExpression: return 12;
                case BsonType.MaxKey: return 100;
                default: return 13;
            }
        }

        public static bool IsNumber(BsonValue v) => TypeRank(v) == 3;

        public static bool IsNullOrMissing(BsonValue v) => v == null || v.IsBsonNull || v.IsBsonUndefined;

        public static int Compare(BsonValue a, BsonValue b)
        {
            int ra = TypeRank(a), rb = TypeRank(b);
            if (ra != rb)
            {
                return ra.CompareTo(rb);
            }

            switch (ra)
            {
                case 3:
                    if ((a.IsInt32 || a.IsInt64) && (b.IsInt32 || b.IsInt64))
                    {
                        return a.ToInt64().CompareTo(b.ToInt64());
                    }

                    if (a.IsDecimal128 || b.IsDecimal128)
                    {
                        return a.ToDecimal().CompareTo(b.ToDecimal());
                    }

                    return a.ToDouble().CompareTo(b.ToDouble());
                case 4:
                    return string.CompareOrdinal(a.IsString ? a.AsString : a.ToString(), b.IsString ? b.AsString : b.ToString());
                case 5:
                    {
                        var da = a.AsBsonDocument;
                        var db = b.AsBsonDocument;
                        for (var i = 0; i < Math.Min(da.ElementCount, db.ElementCount); i++)
                        {
                            var c = TypeRank(da.GetElement(i).Value).CompareTo(TypeRank(db.GetElement(i).Value));
                            if (c == 0) c = string.CompareOrdinal(da.GetElement(i).Name, db.GetElement(i).Name);
                            if (c == 0) c = Compare(da.GetElement(i).Value, db.GetElement(i).Value);
                            if (c != 0) return c;
                        }

                        return da.ElementCount.CompareTo(db.ElementCount);
                    }
                case 6:
                    {
                        var aa = a.AsBsonArray;
                        var ab = b.AsBsonArray;
                        for (var i = 0; i < Math.Min(aa.Count, ab.Count); i++)
                        {
                            var c = Compare(aa[i], ab[i]);
                            if (c != 0) return c;
                        }

                        return aa.Count.CompareTo(ab.Count);
                    }
                case 7:
                    {
                        var ba = a.AsBsonBinaryData;
                        var bb = b.AsBsonBinaryData;
                        var c = ba.Bytes.Length.CompareTo(bb.Bytes.Length);
                        if (c == 0) c = ((int)ba.SubType).CompareTo((int)bb.SubType);
                        return c != 0 ? c : ba.Bytes.AsSpan().SequenceCompareTo(bb.Bytes);
                    }
                case 8: return a.AsObjectId.CompareTo(b.AsObjectId);
                case 9: return a.AsBoolean.CompareTo(b.AsBoolean);
                case 10: return a.AsBsonDateTime.MillisecondsSinceEpoch.CompareTo(b.AsBsonDateTime.MillisecondsSinceEpoch);
                case 11: return a.AsBsonTimestamp.Value.CompareTo(b.AsBsonTimestamp.Value);
                case 12:
                    {
                        var c = string.CompareOrdinal(a.AsBsonRegularExpression.Pattern, b.AsBsonRegularExpression.Pattern);
                        return c != 0 ? c : string.CompareOrdinal(a.AsBsonRegularExpression.Options, b.AsBsonRegularExpression.Options);
                    }
                case 2:
                case 1:
                case 100: return 0;
                default: return string.CompareOrdinal(a.ToString(), b.ToString());
            }
        }

        public static bool Equal(BsonValue a, BsonValue b) => Compare(a, b) == 0;

        public static readonly IEqualityComparer<BsonValue> Comparer = new ValueComparer();

        private sealed class ValueComparer : IEqualityComparer<BsonValue>
        {
            public bool Equals(BsonValue x, BsonValue y) => Equal(x, y);

            public int GetHashCode(BsonValue v) => IsNumber(v) ? v.ToDouble().GetHashCode() : TypeRank(v) == 2 ? 0 : v.ToString().GetHashCode();
        }

        public static bool Truthy(BsonValue v)
        {
            if (IsNullOrMissing(v)) return false;
            if (v.IsBoolean) return v.AsBoolean;
            if (IsNumber(v)) return v.ToDouble() != 0;
            return true;
        }

        /// <summary>
        /// The values a query condition on a dotted path looks at: each array on the way is walked into (by
        /// position when the part is a number), and a document that lacks the field gives a missing value (null).
        /// </summary>
        public static List<BsonValue> Candidates(BsonValue root, string path)
        {
            var result = new List<BsonValue>();
            Walk(root, path.Split('.'), 0, result);
            return result;
        }

        private static void Walk(BsonValue value, string[] parts, int i, List<BsonValue> result)
        {
            if (i == parts.Length)
            {
                result.Add(value);
                return;
            }

            if (value is BsonDocument doc)
            {
                if (doc.TryGetValue(parts[i], out var child))
                {
                    Walk(child, parts, i + 1, result);
                }
                else
                {
                    result.Add(null);
                }
            }
            else if (value is BsonArray array)
            {
                if (int.TryParse(parts[i], out var index))
                {
                    if (index < array.Count) Walk(array[index], parts, i + 1, result);
                    else result.Add(null);
                }

                foreach (var element in array.OfType<BsonDocument>())
                {
                    Walk(element, parts, i, result);
                }
            }
            else
            {
                result.Add(null);
            }
        }

        /// <summary>
        /// Each candidate, and the elements of each candidate that is an array.
        /// </summary>
        public static IEnumerable<BsonValue> Expand(IEnumerable<BsonValue> candidates)
        {
            foreach (var c in candidates)
            {
                yield return c;
                if (c is BsonArray array)
                {
                    foreach (var e in array) yield return e;
                }
            }
        }

        /// <summary>
        /// The value of "$a.b" in an aggregation: through an array, the values of its elements, as an array;
        /// missing is C# null.
        /// </summary>
        public static BsonValue Get(BsonValue value, string path)
        {
            foreach (var part in path.Split('.'))
            {
                value = GetField(value, part);
                if (value == null) return null;
            }

            return value;
        }

        private static BsonValue GetField(BsonValue value, string name)
        {
            if (value is BsonDocument doc)
            {
                return doc.TryGetValue(name, out var child) ? child : null;
            }

            if (value is BsonArray array)
            {
                return new BsonArray(array.Select(e => GetField(e, name)).Where(e => e != null));
            }

            return null;
        }

        /// <summary>
        /// The exact value at a dotted path (a number indexes an array), or null.
        /// </summary>
        public static BsonValue GetExact(BsonDocument doc, string path)
        {
            BsonValue value = doc;
            foreach (var part in path.Split('.'))
            {
                if (value is BsonDocument d)
                {
                    if (!d.TryGetValue(part, out value)) return null;
                }
                else if (value is BsonArray a && int.TryParse(part, out var i))
                {
                    if (i >= a.Count) return null;
                    value = a[i];
                }
                else
                {
                    return null;
                }
            }

            return value;
        }

        /// <summary>
        /// Sets the value at a dotted path, making the documents on the way; "$[]" sets it in every element.
        /// </summary>
        public static void Set(BsonValue container, string[] parts, int i, BsonValue value)
        {
            var part = parts[i];
            var last = i == parts.Length - 1;
            if (container is BsonArray array)
            {
                if (part == "$[]")
                {
                    for (var k = 0; k < array.Count; k++)
                    {
                        if (last) array[k] = value;
                        else Set(array[k], parts, i + 1, value);
                    }

                    return;
                }

                if (!int.TryParse(part, out var index))
                {
                    throw new CommandException(28, "PathNotViable", $"Cannot create field '{part}' in element {{{string.Join(".", parts.Take(i))}: {array}}}");
                }

                while (array.Count <= index) array.Add(BsonNull.Value);
                if (last) array[index] = value;
                else
                {
                    // Any element that is neither a document nor an array becomes an empty
                    // document here, so an existing scalar such as 5 is overwritten and the path
                    // goes on through it; the MongoDB server instead refuses to create a field
                    // inside a non-null scalar element and fails with PathNotViable.
                    if (!(array[index] is BsonDocument || array[index] is BsonArray)) array[index] = new BsonDocument();
                    Set(array[index], parts, i + 1, value);
                }

                return;
            }

            if (!(container is BsonDocument doc))
            {
                throw new CommandException(28, "PathNotViable", $"Cannot create field '{part}' in element {{{string.Join(".", parts.Take(i))}: {container}}}");
            }

            if (last)
            {
                doc[part] = value;
                return;
            }

            // A null field on the way is replaced here by a new document and the path goes on
            // through it; the MongoDB server refuses to create a field inside null and fails with
            // PathNotViable.
            if (!doc.TryGetValue(part, out var child) || child.IsBsonNull)
            {
                child = new BsonDocument();
                doc[part] = child;
            }

            Set(child, parts, i + 1, value);
        }

        /// <summary>
        /// Removes the field at a dotted path (an array element becomes null); true when there was one.
        /// </summary>
        public static bool Unset(BsonValue container, string[] parts, int i)
        {
            var last = i == parts.Length - 1;
            if (container is BsonDocument doc)
            {
                if (!doc.TryGetValue(parts[i], out var child)) return false;
                if (!last) return Unset(child, parts, i + 1);
                doc.Remove(parts[i]);
                return true;
            }

            if (container is BsonArray array)
            {
                if (parts[i] == "$[]")
                {
                    var any = false;
                    for (var k = 0; k < array.Count; k++)
                    {
                        if (last) { array[k] = BsonNull.Value; any = true; }
                        else any |= Unset(array[k], parts, i + 1);
                    }

                    return any;
                }

                if (int.TryParse(parts[i], out var index) && index < array.Count)
                {
                    if (!last) return Unset(array[index], parts, i + 1);
                    array[index] = BsonNull.Value;
                    return true;
                }
            }

            return false;
        }
    }
}
