// Stand-in for the Mongo database server: applies an update to a document: a replacement, a pipeline, or
// the operators $set $unset $inc $mul $min $max $rename $setOnInsert $currentDate $push $addToSet $pull
// $pullAll $pop, with "a.$" (the element the query matched) and "a.$[]" (every element).
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace MongoStandIn
{
    internal static class Update
    {
        public static bool IsReplacement(BsonValue update) =>
            update is BsonDocument d && (d.ElementCount == 0 || !d.GetElement(0).Name.StartsWith("$"));

        /// <summary>
        /// The updated copy of the document; the query locates "a.$". On an insert from an upsert,
        /// $setOnInsert applies too.
        /// </summary>
        public static BsonDocument Apply(BsonDocument original, BsonValue update, BsonDocument query, bool inserting)
        {
            if (update is BsonArray pipeline)
            {
                var result = Pipeline.Run(new[] { original }, pipeline, _ => new List<BsonDocument>())[0];
                KeepId(original, result);
                return result;
            }

            if (IsReplacement(update))
            {
                var replacement = update.AsBsonDocument.DeepClone().AsBsonDocument;
                KeepId(original, replacement);
                return replacement;
            }

            var doc = original.DeepClone().AsBsonDocument;
            foreach (var op in update.AsBsonDocument)
            {
                if (op.Name == "$setOnInsert" && !inserting) continue;
                foreach (var field in op.Value.AsBsonDocument)
                {
                    var path = Positional(original, field.Name, query);
                    ApplyOperator(doc, op.Name, path, field.Value);
                }
            }

            KeepId(original, doc);
            return doc;
        }

        private static void KeepId(BsonDocument original, BsonDocument result)
        {
            if (!original.TryGetValue("_id", out var id)) return;
            if (result.TryGetValue("_id", out var newId) && !Values.Equal(id, newId))
            {
                throw new CommandException(66, "ImmutableField", "After applying the update, the (immutable) field '_id' was found to have been altered");
            }

            result.Remove("_id");
            result.InsertAt(0, new BsonElement("_id", id));
        }

        /// <summary>
        /// The path with "$" replaced by the index of the first array element that lets the query match.
        /// </summary>
        private static string[] Positional(BsonDocument doc, string path, BsonDocument query)
        {
            var parts = path.Split('.');
            var at = Array.IndexOf(parts, "$");
            if (at < 0) return parts;
            var prefix = string.Join(".", parts.Take(at));
            if (Values.GetExact(doc, prefix) is BsonArray array)
            {
                for (var i = 0; i < array.Count; i++)
                {
                    var probe = doc.DeepClone().AsBsonDocument;
                    Values.Set(probe, parts.Take(at).ToArray(), 0, new BsonArray { array[i] });
                    if (Filter.Matches(probe, query))
                    {
                        parts[at] = i.ToString();
                        return parts;
                    }
                }
            }

            throw new CommandException(2, "BadValue", "The positional operator did not find the match needed from the query.");
        }

        private static void ApplyOperator(BsonDocument doc, string op, string[] path, BsonValue arg)
        {
            var current = Values.GetExact(doc, string.Join(".", path));
            switch (op)
            {
                case "$set":
                case "$setOnInsert":
                    Values.Set(doc, path, 0, arg.DeepClone());
                    break;
                case "$unset":
                    Values.Unset(doc, path, 0);
                    break;
                case "$inc":
                case "$mul":
                    {
                        if (current != null && !Values.IsNumber(current))
                        {
                            throw new CommandException(14, "TypeMismatch", $"Cannot apply {op} to a value of non-numeric type. {{_id: {doc.GetValue("_id", BsonNull.Value)}}} has the field '{path.Last()}' of non-numeric type {current.BsonType}");
                        }

                        var start = current ?? (BsonValue)0;
                        var operands = new List<BsonValue> { start, arg };
                        var value = op == "$inc" ? start.ToDouble() + arg.ToDouble() : start.ToDouble() * arg.ToDouble();
                        Values.Set(doc, path, 0, operands.All(v => v.IsInt32) && value >= int.MinValue && value <= int.MaxValue ? (BsonValue)(int)value
                            : operands.All(v => v.IsInt32 || v.IsInt64) ? (long)value : value);
                        break;
                    }
                case "$min":
                case "$max":
                    if (current == null || (op == "$min" ? Values.Compare(arg, current) < 0 : Values.Compare(arg, current) > 0))
                    {
                        Values.Set(doc, path, 0, arg.DeepClone());
                    }

                    break;
                case "$currentDate":
                    Values.Set(doc, path, 0, arg is BsonDocument t && t.GetValue("$type", "date") == "timestamp"
                        ? new BsonTimestamp((int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), 1)
                        : new BsonDateTime(DateTime.UtcNow));
                    break;
                case "$rename":
                    if (current != null)
                    {
                        Values.Unset(doc, path, 0);
                        Values.Set(doc, arg.AsString.Split('.'), 0, current);
                    }

                    break;
                case "$push":
                case "$addToSet":
                    {
                        var array = ArrayAt(doc, path, current, op);
                        var each = arg is BsonDocument e && e.Contains("$each") ? e["$each"].AsBsonArray : new BsonArray { arg };
                        foreach (var item in each)
                        {
                            if (op == "$push" || !array.Contains(item, Values.Comparer)) array.Add(item.DeepClone());
                        }

                        if (op == "$push" && arg is BsonDocument mods)
                        {
                            if (mods.TryGetValue("$sort", out var sort))
                            {
                                var sorted = sort is BsonDocument sortSpec
                                    ? Pipeline.Sort(array.Select(v => v.AsBsonDocument).ToList(), sortSpec).Cast<BsonValue>().ToList()
                                    : array.OrderBy(v => v, Comparer<BsonValue>.Create(Values.Compare)).ToList();
                                if (sort is not BsonDocument && sort.ToInt32() < 0) sorted.Reverse();
                                array.Clear();
                                array.AddRange(sorted);
                            }

                            if (mods.TryGetValue("$slice", out var slice))
                            {
                                var n = slice.ToInt32();
                                var kept = n >= 0 ? array.Take(n).ToList() : array.Skip(Math.Max(0, array.Count + n)).ToList();
                                array.Clear();
                                array.AddRange(kept);
                            }
                        }

                        break;
                    }
                case "$pull":
                case "$pullAll":
                    {
                        if (current == null) break;
                        var array = ArrayAt(doc, path, current, op);
                        var kept = array.Where(item => !(op == "$pullAll" ? arg.AsBsonArray.Contains(item, Values.Comparer) : PullMatches(item, arg))).ToList();
                        array.Clear();
                        array.AddRange(kept);
                        break;
                    }
                case "$pop":
                    {
                        if (current == null) break;
                        var array = ArrayAt(doc, path, current, op);
                        if (array.Count > 0) array.RemoveAt(arg.ToInt32() < 0 ? 0 : array.Count - 1);
                        break;
                    }
                default:
                    throw new CommandException(9, "FailedToParse", $"Unknown modifier: {op}. Expected a valid update modifier or pipeline-style update specified as an array");
            }
        }

        private static BsonArray ArrayAt(BsonDocument doc, string[] path, BsonValue current, string op)
        {
            if (current == null)
            {
                var created = new BsonArray();
                Values.Set(doc, path, 0, created);
                return created;
            }

            return current as BsonArray ?? throw new CommandException(2, "BadValue",
                $"The field '{string.Join(".", path)}' must be an array but is of type {current.BsonType} in document {{_id: {doc.GetValue("_id", BsonNull.Value)}}}");
        }

        /// <summary>
        /// $pull removes elements equal to a value, or matching a condition (operators, or a query on an
        /// element document).
        /// </summary>
        private static bool PullMatches(BsonValue item, BsonValue condition)
        {
            if (condition is BsonDocument cond && cond.ElementCount > 0)
            {
                if (Filter.IsOperatorDocument(cond))
                {
                    return Filter.Matches(new BsonDocument("v", item), new BsonDocument("v", cond));
                }

                return item is BsonDocument d && Filter.Matches(d, cond);
            }

            return Values.Equal(item, condition);
        }

        /// <summary>
        /// The document an upsert starts from: the query's equality conditions (through $and).
        /// </summary>
        public static BsonDocument Seed(BsonDocument query)
        {
            var seed = new BsonDocument();
            void Add(BsonDocument q)
            {
                foreach (var e in q)
                {
                    if (e.Name == "$and") foreach (var c in e.Value.AsBsonArray) Add(c.AsBsonDocument);
                    else if (e.Name.StartsWith("$")) continue;
                    else if (e.Value is BsonDocument d && Filter.IsOperatorDocument(d))
                    {
                        if (d.TryGetValue("$eq", out var eq)) Values.Set(seed, e.Name.Split('.'), 0, eq.DeepClone());
                    }
                    else if (!(e.Value is BsonRegularExpression)) Values.Set(seed, e.Name.Split('.'), 0, e.Value.DeepClone());
                }
            }

            Add(query ?? new BsonDocument());
            return seed;
        }
    }
}
