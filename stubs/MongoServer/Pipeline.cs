// Stand-in for the Mongo database server: projection, sort and the aggregation stages the services use
// ($match $project $addFields/$set $unset $group $sort $skip $limit $count $unwind $lookup $facet
// $replaceRoot/$replaceWith $sortByCount).
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace MongoStandIn
{
    /// <summary>
    /// Runs aggregation stages in order over an in-memory list, each stage replacing the list.
    /// Filtering goes through Filter.Matches and computed values through Expr.Eval. Project and
    /// Sort are public for other callers, and $lookup reads foreign documents through the caller's
    /// lookup function, binding let variables into its sub-pipeline as literals.
    /// </summary>
    internal static class Pipeline
    {
        /// <summary>
        /// Runs the stages over the documents; lookup reads another collection of the same database.
        /// </summary>
        public static List<BsonDocument> Run(IEnumerable<BsonDocument> input, BsonArray stages, Func<string, List<BsonDocument>> lookup)
        {
            var docs = input.ToList();
            foreach (var stageValue in stages)
            {
                var stage = stageValue.AsBsonDocument.GetElement(0);
                var arg = stage.Value;
                switch (stage.Name)
                {
                    case "$match": docs = docs.Where(d => Filter.Matches(d, arg.AsBsonDocument)).ToList(); break;
                    // An empty $project spec passes every document through unchanged here, whereas
                    // the server rejects a $project with no fields.
                    case "$project": docs = docs.Select(d => Project(d, arg.AsBsonDocument)).ToList(); break;
                    case "$addFields":
                    case "$set":
                        docs = docs.Select(d => AddFields(d, arg.AsBsonDocument)).ToList();
                        break;
                    case "$unset":
                        {
                            var spec = new BsonDocument((arg is BsonArray a ? a : new BsonArray { arg }).Select(f => new BsonElement(f.AsString, 0)));
                            docs = docs.Select(d => Project(d, spec)).ToList();
                            break;
                        }
                    case "$group": docs = Group(docs, arg.AsBsonDocument); break;
                    case "$sort": docs = Sort(docs, arg.AsBsonDocument); break;
                    // A negative $skip skips nothing and a $limit of 0 or below yields no
                    // documents here, whereas the server rejects both values with an error.
                    case "$skip": docs = docs.Skip(arg.ToInt32()).ToList(); break;
                    case "$limit": docs = docs.Take(arg.ToInt32()).ToList(); break;
                    case "$count":
                        docs = docs.Count == 0 ? new List<BsonDocument>() : new List<BsonDocument> { new BsonDocument(arg.AsString, docs.Count) };
                        break;
                    case "$unwind": docs = Unwind(docs, arg); break;
                    case "$lookup": docs = Lookup(docs, arg.AsBsonDocument, lookup); break;
                    case "$facet":
                        {
                            var result = new BsonDocument();
                            foreach (var facet in arg.AsBsonDocument)
                            {
                                result[facet.Name] = new BsonArray(Run(docs, facet.Value.AsBsonArray, lookup));
                            }

                            docs = new List<BsonDocument> { result };
                            break;
                        }
                    case "$replaceRoot":
                    case "$replaceWith":
                        {
                            var expr = stage.Name == "$replaceRoot" ? arg["newRoot"] : arg;
                            docs = docs.Select(d => Expr.Eval(expr, d) is BsonDocument r ? r
                                : throw new CommandException(40228, "Location40228", "'newRoot' expression must evaluate to an object")).ToList();
                            break;
                        }
                    case "$sortByCount":
                        docs = Sort(Group(docs, new BsonDocument { { "_id", arg }, { "count", new BsonDocument("$sum", 1) } }), new BsonDocument("count", -1));
                        break;
                    default:
                        throw new CommandException(40324, "Location40324", $"Unrecognized pipeline stage name: '{stage.Name}'");
                }
            }

            return docs;
        }

        /// <summary>
        /// A projection of $project or of find: fields kept (1/true), fields dropped (0/false), or fields
        /// computed from expressions; _id is kept unless dropped.
        /// </summary>
        public static BsonDocument Project(BsonDocument doc, BsonDocument spec)
        {
            var fields = new List<BsonElement>();
            Flatten(spec, "", fields);
            var keepId = true;
            var inclusion = false;
            foreach (var f in fields)
            {
                if (f.Name == "_id" && IsFlag(f.Value)) keepId = Values.Truthy(f.Value);
                else if (!IsFlag(f.Value) || Values.Truthy(f.Value)) inclusion = true;
            }

            if (!inclusion)
            {
                var result = doc.DeepClone().AsBsonDocument;
                foreach (var f in fields)
                {
                    Exclude(result, f.Name.Split('.'), 0);
                }

                return result;
            }

            var output = new BsonDocument();
            if (keepId && doc.TryGetValue("_id", out var id)) output["_id"] = id.DeepClone();
            // A spec mixing kept and dropped fields other than _id is rejected by the server. Here
            // it becomes an inclusion, and a field flagged 0 still reaches Include and is copied,
            // e.g. { a: 1, b: 0 } keeps both a and b.
            foreach (var f in fields.Where(f => f.Name != "_id" || !IsFlag(f.Value)))
            {
                if (IsFlag(f.Value))
                {
                    Include(doc, output, f.Name.Split('.'), 0);
                }
                else
                {
                    var value = Expr.Eval(f.Value, doc);
                    if (value != null) Values.Set(output, f.Name.Split('.'), 0, value.DeepClone());
                }
            }

            return output;
        }

        private static bool IsFlag(BsonValue v) => v.IsBoolean || Values.IsNumber(v);

        /// <summary>
        /// { a: { b: 1 } } is { "a.b": 1 }; an operator document stays an expression.
        /// </summary>
        private static void Flatten(BsonDocument spec, string prefix, List<BsonElement> fields)
        {
            foreach (var e in spec)
            {
                if (e.Value is BsonDocument sub && sub.ElementCount > 0 && !Filter.IsOperatorDocument(sub))
                {
                    Flatten(sub, prefix + e.Name + ".", fields);
                }
                else
                {
                    fields.Add(new BsonElement(prefix + e.Name, e.Value));
                }
            }
        }

        private static void Exclude(BsonValue value, string[] parts, int i)
        {
            if (value is BsonArray array)
            {
                foreach (var e in array) Exclude(e, parts, i);
            }
            else if (value is BsonDocument doc && doc.TryGetValue(parts[i], out var child))
            {
                if (i == parts.Length - 1) doc.Remove(parts[i]);
                else Exclude(child, parts, i + 1);
            }
        }

        private static void Include(BsonDocument source, BsonDocument target, string[] parts, int i)
        {
            if (!source.TryGetValue(parts[i], out var value)) return;
            if (i == parts.Length - 1)
            {
                target[parts[i]] = value.DeepClone();
            }
            else if (value is BsonDocument sub)
            {
                var child = target.TryGetValue(parts[i], out var existing) && existing is BsonDocument e ? e : new BsonDocument();
                Include(sub, child, parts, i + 1);
                target[parts[i]] = child;
            }
            else if (value is BsonArray array)
            {
                var existing = target.TryGetValue(parts[i], out var t) && t is BsonArray ta ? ta : null;
                var result = new BsonArray();
                var k = 0;
                foreach (var element in array.OfType<BsonDocument>())
                {
                    var child = existing != null && k < existing.Count && existing[k] is BsonDocument c ? c : new BsonDocument();
                    Include(element, child, parts, i + 1);
                    result.Add(child);
                    k++;
                }

                target[parts[i]] = result;
            }
        }

        private static BsonDocument AddFields(BsonDocument doc, BsonDocument spec)
        {
            var result = doc.DeepClone().AsBsonDocument;
            var fields = new List<BsonElement>();
            Flatten(spec, "", fields);
            foreach (var f in fields)
            {
                var value = Expr.Eval(f.Value, doc);
                if (value == null) Values.Unset(result, f.Name.Split('.'), 0);
                else Values.Set(result, f.Name.Split('.'), 0, value.DeepClone());
            }

            return result;
        }

        /// <summary>
        /// Stable sort by the keys in order; an array field sorts by its least (ascending) or greatest
        /// (descending) element, a missing field as null.
        /// </summary>
        public static List<BsonDocument> Sort(List<BsonDocument> docs, BsonDocument spec)
        {
            if (spec == null || spec.ElementCount == 0) return docs;
            var keys = spec.Select(e => (Path: e.Name, Descending: e.Value.IsNumeric && e.Value.ToDouble() < 0)).ToList();
            var comparer = Comparer<BsonDocument>.Create((a, b) =>
            {
                foreach (var (path, descending) in keys)
                {
                    var c = Values.Compare(SortKey(a, path, descending), SortKey(b, path, descending));
                    if (c != 0) return descending ? -c : c;
                }

                return 0;
            });
            return docs.OrderBy(d => d, comparer).ToList();
        }

        private static BsonValue SortKey(BsonDocument doc, string path, bool descending)
        {
            var values = Values.Candidates(doc, path).SelectMany(c => c is BsonArray a && a.Count > 0 ? a.AsEnumerable() : new[] { c })
                .Select(v => v ?? BsonNull.Value).ToList();
            if (values.Count == 0) return BsonNull.Value;
            return values.Aggregate((x, y) => (Values.Compare(y, x) < 0) != descending ? y : x);
        }

        private static List<BsonDocument> Group(List<BsonDocument> docs, BsonDocument spec)
        {
            // Groups come out in the order their first document appeared, whereas the server
            // promises no order for $group output.
            var groups = new List<(BsonValue Key, List<BsonDocument> Docs)>();
            foreach (var doc in docs)
            {
                var key = Expr.Eval(spec["_id"], doc) ?? BsonNull.Value;
                var group = groups.FirstOrDefault(g => Values.Equal(g.Key, key));
                if (group.Docs == null)
                {
                    group = (key, new List<BsonDocument>());
                    groups.Add(group);
                }

                group.Docs.Add(doc);
            }

            return groups.Select(g =>
            {
                var result = new BsonDocument("_id", g.Key);
                foreach (var field in spec.Where(e => e.Name != "_id"))
                {
                    var acc = field.Value.AsBsonDocument.GetElement(0);
                    var values = g.Docs.Select(d => Expr.Eval(acc.Value, d)).ToList();
                    result[field.Name] = acc.Name switch
                    {
                        "$sum" => Expr.Accumulate("$sum", values.Where(v => v != null).ToList()),
                        "$avg" or "$min" or "$max" => Expr.Accumulate(acc.Name, values.Where(v => !Values.IsNullOrMissing(v)).ToList()),
                        "$count" => g.Docs.Count,
                        "$first" => values.FirstOrDefault() ?? BsonNull.Value,
                        "$last" => values.LastOrDefault() ?? BsonNull.Value,
                        "$push" => new BsonArray(values.Where(v => v != null)),
                        "$addToSet" => new BsonArray(values.Where(v => v != null).Distinct(Values.Comparer)),
                        _ => throw new CommandException(15952, "Location15952", $"unknown group operator '{acc.Name}'"),
                    };
                }

                return result;
            }).ToList();
        }

        private static List<BsonDocument> Unwind(List<BsonDocument> docs, BsonValue arg)
        {
            // The leading character is dropped without checking that it is "$", whereas the server
            // rejects an $unwind path that does not start with "$".
            var path = (arg is BsonDocument d ? d["path"] : arg).AsString.Substring(1);
            var preserve = arg is BsonDocument o && o.GetValue("preserveNullAndEmptyArrays", false).ToBoolean();
            var indexField = arg is BsonDocument p && p.TryGetValue("includeArrayIndex", out var f) ? f.AsString : null;
            var result = new List<BsonDocument>();
            foreach (var doc in docs)
            {
                var value = Values.GetExact(doc, path);
                if (value is BsonArray array && array.Count > 0)
                {
                    for (var i = 0; i < array.Count; i++)
                    {
                        var copy = doc.DeepClone().AsBsonDocument;
                        Values.Set(copy, path.Split('.'), 0, array[i].DeepClone());
                        if (indexField != null) copy[indexField] = (long)i;
                        result.Add(copy);
                    }
                }
                else if (value != null && !(value is BsonArray) && !value.IsBsonNull)
                {
                    var copy = doc.DeepClone().AsBsonDocument;
                    if (indexField != null) copy[indexField] = BsonNull.Value;
                    result.Add(copy);
                }
                else if (preserve)
                {
                    var copy = doc.DeepClone().AsBsonDocument;
                    if (value is BsonArray) Values.Unset(copy, path.Split('.'), 0);
                    if (indexField != null) copy[indexField] = BsonNull.Value;
                    result.Add(copy);
                }
            }

            return result;
        }

        private static List<BsonDocument> Lookup(List<BsonDocument> docs, BsonDocument spec, Func<string, List<BsonDocument>> lookup)
        {
            var foreign = lookup(spec["from"].AsString);
            var output = spec["as"].AsString;
            return docs.Select(doc =>
            {
                IEnumerable<BsonDocument> matched = foreign;
                if (spec.Contains("localField"))
                {
                    var local = Values.Expand(Values.Candidates(doc, spec["localField"].AsString)).Select(v => v ?? BsonNull.Value).ToList();
                    matched = matched.Where(f => Values.Expand(Values.Candidates(f, spec["foreignField"].AsString))
                        .Any(v => local.Any(l => Values.Equal(l, v ?? BsonNull.Value))));
                }

                if (spec.TryGetValue("pipeline", out var inner))
                {
                    var vars = spec.GetValue("let", new BsonDocument()).AsBsonDocument;
                    var letValues = vars.ToDictionary(v => v.Name, v => Expr.Eval(v.Value, doc));
                    matched = Run(matched.Select(m => m.DeepClone().AsBsonDocument), BindLet(inner.AsBsonArray, letValues), lookup);
                }

                var copy = doc.DeepClone().AsBsonDocument;
                Values.Set(copy, output.Split('.'), 0, new BsonArray(matched.Select(m => m.DeepClone())));
                return copy;
            }).ToList();
        }

        /// <summary>
        /// A sub-pipeline's "$$name" of the lookup's let, put in as literals.
        /// </summary>
        private static BsonArray BindLet(BsonArray stages, Dictionary<string, BsonValue> letValues)
        {
            BsonValue Bind(BsonValue v) => v switch
            {
                BsonString s when s.Value.StartsWith("$$") && letValues.TryGetValue(s.Value.Substring(2).Split('.')[0], out var bound) =>
                    new BsonDocument("$literal", s.Value.Contains('.') ? Values.Get(bound, s.Value.Substring(s.Value.IndexOf('.') + 1)) ?? BsonNull.Value : bound ?? BsonNull.Value),
                BsonDocument d => new BsonDocument(d.Select(e => new BsonElement(e.Name, Bind(e.Value)))),
                BsonArray a => new BsonArray(a.Select(Bind)),
                _ => v,
            };
            return (BsonArray)Bind(stages);
        }
    }
}
