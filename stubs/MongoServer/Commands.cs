// Stand-in for the Mongo database server: the database commands the driver sends for the two services
// (handshake, find/getMore/killCursors, insert, update, delete, findAndModify, count, distinct, aggregate,
// indexes, collections), run one at a time over the in-memory store.
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace MongoStandIn
{
    internal sealed class Commands
    {
        private const int DefaultBatchSize = 101;
        private const int MaxBatchBytes = 15 * 1024 * 1024;

        private readonly object _gate = new object();
        private readonly Store _store = new Store();
        private readonly Dictionary<long, (string Ns, Queue<BsonDocument> Docs)> _cursors = new Dictionary<long, (string, Queue<BsonDocument>)>();
        private long _lastCursorId;

        /// <summary>
        /// Runs one command (its name is its first element, its database "$db") and gives the reply.
        /// </summary>
        public BsonDocument Run(BsonDocument command, string database, int connectionId)
        {
            try
            {
                lock (_gate)
                {
                    return Dispatch(command.GetElement(0).Name, command, database, connectionId);
                }
            }
            catch (CommandException e)
            {
                return Error(e.Code, e.CodeName, e.Message);
            }
            catch (Exception e)
            {
                // A command of the wrong shape (a missing field, a value of the wrong type).
                return Error(2, "BadValue", e.Message);
            }
        }

        private static BsonDocument Error(int code, string codeName, string message) =>
            new BsonDocument { { "ok", 0.0 }, { "errmsg", message }, { "code", code }, { "codeName", codeName } };

        private static BsonDocument Ok(BsonDocument reply = null)
        {
            reply ??= new BsonDocument();
            reply["ok"] = 1.0;
            return reply;
        }

        private BsonDocument Dispatch(string name, BsonDocument cmd, string db, int connectionId)
        {
            switch (name)
            {
                case "hello":
                case "isMaster":
                case "ismaster":
                    // This is a fixed answer of a standalone writable primary, whatever the
                    // connection; a server also sends fields such as topologyVersion and, in a
                    // replica set, setName and hosts.
                    return Ok(new BsonDocument
                    {
                        { "helloOk", true }, { "isWritablePrimary", true }, { "ismaster", true },
                        { "maxBsonObjectSize", 16 * 1024 * 1024 }, { "maxMessageSizeBytes", 48000000 }, { "maxWriteBatchSize", 100000 },
                        { "localTime", DateTime.UtcNow }, { "logicalSessionTimeoutMinutes", 30 }, { "connectionId", connectionId },
                        { "minWireVersion", 0 }, { "maxWireVersion", 21 }, { "readOnly", false },
                    });
                case "buildInfo":
                case "buildinfo":
                    // The reply is fixed here, whereas a server reports the version of its own
                    // build along with fields such as gitVersion and modules, which are not sent.
                    return Ok(new BsonDocument { { "version", "7.0.0" }, { "versionArray", new BsonArray { 7, 0, 0, 0 } }, { "maxBsonObjectSize", 16 * 1024 * 1024 } });
                case "ping":
                // endSessions and killSessions are acknowledged and change nothing here, since no
                // sessions are kept; a server ends those sessions, and killSessions also stops
                // their running operations.
                case "endSessions":
                case "killSessions":
                    return Ok();
                case "getLastError":
                    // The reply is always n 0 with no error here, whatever the connection last
                    // wrote, whereas a server that still has getLastError describes that
                    // connection's last operation.
                    return Ok(new BsonDocument { { "n", 0 }, { "err", BsonNull.Value } });
                case "find": return Find(cmd, db);
                case "getMore": return GetMore(cmd);
                case "killCursors": return KillCursors(cmd);
                case "insert": return Insert(cmd, db);
                case "update": return UpdateCommand(cmd, db);
                case "delete": return Delete(cmd, db);
                case "findAndModify":
                case "findandmodify":
                    return FindAndModify(cmd, db);
                case "count":
                    {
                        var docs = Existing(db, cmd[0].AsString)?.Find(Doc(cmd, "query")) ?? Enumerable.Empty<BsonDocument>();
                        docs = docs.Skip(cmd.GetValue("skip", 0).ToInt32());
                        var limit = Math.Abs(cmd.GetValue("limit", 0).ToInt32());
                        return Ok(new BsonDocument("n", (limit > 0 ? docs.Take(limit) : docs).Count()));
                    }
                case "distinct":
                    {
                        var docs = Existing(db, cmd[0].AsString)?.Find(Doc(cmd, "query")) ?? Enumerable.Empty<BsonDocument>();
                        var values = docs.SelectMany(d => Values.Expand(Values.Candidates(d, cmd["key"].AsString))).Where(v => v != null).Distinct(Values.Comparer);
                        return Ok(new BsonDocument("values", new BsonArray(values)));
                    }
                case "aggregate": return Aggregate(cmd, db);
                case "createIndexes": return CreateIndexes(cmd, db);
                case "listIndexes":
                    {
                        var collection = Existing(db, cmd[0].AsString) ?? throw NamespaceNotFound($"ns does not exist: {db}.{cmd[0]}");
                        return CursorReply(collection.Namespace, collection.Indexes.ToList(), Doc(cmd, "cursor"), false);
                    }
                case "dropIndexes":
                case "deleteIndexes":
                    return DropIndexes(cmd, db);
                case "listCollections":
                    {
                        var nameOnly = cmd.GetValue("nameOnly", false).ToBoolean();
                        var infos = _store.InDatabase(db).Select(c => nameOnly
                            ? new BsonDocument { { "name", c.Name }, { "type", "collection" } }
                            : new BsonDocument
                            {
                                { "name", c.Name }, { "type", "collection" }, { "options", new BsonDocument() },
                                { "info", new BsonDocument("readOnly", false) }, { "idIndex", c.Indexes[0] },
                            });
                        return CursorReply(db + ".$cmd.listCollections", infos.Where(i => Filter.Matches(i, Doc(cmd, "filter"))).ToList(), Doc(cmd, "cursor"), false);
                    }
                case "create":
                    if (Existing(db, cmd[0].AsString) != null)
                    {
                        throw new CommandException(48, "NamespaceExists", $"Collection {db}.{cmd[0]} already exists.");
                    }

                    _store.Get(db, cmd[0].AsString, true);
                    return Ok();
                case "drop":
                    {
                        var collection = Existing(db, cmd[0].AsString) ?? throw NamespaceNotFound("ns not found");
                        _store.Drop(collection);
                        return Ok(new BsonDocument { { "nIndexesWas", collection.Indexes.Count }, { "ns", collection.Namespace } });
                    }
                case "dropDatabase":
                    foreach (var collection in _store.InDatabase(db).ToList()) _store.Drop(collection);
                    return Ok(new BsonDocument("dropped", db));
                case "renameCollection": return Rename(cmd);
                default:
                    throw new CommandException(59, "CommandNotFound", $"no such command: '{name}'");
            }
        }

        private static BsonDocument Doc(BsonDocument cmd, string name) =>
            cmd.TryGetValue(name, out var value) && value is BsonDocument d ? d : null;

        private static CommandException NamespaceNotFound(string message) => new CommandException(26, "NamespaceNotFound", message);

        private Collection Existing(string db, string name) => _store.Get(db, name, false);

        private BsonDocument Find(BsonDocument cmd, string db)
        {
            var collection = Existing(db, cmd[0].AsString);
            var docs = Pipeline.Sort(collection?.Find(Doc(cmd, "filter")).ToList() ?? new List<BsonDocument>(), Doc(cmd, "sort"));
            IEnumerable<BsonDocument> result = docs.Skip(cmd.GetValue("skip", 0).ToInt32());
            var limit = cmd.GetValue("limit", 0).ToInt32();
            if (limit != 0) result = result.Take(Math.Abs(limit));
            var projection = Doc(cmd, "projection");
            if (projection != null && projection.ElementCount > 0) result = result.Select(d => Pipeline.Project(d, projection));
            var batch = cmd.TryGetValue("batchSize", out var b) ? new BsonDocument("batchSize", b) : null;
            return CursorReply(db + "." + cmd[0].AsString, result.ToList(), batch, limit < 0 || cmd.GetValue("singleBatch", false).ToBoolean());
        }

        /// <summary>
        /// The first batch; the rest stays behind a cursor id for getMore.
        /// </summary>
        private BsonDocument CursorReply(string ns, List<BsonDocument> docs, BsonDocument cursorOptions, bool singleBatch)
        {
            var queue = new Queue<BsonDocument>(docs);
            var batch = TakeBatch(queue, cursorOptions?.GetValue("batchSize", DefaultBatchSize).ToInt32() ?? DefaultBatchSize);
            long id = 0;
            if (queue.Count > 0 && !singleBatch)
            {
                id = ++_lastCursorId;
                _cursors[id] = (ns, queue);
            }

            return Ok(new BsonDocument("cursor", new BsonDocument { { "firstBatch", batch }, { "id", id }, { "ns", ns } }));
        }

        private static BsonArray TakeBatch(Queue<BsonDocument> queue, int batchSize)
        {
            var batch = new BsonArray();
            var bytes = 0;
            while (queue.Count > 0 && batch.Count < batchSize)
            {
                var size = queue.Peek().ToBson().Length;
                if (batch.Count > 0 && bytes + size > MaxBatchBytes) break;
                bytes += size;
                batch.Add(queue.Dequeue());
            }

            return batch;
        }

        private BsonDocument GetMore(BsonDocument cmd)
        {
            var id = cmd[0].ToInt64();
            if (!_cursors.TryGetValue(id, out var cursor))
            {
                throw new CommandException(43, "CursorNotFound", $"cursor id {id} not found");
            }

            var batchSize = cmd.GetValue("batchSize", 0).ToInt32();
            var batch = TakeBatch(cursor.Docs, batchSize > 0 ? batchSize : int.MaxValue);
            if (cursor.Docs.Count == 0)
            {
                _cursors.Remove(id);
                id = 0;
            }

            return Ok(new BsonDocument("cursor", new BsonDocument { { "nextBatch", batch }, { "id", id }, { "ns", cursor.Ns } }));
        }

        private BsonDocument KillCursors(BsonDocument cmd)
        {
            var killed = new BsonArray();
            var notFound = new BsonArray();
            foreach (var id in cmd["cursors"].AsBsonArray)
            {
                (_cursors.Remove(id.ToInt64()) ? killed : notFound).Add(id);
            }

            return Ok(new BsonDocument { { "cursorsKilled", killed }, { "cursorsNotFound", notFound }, { "cursorsAlive", new BsonArray() }, { "cursorsUnknown", new BsonArray() } });
        }

        /// <summary>
        /// Runs each write statement; a failed one is a write error of the reply (ordered: the rest are skipped).
        /// </summary>
        private static BsonDocument Writes(BsonDocument cmd, string statements, Action<BsonDocument, int> write, BsonDocument reply)
        {
            var ordered = cmd.GetValue("ordered", true).ToBoolean();
            var errors = new BsonArray();
            var list = cmd[statements].AsBsonArray;
            for (var i = 0; i < list.Count; i++)
            {
                try
                {
                    write(list[i].AsBsonDocument, i);
                }
                catch (CommandException e)
                {
                    errors.Add(new BsonDocument { { "index", i }, { "code", e.Code }, { "codeName", e.CodeName }, { "errmsg", e.Message } });
                    if (ordered) break;
                }
            }

            if (errors.Count > 0) reply["writeErrors"] = errors;
            return Ok(reply);
        }

        private BsonDocument Insert(BsonDocument cmd, string db)
        {
            var collection = _store.Get(db, cmd[0].AsString, true);
            var n = 0;
            var reply = Writes(cmd, "documents", (doc, i) =>
            {
                collection.Insert(doc);
                n++;
            }, new BsonDocument());
            reply.InsertAt(0, new BsonElement("n", n));
            return reply;
        }

        private BsonDocument UpdateCommand(BsonDocument cmd, string db)
        {
            var collection = _store.Get(db, cmd[0].AsString, true);
            var n = 0;
            var modified = 0;
            var upserted = new BsonArray();
            var reply = Writes(cmd, "updates", (statement, i) =>
            {
                var query = Doc(statement, "q") ?? new BsonDocument();
                var update = statement["u"];
                var matches = collection.Find(query).ToList();
                if (!statement.GetValue("multi", false).ToBoolean()) matches = matches.Take(1).ToList();
                if (matches.Count == 0 && statement.GetValue("upsert", false).ToBoolean())
                {
                    var doc = Update.Apply(Update.Seed(query), update, query, true);
                    collection.Insert(doc);
                    n++;
                    upserted.Add(new BsonDocument { { "index", i }, { "_id", doc["_id"] } });
                    return;
                }

                foreach (var match in matches)
                {
                    var updated = Update.Apply(match, update, query, false);
                    n++;
                    if (!match.ToBson().AsSpan().SequenceEqual(updated.ToBson()))
                    {
                        collection.Replace(match, updated);
                        modified++;
                    }
                }
            }, new BsonDocument());
            reply.InsertAt(0, new BsonElement("n", n));
            reply.InsertAt(1, new BsonElement("nModified", modified));
            if (upserted.Count > 0) reply["upserted"] = upserted;
            return reply;
        }

        private BsonDocument Delete(BsonDocument cmd, string db)
        {
            var collection = Existing(db, cmd[0].AsString);
            var n = 0;
            var reply = Writes(cmd, "deletes", (statement, i) =>
            {
                if (collection == null) return;
                var matches = collection.Find(Doc(statement, "q")).ToList();
                if (statement.GetValue("limit", 0).ToInt32() == 1) matches = matches.Take(1).ToList();
                foreach (var match in matches) collection.Documents.Remove(match);
                n += matches.Count;
            }, new BsonDocument());
            reply.InsertAt(0, new BsonElement("n", n));
            return reply;
        }

        private BsonDocument FindAndModify(BsonDocument cmd, string db)
        {
            var collection = _store.Get(db, cmd[0].AsString, true);
            var query = Doc(cmd, "query") ?? new BsonDocument();
            var match = Pipeline.Sort(collection.Find(query).ToList(), Doc(cmd, "sort")).FirstOrDefault();
            var lastError = new BsonDocument("n", match == null ? 0 : 1);
            BsonDocument value = null;
            if (cmd.GetValue("remove", false).ToBoolean())
            {
                if (match != null) collection.Documents.Remove(match);
                value = match;
            }
            else
            {
                var update = cmd["update"];
                var returnNew = cmd.GetValue("new", false).ToBoolean();
                lastError["updatedExisting"] = match != null;
                if (match != null)
                {
                    var updated = Update.Apply(match, update, query, false);
                    collection.Replace(match, updated);
                    value = returnNew ? updated : match;
                }
                else if (cmd.GetValue("upsert", false).ToBoolean())
                {
                    var doc = Update.Apply(Update.Seed(query), update, query, true);
                    collection.Insert(doc);
                    lastError["n"] = 1;
                    lastError["upserted"] = doc["_id"];
                    value = returnNew ? doc : null;
                }
            }

            var fields = Doc(cmd, "fields");
            if (value != null && fields != null && fields.ElementCount > 0) value = Pipeline.Project(value, fields);
            return Ok(new BsonDocument { { "lastErrorObject", lastError }, { "value", (BsonValue)value ?? BsonNull.Value } });
        }

        private BsonDocument Aggregate(BsonDocument cmd, string db)
        {
            var pipeline = cmd["pipeline"].AsBsonArray;
            // A database-level aggregate (aggregate: 1, as used for $currentOp or $documents) is
            // refused here with code 73, whereas the server runs such pipelines.
            if (!cmd[0].IsString)
            {
                throw new CommandException(73, "InvalidNamespace", "a database-level aggregate is not supported here");
            }

            var source = Existing(db, cmd[0].AsString)?.Documents ?? new List<BsonDocument>();
            var result = Pipeline.Run(source, pipeline, from => Existing(db, from)?.Documents.ToList() ?? new List<BsonDocument>());
            return CursorReply(db + "." + cmd[0].AsString, result, Doc(cmd, "cursor"), false);
        }

        private BsonDocument CreateIndexes(BsonDocument cmd, string db)
        {
            var created = Existing(db, cmd[0].AsString) == null;
            var collection = _store.Get(db, cmd[0].AsString, true);
            var before = collection.Indexes.Count;
            foreach (var spec in cmd["indexes"].AsBsonArray)
            {
                collection.CreateIndex(spec.AsBsonDocument);
            }

            var reply = new BsonDocument { { "createdCollectionAutomatically", created }, { "numIndexesBefore", before }, { "numIndexesAfter", collection.Indexes.Count } };
            if (before == collection.Indexes.Count) reply["note"] = "all indexes already exist";
            return Ok(reply);
        }

        private BsonDocument DropIndexes(BsonDocument cmd, string db)
        {
            var collection = Existing(db, cmd[0].AsString) ?? throw NamespaceNotFound("ns not found");
            var before = collection.Indexes.Count;
            var index = cmd["index"];
            if (index == "*")
            {
                collection.Indexes.RemoveAll(i => i["name"] != "_id_");
            }
            else
            {
                foreach (var one in index is BsonArray names ? names : new BsonArray { index })
                {
                    var found = collection.Indexes.FirstOrDefault(i => one.IsString ? i["name"] == one : Values.Equal(i["key"], one))
                        ?? throw new CommandException(27, "IndexNotFound", $"index not found with name [{one}]");
                    if (found["name"] == "_id_") throw new CommandException(72, "InvalidOptions", "cannot drop _id index");
                    collection.Indexes.Remove(found);
                }
            }

            return Ok(new BsonDocument("nIndexesWas", before));
        }

        private BsonDocument Rename(BsonDocument cmd)
        {
            string[] Split(string ns) => new[] { ns.Substring(0, ns.IndexOf('.')), ns.Substring(ns.IndexOf('.') + 1) };
            // The database the command arrived on is not checked here, whereas the server accepts
            // renameCollection only on the admin database.
            var from = Split(cmd[0].AsString);
            var to = Split(cmd["to"].AsString);
            var source = Existing(from[0], from[1]) ?? throw NamespaceNotFound("source namespace does not exist");
            var target = Existing(to[0], to[1]);
            if (target != null)
            {
                if (!cmd.GetValue("dropTarget", false).ToBoolean()) throw new CommandException(48, "NamespaceExists", "target namespace exists");
                _store.Drop(target);
            }

            _store.Rename(source, to[0], to[1]);
            return Ok();
        }
    }
}
