// Stand-in for the Mongo database server: the databases, collections and indexes, kept in memory; unique
// indexes (and _id) refuse a second document with the same key.
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace MongoStandIn
{
    internal sealed class Collection
    {
        public Collection(string database, string name)
        {
            Database = database;
            Name = name;
            Indexes.Add(new BsonDocument { { "v", 2 }, { "key", new BsonDocument("_id", 1) }, { "name", "_id_" } });
        }

        public string Database { get; }

        public string Name { get; }

        public string Namespace => Database + "." + Name;

        public List<BsonDocument> Documents { get; } = new List<BsonDocument>();

        public List<BsonDocument> Indexes { get; } = new List<BsonDocument>();

        public IEnumerable<BsonDocument> Find(BsonDocument filter) => Documents.Where(d => Filter.Matches(d, filter));

        /// <summary>
        /// Adds the document, giving it an _id (first) when it has none.
        /// </summary>
        public void Insert(BsonDocument doc)
        {
            if (!doc.Contains("_id"))
            {
                doc.InsertAt(0, new BsonElement("_id", ObjectId.GenerateNewId()));
            }

            CheckUnique(doc, null);
            Documents.Add(doc);
        }

        /// <summary>
        /// Puts the new version of a stored document in its place.
        /// </summary>
        public void Replace(BsonDocument old, BsonDocument updated)
        {
            CheckUnique(updated, old);
            Documents[Documents.IndexOf(old)] = updated;
        }

        /// <summary>
        /// Throws the duplicate key error when another document holds the same key of a unique index.
        /// </summary>
        public void CheckUnique(BsonDocument doc, BsonDocument except)
        {
            foreach (var index in Indexes.Where(i => i["name"] == "_id_" || i.GetValue("unique", false).ToBoolean()))
            {
                var key = KeyOf(index, doc);
                var clash = Documents.FirstOrDefault(other => !ReferenceEquals(other, except) && Values.Equal(KeyOf(index, other), key));
                if (clash != null)
                {
                    throw DuplicateKey(index, key);
                }
            }
        }

        private CommandException DuplicateKey(BsonDocument index, BsonDocument key) =>
            new CommandException(11000, "DuplicateKey",
                $"E11000 duplicate key error collection: {Namespace} index: {index["name"]} dup key: {key.ToJson()}");

        private static BsonDocument KeyOf(BsonDocument index, BsonDocument doc) =>
            new BsonDocument(index["key"].AsBsonDocument.Select(k => new BsonElement(k.Name, Values.GetExact(doc, k.Name) ?? BsonNull.Value)));

        /// <summary>
        /// createIndexes for one index: an index with the same keys and options is there already; the same name
        /// with other keys, or the same keys under another name or options, is a conflict.
        /// </summary>
        public bool CreateIndex(BsonDocument spec)
        {
            var name = spec["name"].AsString;
            var keys = spec["key"].AsBsonDocument;
            var unique = spec.GetValue("unique", false).ToBoolean();
            foreach (var existing in Indexes)
            {
                var sameKeys = Values.Equal(existing["key"], keys);
                var sameName = existing["name"].AsString == name;
                var sameOptions = existing.GetValue("unique", false).ToBoolean() == unique;
                if (sameKeys && existing["name"] == "_id_")
                {
                    // The _id index is always there: asking for it under any name finds it.
                    return false;
                }

                if (sameName && !sameKeys)
                {
                    throw new CommandException(86, "IndexKeySpecsConflict",
                        $"An existing index has the same name as the requested index. Requested index: {spec.ToJson()}, existing index: {existing.ToJson()}");
                }

                if (sameKeys && (!sameName || !sameOptions))
                {
                    throw new CommandException(85, "IndexOptionsConflict",
                        $"An equivalent index already exists with a different name and options. Requested index: {spec.ToJson()}, existing index: {existing.ToJson()}");
                }

                if (sameKeys)
                {
                    return false;
                }
            }

            var index = new BsonDocument { { "v", 2 }, { "key", keys.DeepClone() }, { "name", name } };
            if (unique)
            {
                index["unique"] = true;
                var seen = new List<BsonDocument>();
                foreach (var doc in Documents)
                {
                    var key = KeyOf(index, doc);
                    if (seen.Any(s => Values.Equal(s, key))) throw DuplicateKey(index, key);
                    seen.Add(key);
                }
            }

            Indexes.Add(index);
            return true;
        }
    }

    internal sealed class Store
    {
        private readonly Dictionary<string, Collection> _collections = new Dictionary<string, Collection>();

        public Collection Get(string database, string name, bool create)
        {
            if (!_collections.TryGetValue(database + "." + name, out var collection) && create)
            {
                collection = new Collection(database, name);
                _collections.Add(collection.Namespace, collection);
            }

            return collection;
        }

        public IEnumerable<Collection> InDatabase(string database) => _collections.Values.Where(c => c.Database == database);

        public void Drop(Collection collection) => _collections.Remove(collection.Namespace);

        public void Rename(Collection collection, string database, string name)
        {
            _collections.Remove(collection.Namespace);
            var renamed = new Collection(database, name);
            renamed.Documents.AddRange(collection.Documents);
            renamed.Indexes.Clear();
            renamed.Indexes.AddRange(collection.Indexes);
            _collections.Add(renamed.Namespace, renamed);
        }
    }
}
