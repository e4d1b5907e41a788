using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MongoDB.Bson;
using MongoDB.Driver;
using NationalInstruments.SystemLink.Auth;

namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    /// <summary>
    /// Contains some helper functions and extensions for creating Mongo queries, updates, and
    /// projections.
    /// </summary>
    public static class MongoExtensionMethods
    {
        /// <summary>
        /// Updates the <c>LastUpdated</c> field of a Mongo database to the current time (UTC).
        /// </summary>
        /// <typeparam name="TMongoObject">
        /// The type of the object being updated in the database.
        /// </typeparam>
        /// <param name="update">The update to be extended.</param>
        /// <returns>The modified update.</returns>
        public static UpdateDefinition<TMongoObject> AddTimestampUpdate<TMongoObject>(
            this UpdateDefinition<TMongoObject> update)
        {
            // The time is taken once when the update is built, not when it runs on the server, so
            // a built update reused later stamps the older time.
            var updateDate = Builders<TMongoObject>.Update.Set("LastUpdated", DateTime.UtcNow);

            // The stamp comes first in the combined update; if the given update also sets
            // LastUpdated, both set the same field in one update.
            return Builders<TMongoObject>.Update.Combine(
                updateDate, update);
        }

        /// <summary>
        /// Extends a Mongo query to include only objects that the user can access read access to
        /// with the given resource IDs. This must be implemented via some Mongo magic incantation
        /// because queries must be translatable to native Mongo queries &lt; v4.2. With Mongo 4.2,
        /// we could do a "join" with a sub-pipeline, which would make this a lot easier.
        /// </summary>
        /// <typeparam name="T">The type of the queryable object.</typeparam>
        /// <param name="builder">The query builder.</param>
        /// <param name="resourceIds">The list of resource IDs.</param>
        /// <param name="resourceField">
        /// The field in the database containing the resource IDs.
        /// </param>
        /// <param name="workspaceField">
        /// The field in the database containing the workspace IDs.
        /// </param>
        /// <returns>The modified query.</returns>
        public static FilterDefinition<T> AuthQuery<T>(
            this FilterDefinitionBuilder<T> builder,
            IEnumerable<ResourceId> resourceIds,
            Expression<Func<T, object?>> resourceField,
            Expression<Func<T, object?>> workspaceField)
        {
            // Stays null until the first resource ID is seen, so the OR chain starts from the
            // first pair instead of from an empty filter that would match everything.
            FilterDefinition<T>? query = null;

            foreach (var id in resourceIds)
            {
                // Only an exact "*" in both parts counts as full access; a pattern such as "a*"
                // still goes through the regex filter.
                if (id.Resource == "*" && id.Workspace == "*")
                {
                    // Globbing both terms is the same as the user having access to everything
                    // so no additional filtering is required
                    return builder.Empty;
                }
                else
                {
                    var resourceQuery = builder.AuthRegex(resourceField, id.Resource);
                    var workspaceQuery = builder.AuthRegex(workspaceField, id.Workspace);

                    // Each ID grants access only where both its resource and its workspace match;
                    // separate IDs are ORed, e.g. (r1 and w1) or (r2 and w2).
                    var curQuery = resourceQuery & workspaceQuery;

                    query = (query == null) ? curQuery : query | curQuery;
                }
            }

            // With an empty resourceIds this returns null rather than a filter, so callers must
            // supply at least one ID.
            return query!;
        }

        private static FilterDefinition<T> AuthRegex<T>(
            this FilterDefinitionBuilder<T> builder, Expression<Func<T, object?>> field, string resource)
        {
            // Values with a wildcard become a regex from PolicyEvaluator.ToRegex; values without
            // one use exact equality, which can be served by an index.
            if (resource.Contains("*", StringComparison.InvariantCulture))
            {
                var resourceRegex = new BsonRegularExpression(PolicyEvaluator.ToRegex(resource));
                return builder.Regex(field, resourceRegex);
            }
            else
            {
                return builder.Eq(field, resource);
            }
        }
    }
}
