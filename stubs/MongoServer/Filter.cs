// Stand-in for the Mongo database server: matches documents against a query filter
// ($eq $ne $gt $gte $lt $lte $in $nin $exists $regex $not $and $or $nor $elemMatch $all $size $type $mod $expr).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MongoDB.Bson;

namespace MongoStandIn
{
    /// <summary>
    /// Decides whether a document satisfies a query filter. Every top-level element must hold, and
    /// the logical operators recurse into Matches. Each field path's values go through
    /// MatchesCondition, which handles a bare value, a regex or an operator document. Pipeline
    /// reuses IsOperatorDocument.
    /// </summary>
    internal static class Filter
    {
        public static bool Matches(BsonDocument doc, BsonDocument filter)
        {
            if (filter == null) return true;
            foreach (var element in filter)
            {
                if (!MatchesElement(doc, element)) return false;
            }

            return true;
        }

        private static bool MatchesElement(BsonDocument doc, BsonElement element)
        {
            switch (element.Name)
            {
                case "$and": return Clauses(element).All(c => Matches(doc, c));
                case "$or": return Clauses(element).Any(c => Matches(doc, c));
                case "$nor": return !Clauses(element).Any(c => Matches(doc, c));
                case "$expr": return Values.Truthy(Expr.Eval(element.Value, doc));
                case "$comment": return true;
            }

            if (element.Name.StartsWith("$"))
            {
                throw CommandException.BadValue($"unknown top level operator: {element.Name}");
            }

            return MatchesCondition(Values.Candidates(doc, element.Name), element.Value);
        }

        private static IEnumerable<BsonDocument> Clauses(BsonElement element)
        {
            if (!(element.Value is BsonArray array) || array.Count == 0)
            {
                throw CommandException.BadValue($"{element.Name} must be a nonempty array");
            }

            return array.Select(c => c.AsBsonDocument);
        }

        /// <summary>
        /// A field's condition: an operator document, a regular expression, or a value to equal.
        /// </summary>
        private static bool MatchesCondition(List<BsonValue> candidates, BsonValue condition)
        {
            if (IsOperatorDocument(condition))
            {
                var ops = condition.AsBsonDocument;
                return ops.All(op => op.Name == "$options" || MatchesOperator(candidates, op.Name, op.Value, ops));
            }

            if (condition is BsonRegularExpression regex)
            {
                return MatchesRegex(candidates, regex);
            }

            return EqualsAny(candidates, condition);
        }

        internal static bool IsOperatorDocument(BsonValue value) =>
            value is BsonDocument d && d.ElementCount > 0 && d.GetElement(0).Name.StartsWith("$");

        private static bool MatchesOperator(List<BsonValue> candidates, string name, BsonValue arg, BsonDocument ops)
        {
            switch (name)
            {
                case "$eq": return EqualsAny(candidates, arg);
                case "$ne": return !EqualsAny(candidates, arg);
                case "$gt": return CompareAny(candidates, arg, c => c > 0);
                case "$gte": return CompareAny(candidates, arg, c => c >= 0);
                case "$lt": return CompareAny(candidates, arg, c => c < 0);
                case "$lte": return CompareAny(candidates, arg, c => c <= 0);
                case "$in": return InAny(candidates, arg);
                case "$nin": return !InAny(candidates, arg);
                case "$exists": return candidates.Any(c => c != null) == Values.Truthy(arg);
                case "$regex":
                    {
                        var options = ops.GetValue("$options", "").AsString;
                        var regex = arg is BsonRegularExpression r
                            ? new BsonRegularExpression(r.Pattern, options.Length > 0 ? options : r.Options)
                            : new BsonRegularExpression(arg.AsString, options);
                        return MatchesRegex(candidates, regex);
                    }
                case "$not":
                    if (arg is BsonRegularExpression notRegex) return !MatchesRegex(candidates, notRegex);
                    if (!IsOperatorDocument(arg)) throw CommandException.BadValue("$not needs a regex or a document");
                    return !MatchesCondition(candidates, arg);
                case "$elemMatch":
                    {
                        var sub = arg.AsBsonDocument;
                        var valueOps = IsOperatorDocument(sub) && !new[] { "$and", "$or", "$nor", "$expr" }.Contains(sub.GetElement(0).Name);
                        return candidates.OfType<BsonArray>().Any(a => a.Any(e => valueOps
                            ? MatchesCondition(new List<BsonValue> { e }, sub)
                            : e is BsonDocument d && Matches(d, sub)));
                    }
                case "$all":
                    {
                        var values = arg.AsBsonArray;
                        return values.Count > 0 && values.All(v => IsOperatorDocument(v) ? MatchesCondition(candidates, v) : EqualsAny(candidates, v));
                    }
                case "$size": return candidates.OfType<BsonArray>().Any(a => a.Count == arg.ToInt32());
                case "$type":
                    {
                        var types = arg is BsonArray ta ? ta.ToList() : new List<BsonValue> { arg };
                        return Values.Expand(candidates).Any(c => c != null && types.Any(t => IsType(c, t)));
                    }
                case "$mod":
                    {
                        var divisor = arg[0].ToInt64();
                        var remainder = arg[1].ToInt64();
                        // A divisor of 0 here throws DivideByZeroException on the first numeric
                        // value and matches nothing when there is none, whereas the server rejects
                        // the query with a BadValue error.
                        return Values.Expand(candidates).Any(c => Values.IsNumber(c) && (long)c.ToDouble() % divisor == remainder);
                    }
                default:
                    throw CommandException.BadValue($"unknown operator: {name}");
            }
        }

        private static bool EqualsAny(List<BsonValue> candidates, BsonValue value)
        {
            if (Values.IsNullOrMissing(value))
            {
                return candidates.Count == 0 || Values.Expand(candidates).Any(Values.IsNullOrMissing);
            }

            return Values.Expand(candidates).Any(c => c != null && Values.Equal(c, value));
        }

        private static bool CompareAny(List<BsonValue> candidates, BsonValue value, Func<int, bool> test)
        {
            if (Values.IsNullOrMissing(value))
            {
                return test(0) && EqualsAny(candidates, value);
            }

            // Only values of the same kind compare: a number is never greater than a string.
            return Values.Expand(candidates).Any(c => c != null && Values.TypeRank(c) == Values.TypeRank(value) && test(Values.Compare(c, value)));
        }

        private static bool InAny(List<BsonValue> candidates, BsonValue values)
        {
            if (!(values is BsonArray array))
            {
                throw CommandException.BadValue("$in needs an array");
            }

            return array.Any(v => v is BsonRegularExpression r ? MatchesRegex(candidates, r) : EqualsAny(candidates, v));
        }

        private static bool MatchesRegex(List<BsonValue> candidates, BsonRegularExpression regex)
        {
            var compiled = ToRegex(regex);
            // Patterns run on .NET's regular expression engine, not the server's PCRE, so syntax
            // the two engines read differently can match differently here.
            return Values.Expand(candidates).Any(c => c != null && (c.IsString ? compiled.IsMatch(c.AsString) : c.IsBsonRegularExpression && c.AsBsonRegularExpression.Pattern == regex.Pattern));
        }

        internal static Regex ToRegex(BsonRegularExpression regex)
        {
            var options = RegexOptions.CultureInvariant;
            foreach (var o in regex.Options)
            {
                switch (o)
                {
                    case 'i': options |= RegexOptions.IgnoreCase; break;
                    case 'm': options |= RegexOptions.Multiline; break;
                    case 's': options |= RegexOptions.Singleline; break;
                    case 'x': options |= RegexOptions.IgnorePatternWhitespace; break;
                }
            }

            return new Regex(regex.Pattern, options);
        }

        private static readonly Dictionary<string, BsonType> TypeAliases = new Dictionary<string, BsonType>
        {
            ["double"] = BsonType.Double, ["string"] = BsonType.String, ["object"] = BsonType.Document,
            ["array"] = BsonType.Array, ["binData"] = BsonType.Binary, ["objectId"] = BsonType.ObjectId,
            ["bool"] = BsonType.Boolean, ["date"] = BsonType.DateTime, ["null"] = BsonType.Null,
            ["regex"] = BsonType.RegularExpression, ["int"] = BsonType.Int32, ["timestamp"] = BsonType.Timestamp,
            ["long"] = BsonType.Int64, ["decimal"] = BsonType.Decimal128,
        };

        private static bool IsType(BsonValue value, BsonValue type)
        {
            if (type.IsString)
            {
                if (type.AsString == "number") return Values.IsNumber(value);
                // An alias missing from TypeAliases just matches nothing here, whereas the server
                // rejects an unknown type alias with a BadValue error.
                return TypeAliases.TryGetValue(type.AsString, out var t) && value.BsonType == t;
            }

            return (int)value.BsonType == type.ToInt32();
        }
    }
}
