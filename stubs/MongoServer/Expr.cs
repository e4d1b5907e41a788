// Stand-in for the Mongo database server: aggregation expressions ("$field", "$$ROOT", {$op: ...}) as
// $project, $addFields, $group, $expr and the driver's LINQ provider write them. Missing is C# null.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MongoDB.Bson;

namespace MongoStandIn
{
    internal static class Expr
    {
        public static BsonValue Eval(BsonValue expr, BsonDocument root) =>
            Eval(expr, new Dictionary<string, BsonValue> { ["ROOT"] = root, ["CURRENT"] = root });

        public static BsonValue Eval(BsonValue expr, Dictionary<string, BsonValue> vars)
        {
            switch (expr)
            {
                case BsonString s when s.Value.StartsWith("$$"):
                    {
                        var name = s.Value.Substring(2);
                        var dot = name.IndexOf('.');
                        var variable = dot < 0 ? name : name.Substring(0, dot);
                        if (variable == "REMOVE") return null;
                        // $$NOW is read afresh at each evaluation here, so documents of one
                        // pipeline can see different times, whereas the server fixes one value for
                        // the whole command.
                        if (variable == "NOW") return new BsonDateTime(DateTime.UtcNow);
                        if (!vars.TryGetValue(variable, out var value))
                        {
                            throw new CommandException(17276, "Location17276", $"Use of undefined variable: {variable}");
                        }

                        return dot < 0 ? value : Values.Get(value, name.Substring(dot + 1));
                    }
                case BsonString s when s.Value.StartsWith("$"):
                    return Values.Get(vars["CURRENT"], s.Value.Substring(1));
                case BsonDocument d when d.ElementCount == 1 && d.GetElement(0).Name.StartsWith("$"):
                    return Operator(d.GetElement(0).Name, d.GetElement(0).Value, vars);
                case BsonDocument d:
                    {
                        var result = new BsonDocument();
                        foreach (var e in d)
                        {
                            var value = Eval(e.Value, vars);
                            if (value != null) result[e.Name] = value;
                        }

                        return result;
                    }
                case BsonArray a:
                    return new BsonArray(a.Select(e => Eval(e, vars) ?? BsonNull.Value));
                default:
                    return expr;
            }
        }

        private static BsonValue Operator(string name, BsonValue arg, Dictionary<string, BsonValue> vars)
        {
            if (name == "$literal") return arg;

            List<BsonValue> Args() => arg is BsonArray a ? a.Select(e => Eval(e, vars)).ToList() : new List<BsonValue> { Eval(arg, vars) };
            BsonValue One() => Args()[0];
            BsonValue Named(string key) => arg.AsBsonDocument.TryGetValue(key, out var v) ? Eval(v, vars) : null;
            BsonValue Nullable(BsonValue v) => v ?? BsonNull.Value;
            string Str(BsonValue v) => Values.IsNullOrMissing(v) ? "" : v.IsString ? v.AsString : v.ToString();

            switch (name)
            {
                case "$eq": { var a = Args(); return Values.Equal(Nullable(a[0]), Nullable(a[1])); }
                case "$ne": { var a = Args(); return !Values.Equal(Nullable(a[0]), Nullable(a[1])); }
                case "$gt": { var a = Args(); return Values.Compare(a[0], a[1]) > 0; }
                case "$gte": { var a = Args(); return Values.Compare(a[0], a[1]) >= 0; }
                case "$lt": { var a = Args(); return Values.Compare(a[0], a[1]) < 0; }
                case "$lte": { var a = Args(); return Values.Compare(a[0], a[1]) <= 0; }
                case "$cmp": { var a = Args(); return Math.Sign(Values.Compare(a[0], a[1])); }
                // All operands are evaluated before the test, so a failing later operand fails the
                // command here, whereas the server's $and and $or stop at the first deciding
                // operand.
                case "$and": return Args().All(Values.Truthy);
                case "$or": return Args().Any(Values.Truthy);
                case "$not": return !Values.Truthy(One());
                case "$cond":
                    {
                        if (arg is BsonArray c) return Values.Truthy(Eval(c[0], vars)) ? Eval(c[1], vars) : Eval(c[2], vars);
                        var d = arg.AsBsonDocument;
                        return Values.Truthy(Eval(d["if"], vars)) ? Eval(d["then"], vars) : Eval(d["else"], vars);
                    }
                case "$ifNull":
                    {
                        var a = Args();
                        return a.Take(a.Count - 1).FirstOrDefault(v => !Values.IsNullOrMissing(v)) ?? a[a.Count - 1];
                    }
                case "$in": { var a = Args(); return a[1].AsBsonArray.Contains(Nullable(a[0]), Values.Comparer); }
                case "$size": return One().AsBsonArray.Count;
                case "$isArray": return One() is BsonArray;
                // This gives the driver's type names (String, Int32, ObjectId), not the server's
                // aliases (string, int, objectId).
                case "$type": { var v = One(); return v == null ? "missing" : v.BsonType.ToString(); }
                case "$add":
                case "$multiply":
                    {
                        var a = Args();
                        if (a.Any(Values.IsNullOrMissing)) return BsonNull.Value;
                        var date = a.FirstOrDefault(v => v.IsBsonDateTime);
                        var total = a.Where(v => !v.IsBsonDateTime).Aggregate(name == "$add" ? 0.0 : 1.0, (t, v) => name == "$add" ? t + v.ToDouble() : t * v.ToDouble());
                        if (date != null) return new BsonDateTime(date.AsBsonDateTime.MillisecondsSinceEpoch + (long)total);
                        return Number(total, a);
                    }
                case "$subtract":
                    {
                        var a = Args();
                        if (a.Any(Values.IsNullOrMissing)) return BsonNull.Value;
                        if (a[0].IsBsonDateTime && a[1].IsBsonDateTime) return a[0].AsBsonDateTime.MillisecondsSinceEpoch - a[1].AsBsonDateTime.MillisecondsSinceEpoch;
                        if (a[0].IsBsonDateTime) return new BsonDateTime(a[0].AsBsonDateTime.MillisecondsSinceEpoch - a[1].ToInt64());
                        return Number(a[0].ToDouble() - a[1].ToDouble(), a);
                    }
                // Dividing by zero gives Infinity or NaN here, whereas the server fails the
                // command with an error.
                case "$divide": { var a = Args(); return Values.IsNullOrMissing(a[0]) || Values.IsNullOrMissing(a[1]) ? BsonNull.Value : a[0].ToDouble() / a[1].ToDouble(); }
                case "$mod": { var a = Args(); return Number(a[0].ToDouble() % a[1].ToDouble(), a); }
                case "$abs": { var v = One(); return Values.IsNullOrMissing(v) ? BsonNull.Value : Number(Math.Abs(v.ToDouble()), new List<BsonValue> { v }); }
                case "$concat": { var a = Args(); return a.Any(Values.IsNullOrMissing) ? BsonNull.Value : string.Concat(a.Select(v => v.AsString)); }
                case "$toLower": return Str(One()).ToLowerInvariant();
                case "$toUpper": return Str(One()).ToUpperInvariant();
                case "$toString": { var v = One(); return Values.IsNullOrMissing(v) ? BsonNull.Value : Str(v); }
                // This counts UTF-16 code units, so a character outside the Basic Multilingual
                // Plane counts as 2, whereas the server counts code points.
                case "$strLenCP": return Str(One()).Length;
                // Both forms index UTF-16 code units here, whereas the server's $substrCP counts
                // code points and $substr counts UTF-8 bytes.
                case "$substr":
                case "$substrCP":
                    {
                        var a = Args();
                        var s = Str(a[0]);
                        var start = Math.Min(a[1].ToInt32(), s.Length);
                        var length = a[2].ToInt32() < 0 ? s.Length - start : Math.Min(a[2].ToInt32(), s.Length - start);
                        return s.Substring(start, length);
                    }
                case "$indexOfCP":
                    {
                        var a = Args();
                        if (Values.IsNullOrMissing(a[0])) return BsonNull.Value;
                        // A fourth operand, the end index, is not read here, whereas the server
                        // searches only before it; indexes here are UTF-16 units.
                        var start = a.Count > 2 ? a[2].ToInt32() : 0;
                        return start > a[0].AsString.Length ? -1 : a[0].AsString.IndexOf(a[1].AsString, start, StringComparison.Ordinal);
                    }
                case "$split": { var a = Args(); return Values.IsNullOrMissing(a[0]) ? BsonNull.Value : new BsonArray(a[0].AsString.Split(a[1].AsString)); }
                // The chars option is not read, so only whitespace is trimmed, whereas the server
                // trims the given characters when chars is set.
                case "$trim": { var v = Named("input"); return Values.IsNullOrMissing(v) ? BsonNull.Value : v.AsString.Trim(); }
                case "$regexMatch":
                    {
                        var input = Named("input");
                        var regex = Named("regex");
                        var options = Named("options");
                        var r = regex is BsonRegularExpression re ? re : new BsonRegularExpression(regex.AsString, options?.AsString ?? "");
                        return input != null && input.IsString && Filter.ToRegex(r).IsMatch(input.AsString);
                    }
                case "$arrayElemAt":
                    {
                        var a = Args();
                        if (!(a[0] is BsonArray array)) return BsonNull.Value;
                        var i = a[1].ToInt32();
                        if (i < 0) i += array.Count;
                        return i >= 0 && i < array.Count ? array[i] : null;
                    }
                case "$first": { var v = One(); return v is BsonArray a && a.Count > 0 ? a[0] : null; }
                case "$last": { var v = One(); return v is BsonArray a && a.Count > 0 ? a[a.Count - 1] : null; }
                case "$concatArrays": { var a = Args(); return a.Any(Values.IsNullOrMissing) ? BsonNull.Value : new BsonArray(a.SelectMany(v => v.AsBsonArray)); }
                case "$reverseArray": { var v = One(); return v is BsonArray a ? new BsonArray(a.Reverse()) : BsonNull.Value; }
                case "$filter":
                case "$map":
                    {
                        var d = arg.AsBsonDocument;
                        var input = Eval(d["input"], vars);
                        if (!(input is BsonArray array)) return BsonNull.Value;
                        var alias = d.GetValue("as", "this").AsString;
                        var result = new BsonArray();
                        foreach (var e in array)
                        {
                            var inner = new Dictionary<string, BsonValue>(vars) { [alias] = e };
                            if (name == "$map") result.Add(Eval(d["in"], inner) ?? BsonNull.Value);
                            else if (Values.Truthy(Eval(d["cond"], inner))) result.Add(e);
                        }

                        return result;
                    }
                case "$anyElementTrue": return One().AsBsonArray.Any(Values.Truthy);
                case "$allElementsTrue": return One().AsBsonArray.All(Values.Truthy);
                case "$setIsSubset": { var a = Args(); return a[0].AsBsonArray.All(v => a[1].AsBsonArray.Contains(v, Values.Comparer)); }
                case "$setIntersection": { var a = Args(); return new BsonArray(a[0].AsBsonArray.Distinct(Values.Comparer).Where(v => a.Skip(1).All(o => o.AsBsonArray.Contains(v, Values.Comparer)))); }
                case "$setUnion": return new BsonArray(Args().SelectMany(v => v.AsBsonArray).Distinct(Values.Comparer));
                case "$min":
                case "$max":
                case "$sum":
                case "$avg":
                    {
                        var a = Args();
                        var items = (a.Count == 1 && a[0] is BsonArray inner ? inner.ToList() : a).Where(v => !Values.IsNullOrMissing(v)).ToList();
                        return Accumulate(name, items);
                    }
                case "$objectToArray":
                    {
                        var v = One();
                        return v is BsonDocument d ? new BsonArray(d.Select(e => new BsonDocument { { "k", e.Name }, { "v", e.Value } })) : BsonNull.Value;
                    }
                case "$arrayToObject":
                    {
                        var result = new BsonDocument();
                        foreach (var e in One().AsBsonArray)
                        {
                            if (e is BsonDocument kv) result[kv["k"].AsString] = kv["v"];
                            else result[e[0].AsString] = e[1];
                        }

                        return result;
                    }
                case "$getField":
                    {
                        if (arg.IsString) return Values.Get(vars["CURRENT"], arg.AsString);
                        var input = arg.AsBsonDocument.Contains("input") ? Named("input") : vars["CURRENT"];
                        return input is BsonDocument d && d.TryGetValue(Named("field").AsString, out var v) ? v : null;
                    }
                case "$let":
                    {
                        var d = arg.AsBsonDocument;
                        var inner = new Dictionary<string, BsonValue>(vars);
                        foreach (var v in d["vars"].AsBsonDocument) inner[v.Name] = Eval(v.Value, vars);
                        return Eval(d["in"], inner);
                    }
                default:
                    throw new CommandException(168, "InvalidPipelineOperator", $"Unrecognized expression '{name}'");
            }
        }

        /// <summary>
        /// A number of the widest type among the operands: int stays int, long stays long, else double.
        /// </summary>
        private static BsonValue Number(double value, List<BsonValue> operands)
        {
            // Decimal128 operands come out as double here, and long results pass through double,
            // so magnitudes past 2^53 lose digits, whereas the server keeps decimals and exact
            // long arithmetic.
            if (operands.All(v => v.IsInt32) && value >= int.MinValue && value <= int.MaxValue) return (int)value;
            if (operands.All(v => v.IsInt32 || v.IsInt64)) return (long)value;
            return value;
        }

        /// <summary>
        /// $sum, $avg, $min, $max over values that are present.
        /// </summary>
        public static BsonValue Accumulate(string name, List<BsonValue> items)
        {
            switch (name)
            {
                case "$sum":
                    {
                        var numbers = items.Where(Values.IsNumber).ToList();
                        return numbers.Count == 0 ? 0 : Number(numbers.Sum(v => v.ToDouble()), numbers);
                    }
                case "$avg":
                    {
                        var numbers = items.Where(Values.IsNumber).ToList();
                        return numbers.Count == 0 ? BsonNull.Value : numbers.Average(v => v.ToDouble());
                    }
                case "$min": return items.Count == 0 ? BsonNull.Value : items.Aggregate((a, b) => Values.Compare(b, a) < 0 ? b : a);
                default: return items.Count == 0 ? BsonNull.Value : items.Aggregate((a, b) => Values.Compare(b, a) > 0 ? b : a);
            }
        }
    }
}
