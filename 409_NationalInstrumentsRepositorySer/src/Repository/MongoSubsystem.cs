#region

using MongoDB.Bson;
using MongoDB.Driver;
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
#endregion

namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    /// <summary>
    /// Contains functionality exposed by the initialized MongoDB
    /// </summary>
    public class MongoSubsystem
    {

        #region Shared-Document field names

        /// <summary>
        /// Raw MongoDB field name for the last updated timestamp of both document
        ///   types.
        /// </summary>
        public const string MongoLastUpdated = "LastUpdated";
        private readonly IMongoCollection<FeedModel> _feedCollection;
        private readonly IMongoCollection<PackageModel> _packageCollection;
        private readonly IMongoCollection<JobModel> _jobCollection;
        private readonly IMongoCollection<UpdateDescriptorListModel> _updateDescriptorCollection;
        private const string MongoId = "_id";

        /// <summary>
        /// Raw MongoDB field name for organization string of both document
        ///   types.
        /// </summary>
        private const string MongoOrgId = "OrgId";

        private const string MongoMetadata = "Metadata";
        private const string MongoFileId = "FileId";

        /// <summary>
        /// Mongo query path for filtering packages by FileName of metadata.
        /// </summary>
        private const string MongoMetadataFileName = "Metadata.FileName";
        #endregion
        #region Package Document field names

        /// <summary>
        /// Raw MongoDB field name for package references in the
        ///   <see cref="FeedModel" /> document type.
        /// </summary>
        private const string MongoPackageReferences = "PackageReferences";

        /// <summary>
        /// Raw MongoDB field name for feed references in the
        ///   <see cref="PackageModel" /> document type.
        /// </summary>
        private const string MongoFeedReferences = "FeedReferences";
        #endregion

        #region Feed Document field names

        /// <summary>
        /// Raw MongoDB field name for Uri in the <see cref="FeedModel" />
        ///   document type.
        /// </summary>
        private const string MongoUri = "Uri";

        /// <summary>
        /// Raw MongoDB field name for the status of a job
        /// </summary>
        private const string MongoStatus = "Status";

        /// <summary>
        /// Raw MongoDB field name for the created timestamp of a job
        /// </summary>
        private const string MongoCreated = "Created";

        /// <summary>
        /// Raw MongoDB field name for the error of a job
        /// </summary>
        private const string MongoError = "Error";

        /// <summary>
        /// Raw MongoDB field name for the resource ids of a job
        /// </summary>
        private const string MongoResourceIds = "ResourceIds";

        /// <summary>
        /// Raw MongoDB field name for the ready state of a feed
        /// </summary>
        private const string MongoReady = "Ready";

        /// <summary>
        /// Raw MongoDB field name for the name of a feed
        /// </summary>
        private const string MongoFeedName = "FeedName";

        /// <summary>
        /// Raw MongoDB field name for the description of a feed
        /// </summary>
        private const string MongoFeedDescription = "Description";

        /// <summary>
        /// Raw MongoDB field name for the workspace of a feed
        /// </summary>
        private const string MongoFeedWorkspace = "Workspace";

        /// <summary>
        /// Raw MongoDB field name for the sources for the feed
        /// </summary>
        private const string MongoPackageSources = "PackageSources";

        /// <summary>
        /// Raw MongoDB field name for the removed packages for the feed
        /// </summary>
        private const string MongoRemovedPackages = "RemovedPackages";

        /// <summary>
        /// Raw MongoDB field for the operation of a job
        /// </summary>
        private const string MongoOperation = "Operation";

        /// <summary>
        /// Raw MongoDB field for the resourceId of a job
        /// </summary>
        private const string MongoResourceId = "ResourceId";

        /// <summary>
        /// Mongo duplicate key error code, see https://docs.mongodb.com/manual/reference/method/db.collection.update/#error-conditions
        /// </summary>
        private const int MongoDuplicateKeyErrorCode = 11000;
        #endregion

        /// <summary>
        /// Feed document collection name
        /// </summary>
        private const string FeedCollectionName = "Feed";

        /// <summary>
        /// Package document collection name
        /// </summary>
        private const string PackageCollectionName = "Package";

        /// <summary>
        /// Job document collection name
        /// </summary>
        private const string JobCollectionName = "Job";

        /// <summary>
        /// Update descriptor document collection name
        /// </summary>
        private const string UpdateDescriptorCollectionName = "UpdateDescriptorList";

        /// <summary>
        /// Maximum job age in days
        /// </summary>
        private readonly int _maxJobAgeInDays;


        public MongoSubsystem(ConnectionSettings connectionSettings, int maxJobAgeInDays)
        {
            _maxJobAgeInDays = maxJobAgeInDays;
            var client = new MongoClient(connectionSettings.ConnectionString);
            var db = client.GetDatabase(connectionSettings.Database);
            _feedCollection = db.GetCollection<FeedModel>(FeedCollectionName);
            _packageCollection = db.GetCollection<PackageModel>(PackageCollectionName);
            _jobCollection = db.GetCollection<JobModel>(JobCollectionName);
            _updateDescriptorCollection = db.GetCollection<UpdateDescriptorListModel>(UpdateDescriptorCollectionName);
        }

        /// <summary>
        ///   Creates indexes for the collections
        /// </summary>
        public async Task CreateOrUpdateIndexes()
        {
            // Drop old indices
            await DropOldIndices();

            // The compound key (OrgId, Uri) is unique, so two organizations may each hold a
            // package with the same Uri, but one organization may not hold two.
            // InsertPackageHandleConcurrentAdd depends on this index to turn a concurrent second
            // insert into a duplicate key error.
            var packageIndexDefinition = new IndexKeysDefinitionBuilder<PackageModel>().Ascending(new StringFieldDefinition<PackageModel>(MongoOrgId)).Ascending(new StringFieldDefinition<PackageModel>(MongoUri));
            await _packageCollection.Indexes.CreateOneAsync(new CreateIndexModel<PackageModel>(packageIndexDefinition, new CreateIndexOptions { Unique = true }));

            var feedIndexDefinition = new IndexKeysDefinitionBuilder<FeedModel>().Ascending(new StringFieldDefinition<FeedModel>(MongoOrgId)).Ascending(new StringFieldDefinition<FeedModel>(MongoUri));
            await _feedCollection.Indexes.CreateOneAsync(new CreateIndexModel<FeedModel>(feedIndexDefinition, new CreateIndexOptions { Unique = true }));
        }

        /// <summary>
        ///   Drops old indices. This function is needed to migrate indices with names in earlier versions of the SystemLink repository
        ///   service. The previous Uri field was only unique and the newer Uri and OrganizationId is used for uniqueness. Drop any
        ///   previously named such that we can update all SystemLinks
        /// </summary>
        private async Task DropOldIndices()
        {
            // These drops must run before the compound indexes are created. A leftover unique
            // index on Uri alone would still reject the same Uri in two organizations, even after
            // the new index exists.
            await DropIndexIfExists(_packageCollection, "Uri_1");
            await DropIndexIfExists(_feedCollection, "Uri_1");
        }

        /// <summary>
        ///   Drop index of a collection if it exists
        /// </summary>
        /// <typeparam name="T">type of collection</typeparam>
        /// <param name="collection">collection </param>
        /// <param name="name">name of index</param>
        private async Task DropIndexIfExists<T>(IMongoCollection<T> collection, string name)
        {
            try
            {
                // Dropping is attempted without checking first. A collection that never had the
                // old index, or one already migrated, reports IndexNotFound.
                await collection.Indexes.DropOneAsync(name);
            }
            catch (MongoCommandException ex)
            {
                // Only a missing index is treated as success. Any other command failure still
                // propagates, so index setup fails instead of going on with an unknown index
                // state.
                if (ex.CodeName != "IndexNotFound")
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Creates the identifier for an object to be inserted.  For documents,
        /// this value is typically a string corresponding with a Mongo ObjectID.
        /// </summary>
        public string GetId()
        {
            // The new id is the 24 character hexadecimal string form of a fresh ObjectId.
            // ToObjectId turns it back into an ObjectId when it is used in a query.
            return new BsonObjectId(global::MongoDB.Bson.ObjectId.GenerateNewId()).ToString();
        }

        public bool IsDatabaseId(string id)
        {
            // True only when the string parses as an ObjectId. Ids that do not parse are still
            // used in queries, but as plain strings.
            return ObjectId.TryParse(id, out _);
        }

        /// <summary>
        /// Converts a string to a Mongo ObjectID, if parsable.  If not, it's returned
        /// unchanged.
        /// </summary>
        private object ToObjectId(string id)
        {
            // An id that parses is queried as an ObjectId, because a string never equals an
            // ObjectId-typed _id. An id that does not parse stays a string, so documents stored
            // with string ids can still be matched.
            return ObjectId.TryParse(id, out var objId) ? objId : id;
        }

        /// <summary>
        /// Converts an enumerable of strings to an enumerable of Mongo ObjectIDs,
        /// where the values are parsable as ObjectIDs.  Otherwise they are returned
        /// unchanged.
        /// </summary>
        private IEnumerable<object> ToObjectIds(IEnumerable<string> ids)
        {
            // The result is materialized here, so the conversion runs once even if the driver
            // enumerates the values more than once while building an In filter.
            return ids.Select(ToObjectId).ToList();
        }

        /// <summary>
        /// Insert a <see cref="UpdateDescriptorListModel" /> Update list into the database.
        /// </summary>
        /// <param name="descriptorList">UpdateDescriptorListModel</param>
        public async Task InsertUpdateDescriptorList(UpdateDescriptorListModel descriptorList)
        {
            await _updateDescriptorCollection.InsertOneAsync(descriptorList).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets an UpdateDescriptorListModel by its id
        /// </summary>
        /// <param name="orgId">The organization to which the UpdateDescriptorList belongs.</param>
        /// <param name="updateDescriptorListId">The UpdateDescriptorList id</param>
        public async Task<UpdateDescriptorListModel> GetUpdateDescriptorListById(string orgId, string updateDescriptorListId)
        {
            // Every lookup by id also requires the caller's OrgId. An id from another organization
            // then returns null, exactly like an id that does not exist.
            var orgFilter = Builders<UpdateDescriptorListModel>.Filter.Eq(MongoOrgId, orgId);
            var filter = Builders<UpdateDescriptorListModel>.Filter.Eq(MongoId, ToObjectId(updateDescriptorListId));
            return await _updateDescriptorCollection.Find(orgFilter & filter).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Expires Update descriptors by delete all the update descriptors list that has been provided with
        /// update requests older than defined <see cref="_maxJobAgeInDays"/>
        /// </summary>
        public void ExpireUpdateDescriptors()
        {
            // The cutoff is now minus the configured age. With maxJobAgeInDays = 30, a list
            // created 31 days ago is deleted and one created 29 days ago is kept. Lt is strict, so
            // a document exactly at the cutoff survives this run.
            var expiredTimeCutOff = DateTime.UtcNow.AddDays(-_maxJobAgeInDays);
            // This deletes across all organizations, with no OrgId filter, because expiry is by
            // age only.
            _updateDescriptorCollection.DeleteMany(
                Builders<UpdateDescriptorListModel>.Filter.Lt(MongoCreated, expiredTimeCutOff));
        }

        /// <summary>
        /// Gets all jobs available
        /// </summary>
        /// <param name="orgId">The organization of the job.</param>
        /// <param name="policies">Policies to check authorization against, or <see langword="null"/> to return all available feeds.</param>
        /// <param name="jobOperations">Only return jobs, which are in one of passed operation.</param>
        /// <param name="jobStatuses">Only return jobs, which are in one of the passed statuses.</param>
        /// <param name="resourceIds">Only return jobs, where the package is in one of the passed ids.</param>
        /// <param name="jobIds">If not null, the IDs of the jobs being queried.</param>
        /// <returns>A tuple containing an <see cref="IEnumerable<JobModel>"/> and <see cref="ErrorModel"/> are returned.
        ///   There will be one and only one non-null value. If errors occurred, the <see cref="ErrorModel"/> will be
        ///   populated. Otherwise the <see cref="IEnumerable<JobModel>"/> will be returned.</returns>
        public async Task<(IEnumerable<JobModel>, ErrorModel)> GetJobs(string orgId, IEnumerable<AuthPolicy> policies, IEnumerable<JobOperation> jobOperations, IEnumerable<JobStatus> jobStatuses, IEnumerable<string> resourceIds, IEnumerable<string> jobIds)
        {
            // The caller must hold feed:Read before any job is read. Without it an error is
            // returned and the database is not queried.
            var authorizationError = AuthorizationHelper.ErrorIfDoesNotHaveAction("feed:Read", policies);

            if (authorizationError != null)
            {
                return (null, new ErrorModel(authorizationError));
            }

            var filterBuilder = Builders<JobModel>.Filter;
            var filters = new List<FilterDefinition<JobModel>>();

            // The organization filter is always present, so the And below is never built from an
            // empty list.
            filters.Add(filterBuilder.Eq(MongoOrgId, orgId));

            // A null or empty collection means "no restriction" for each of these optional
            // filters. It does not mean "match nothing".
            if (jobIds != null && jobIds.Any())
            {
                filters.Add(filterBuilder.In(MongoId, ToObjectIds(jobIds)));
            }

            if (jobOperations != null && jobOperations.Any())
            {
                filters.Add(filterBuilder.In(MongoOperation, jobOperations));
            }

            if (jobStatuses != null && jobStatuses.Any())
            {
                filters.Add(filterBuilder.In(MongoStatus, jobStatuses));
            }

            if (resourceIds != null && resourceIds.Any())
            {
                filters.Add(filterBuilder.In(MongoResourceId, resourceIds));
            }

            var filter = filterBuilder.And(filters);
            // The whole matching set is loaded into memory, because each feed job may be modified
            // below before it is returned.
            var jobs = await _jobCollection.Find(filter).ToListAsync();
            foreach (var job in jobs)
            {
                // Only feed jobs carry feed references that need trimming to what the caller may
                // see.
                if (AuthorizationHelper.IsFeedJob(job))
                {
                    // The authorized feed list is fetched again for every feed job in the loop. If
                    // any fetch fails, the whole result becomes that error and no partial list is
                    // returned.
                    var (authorizedFeeds, error) = await GetFeeds(orgId, policies, omitPackages: true);
                    if (error != null)
                    {
                        return (null, error);
                    }

                    // The job is modified in memory only. The stored document keeps all of its
                    // feed references.
                    AuthorizationHelper.FilterJobFeedReferences(job, authorizedFeeds.Select(feed => feed.Id));
                }
            }

            return (jobs, null);
        }

        /// <summary>
        /// Get job by jobId
        /// </summary>
        /// <param name="orgId">The organization of the job.</param>
        /// <param name="policies">Policies to check authorization against, or <see langword="null"/> to return all available feeds.</param>
        /// <param name="jobId">ID corresponding to a JOB</param>
        /// <returns>JobModel or null</returns>
        public async Task<(JobModel, ErrorModel)> GetJob(string orgId, IEnumerable<AuthPolicy> policies, string jobId)
        {
            var authorizationError = AuthorizationHelper.ErrorIfDoesNotHaveAction("feed:Read", policies);

            if (authorizationError != null)
            {
                return (null, new ErrorModel(authorizationError));
            }

            // The job must match both the id and the caller's organization. Otherwise job is null.
            var jobFilter = Builders<JobModel>.Filter.Eq(MongoId, ToObjectId(jobId)) & Builders<JobModel>.Filter.Eq(MongoOrgId, orgId);
            var job = await _jobCollection.Find(jobFilter).FirstOrDefaultAsync();
            // The job may be null here when nothing matched.
            if (AuthorizationHelper.IsFeedJob(job))
            {
                var (authorizedFeeds, error) = await GetFeeds(orgId, policies, omitPackages: true);
                if (error != null)
                {
                    return (null, error);
                }

                // Feed references the caller cannot read are removed from the returned object, not
                // from the database.
                AuthorizationHelper.FilterJobFeedReferences(job, authorizedFeeds.Select(feed => feed.Id));
            }

            return (job, null);
        }

        /// <summary>
        /// Insert a job into the database.
        /// </summary>
        /// <param name="job">Job to insert into the database</param>
        public async Task InsertJob(JobModel job)
        {
            await _jobCollection.InsertOneAsync(job);
        }

        /// <summary>
        /// Get Job by JobId
        /// </summary>
        /// <param name="jobId">ID corresponding to a JOB</param>
        /// <returns>JobModel or null</returns>
        public async Task<JobModel> GetJobByIdAsync(string jobId)
        {
            // This lookup has no organization or authorization filter. Any job is found by id
            // alone.
            var filter = Builders<JobModel>.Filter.Eq(MongoId, ToObjectId(jobId));
            var job = await _jobCollection.Find(filter).FirstOrDefaultAsync().ConfigureAwait(false);
            return job;
        }

        /// <summary>
        /// Update a job in the database.
        /// </summary>
        /// <param name="job">Job to update in the database.</param>
        public async Task<JobModel> UpdateJob(JobModel job)
        {
            var filter = Builders<JobModel>.Filter.Eq(MongoId, ToObjectId(job.Id));
            // Only Status, Error and ResourceIds are written. Other fields of the passed job, such
            // as Operation or Created, are not updated from the argument.
            var updates = new List<UpdateDefinition<JobModel>>
            {
                Builders<JobModel>.Update.Set(MongoStatus, job.Status),
                Builders<JobModel>.Update.Set(MongoError, job.Error),
                Builders<JobModel>.Update.Set(MongoResourceIds, job.ResourceIds)
            };
            // A job id with no matching document leaves the database unchanged. The passed job is
            // still returned as if it had been updated.
            await _jobCollection.UpdateOneAsync(filter, Builders<JobModel>.Update.Combine(updates)).ConfigureAwait(false);
            return job;
        }

        /// <summary>
        /// Update a job in the database.
        /// </summary>
        /// <param name="jobId">Id of the job to update.</param>
        /// <param name="status">new job status</param>
        /// <param name="error">job error</param>
        public async Task UpdateJobStatus(string jobId, JobStatus status, ErrorModel error = null)
        {
            var filter = Builders<JobModel>.Filter.Eq(MongoId, ToObjectId(jobId));
            var updates = new List<UpdateDefinition<JobModel>>
            {
                Builders<JobModel>.Update.Set(MongoStatus, status),
                Builders<JobModel>.Update.Set(MongoError, error)
            };
            // Error is always set. When error is omitted it is written as null, which clears any
            // earlier error on the job.
            await _jobCollection.UpdateOneAsync(filter, Builders<JobModel>.Update.Combine(updates)).ConfigureAwait(false);
        }

        /// <summary>
        /// Expires jobs by delete jobs before defined <see cref="_maxJobAgeInDays"/>
        /// </summary>
        public void ExpireJobs()
        {
            // This uses the same cutoff rule as ExpireUpdateDescriptors: created strictly before
            // now minus _maxJobAgeInDays, across all organizations.
            var expiredTimeCutOff = DateTime.UtcNow.AddDays(-_maxJobAgeInDays);
            _jobCollection.DeleteMany(Builders<JobModel>.Filter.Lt(MongoCreated, expiredTimeCutOff));
        }

        #region Feed Methods

        /// <summary>
        /// Returns an authorization query for view feed filtered by a policy.
        /// </summary>
        /// <param name="policies">The policies to use when generating feed privileges.</param>
        /// <returns>The query, or null if the privilege set is empty.</returns>
        private FilterDefinition<FeedModel> GetViewPrivilegeFilter(IEnumerable<AuthPolicy> policies)
        {
            // This collects the resource patterns the policies grant for feed:Read. An empty set
            // means the caller may read no feed at all.
            var resources = PolicyEvaluator.GetResourcePattern("feed:Read", policies);

            if (!resources.Any())
            {
                // Callers treat null as Unauthorized, not as "no filter". Returning an empty
                // filter here would expose every feed.
                return null;
            }

            // Access is matched on feed name and workspace, so a renamed or moved feed may fall in
            // or out of a caller's patterns.
            return Builders<FeedModel>.Filter.AuthQuery(resources, f => f.FeedName, f => f.Workspace);
        }

        /// <summary>
        /// Gets the specified feed.
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="policies">Policies to check authorization against.</param>
        /// <param name="id">Id of the feed to retrieve.</param>
        /// <returns>
        /// A tuple containing a <see cref="FeedModel"/> and an <see cref="ErrorModel"/>.
        /// If an <see cref="ErrorModel"/> is returned, then the
        /// <see cref="FeedModel"/> should be null, and vice versa.
        /// </returns>
        public async Task<(FeedModel, ErrorModel)> GetFeed(string orgId, IEnumerable<AuthPolicy> policies, string id)
        {
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var filter = Builders<FeedModel>.Filter.Eq(MongoId, ToObjectId(id));
            var authFilter = GetViewPrivilegeFilter(policies);

            // With no read privilege, the result is Unauthorized even when the feed does not
            // exist.
            if (authFilter == null)
            {
                return (null, new ErrorModel(new Error(WebServicesErrorCodes.Unauthorized)));
            }

            // When the caller has some privilege but not for this feed, the auth filter excludes
            // it and the result is null with no error. That looks the same as a missing feed.
            var feed = await _feedCollection.Find(orgFilter & filter & authFilter).FirstOrDefaultAsync();
            return (feed, null);
        }

        /// <summary>
        /// Gets all packages in a specified feed.
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="policies">Policies to check authorization against.</param>
        /// <param name="feedId">Id of the feed to return the packages for.</param>
        /// <param name="omitAttributes">If set, omit attributes in the package metadata</param>
        /// <param name="omitReferences">If set, omit reference fields in the package.</param>
        /// <returns>A tuple containing an <see cref="IEnumerable<PackageModel>"/> and <see cref="ErrorModel"/> are returned.
        ///   There will be one and only one non-null value. If errors occurred, the <see cref="ErrorModel"/> will be
        ///   populated. Otherwise the <see cref="IEnumerable<PackageModel>"/> will be returned.</returns>
        public async Task<(IEnumerable<PackageModel>, ErrorModel)> GetPackagesInFeed(string orgId, IEnumerable<AuthPolicy> policies, string feedId, bool omitAttributes, bool omitReferences)
        {
            var (query, error) = await GetPackagesInFeedQuery(orgId, policies, feedId, omitAttributes, omitReferences);
            var packages = query != null ? await query.ToListAsync() : null;
            return (packages, error);
        }

        private async Task<(IFindFluent<PackageModel, PackageModel>, ErrorModel)> GetPackagesInFeedQuery(string orgId, IEnumerable<AuthPolicy> policies, string feedId, bool omitAttributes, bool omitReferences)
        {
            // Check if feed exists and is allowed to view.
            var (feed, error) = await GetFeed(orgId, policies, feedId);
            // The feed check comes first, so packages are never listed for a feed the caller
            // cannot see.
            if (error != null)
            {
                return (null, error);
            }

            // A feed that exists but is outside the caller's policies also reaches this branch,
            // and is reported as not found.
            if (feed == null)
            {
                return (null, ErrorSubsystem.MakeFeedWithIdNotFoundError(feedId));
            }

            var projections = new List<ProjectionDefinition<PackageModel>>();
            if (omitAttributes)
            {
                // The exclusions are collected and applied together below. The projection is
                // applied only when at least one flag is set, so Combine never receives an empty
                // list.
                projections.Add(Builders<PackageModel>.Projection.Exclude(t => t.Metadata.Attributes));
            }

            if (omitReferences)
            {
                projections.Add(Builders<PackageModel>.Projection.Exclude(t => t.FeedReferences));
            }

            var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, orgId);
            // FeedReferences is an array. In with a single value matches every package whose array
            // contains feedId.
            var filter = Builders<PackageModel>.Filter.In(MongoFeedReferences, new[] { feedId });
            // The returned query has not run yet, so GetPackagesInFeedSorted can still add a sort
            // before executing it.
            var query = _packageCollection.Find(orgFilter & filter);
            if (omitAttributes || omitReferences)
            {
                query = query.Project<PackageModel>(Builders<PackageModel>.Projection.Combine(projections));
            }

            return (query, null);
        }

        /// <summary>
        /// Gets all packages in a specified feed, and sorts the returned
        /// packages in ascending order by package name, and then by
        /// version (in that sort precedence; primary sort is package name).
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="policies">Policies to check authorization against.</param>
        /// <param name="feedId">Id of the feed to return the packages for.</param>
        public async Task<(IEnumerable<PackageModel>, ErrorModel)> GetPackagesInFeedSorted(string orgId, IEnumerable<AuthPolicy> policies, string feedId)
        {
            var (query, error) = await GetPackagesInFeedQuery(orgId, policies, feedId, false, false);

            // A null query always comes with a non-null error from GetPackagesInFeedQuery.
            if (query == null)
            {
                return (null, error);
            }

            // Name is the primary key and version the secondary one. Both use the database's
            // ordering of the stored values, not semantic version ordering.
            var sortByPackageName = Builders<PackageModel>.Sort.Ascending(pm => pm.Metadata.PackageName);
            var sortByVersion = Builders<PackageModel>.Sort.Ascending(pm => pm.Metadata.Version);
            query = query.Sort(Builders<PackageModel>.Sort.Combine(sortByPackageName, sortByVersion));
            var packages = await query.ToListAsync();
            return (packages, null);
        }

        /// <summary>
        /// Get all feeds available
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="policies">Policies to check authorization against, or <see langword="null"/> to return all available feeds.</param>
        /// <param name="omitPackages">When true, omit the package references field in the response.</param>
        /// <returns>A tuple containing an <see cref="IEnumerable<FeedModel>"/> and <see cref="ErrorModel"/> are returned.
        ///   There will be one and only one non-null value. If errors occurred, the <see cref="ErrorModel"/> will be
        ///   populated. Otherwise the <see cref="IEnumerable<FeedModel>"/> will be returned.</returns>
        public async Task<(IEnumerable<FeedModel>, ErrorModel)> GetFeeds(string orgId, IEnumerable<AuthPolicy> policies, bool omitPackages)
        {
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var authFilter = GetViewPrivilegeFilter(policies);

            // No read privilege at all gives Unauthorized. Partial privilege returns only the
            // feeds that match the caller's patterns.
            if (authFilter == null)
            {
                return (null, new ErrorModel(new Error(WebServicesErrorCodes.Unauthorized)));
            }

            var query = _feedCollection.Find(orgFilter & authFilter);
            if (omitPackages)
                query = query.Project<FeedModel>(Builders<FeedModel>.Projection.Exclude(t => t.PackageReferences));
            var feeds = await query.ToListAsync();
            return (feeds, null);
        }

        /// <summary>
        /// Delete all feeds by Uri
        /// </summary>
        /// <param name="feedUris"></param>
        public async Task DeleteFeedsByUriAsync(IEnumerable<string> feedUris)
        {
            // This filters on Uri only, so matching feeds in every organization are deleted. An
            // empty feedUris matches nothing.
            var filter = Builders<FeedModel>.Filter.In(MongoUri, feedUris);
            await _feedCollection.DeleteManyAsync(filter).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a feed using a feed name.
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="policies">Policies to check authorization against.</param>
        /// <param name="name">A feed name, without workspace or prefix.</param>
        /// <param name="workspace">A workspace where the feed lives, or 'Global' for global feeds.</param>
        /// <param name="defaultWorkspace">The URI of the workspace used if a null/empty string is passed to feedWorkspace.</param>
        /// <returns>A tuple containing a <see cref="FeedModel"/> and an <see cref="ErrorModel"/>.
        ///   If an <see cref="ErrorModel"/> is returned, then the
        ///   <see cref="FeedModel"/> should be null, and vice versa.
        /// </returns>
        public async Task<(FeedModel, ErrorModel)> GetFeedByNameAndWorkspace(string orgId, IEnumerable<AuthPolicy> policies, string name, string workspace, string defaultWorkspace)
        {
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            // The lookup goes through the Uri built from name and workspace, which the unique
            // (OrgId, Uri) index makes distinct within one organization.
            var feedFilter = Builders<FeedModel>.Filter.Eq(MongoUri, FeedSubsystem.GetFeedUri(name, workspace, defaultWorkspace));
            var authFilter = GetViewPrivilegeFilter(policies);

            if (authFilter == null)
            {
                return (null, new ErrorModel(new Error(WebServicesErrorCodes.Unauthorized)));
            }

            // A feed outside the caller's patterns comes back as null with no error, just as a
            // missing one does.
            var result = await _feedCollection.Find(orgFilter & feedFilter & authFilter).FirstOrDefaultAsync().ConfigureAwait(false);
            return (result, null);
        }

        /// <summary>
        /// Insert a feed into the database.
        /// </summary>
        /// <param name="feed">Feed to insert into the database</param>
        public async Task InsertFeed(FeedModel feed)
        {
            await _feedCollection.InsertOneAsync(feed).ConfigureAwait(false);
        }

        /// <summary>
        /// Delete a feed from the database
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="feedId">Id of the feed to delete.</param>
        public async Task DeleteFeed(string orgId, string feedId)
        {
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var feedFilter = Builders<FeedModel>.Filter.Eq(MongoId, ToObjectId(feedId));
            // This delete removes only the feed document. Package FeedReferences pointing at this
            // feed are not changed here.
            await _feedCollection.DeleteOneAsync(orgFilter & feedFilter).ConfigureAwait(false);
        }

        /// <summary>
        /// The same look-up under a single policy.
        /// </summary>
        public Task<(FeedModel, ErrorModel)> GetFeedByIdAsync(string orgId, AuthPolicy policy, string id) => GetFeedByIdAsync(orgId, new[] { policy }, id);

        /// <summary>
        /// Gets a feed with a given ID
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="policies">Policies to check authorization against.</param>
        /// <param name="id">Id of the feed to retrieve.</param>
        /// <returns>A tuple containing a <see cref="FeedModel"/> and an <see cref="ErrorModel"/>.
        ///   If an <see cref="ErrorModel"/> is returned, then the
        ///   <see cref="FeedModel"/> should be null, and vice versa.
        /// </returns>
        public async Task<(FeedModel, ErrorModel)> GetFeedByIdAsync(string orgId, IEnumerable<AuthPolicy> policies, string id)
        {
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var feedFilter = Builders<FeedModel>.Filter.Eq(MongoId, ToObjectId(id));
            var authFilter = GetViewPrivilegeFilter(policies);

            if (authFilter == null)
            {
                return (null, new ErrorModel(new Error(WebServicesErrorCodes.Unauthorized)));
            }

            var result = await _feedCollection.Find(orgFilter & feedFilter & authFilter).FirstOrDefaultAsync();
            return (result, null);
        }

        /// <summary>
        /// Gets Feeds with a given Ids
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="policies">Policies to check authorization against.</param>
        /// <param name="feedIds">Ids of the feeds to retrieve.</param>
        /// <returns>A tuple containing a <see cref="IEnumerable<FeedModel>"/> and an <see cref="ErrorModel"/>.
        ///   If an <see cref="ErrorModel"/> is returned, then the
        ///   <see cref="FeedModel"/> should be null, and vice versa.
        /// </returns>
        public async Task<(IEnumerable<FeedModel>, ErrorModel)> GetFeedsByIdAsync(string orgId, IEnumerable<AuthPolicy> policies, IEnumerable<string> feedIds)
        {
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var authFilter = GetViewPrivilegeFilter(policies);

            if (authFilter == null)
            {
                return (null, new ErrorModel(new Error(WebServicesErrorCodes.Unauthorized)));
            }

            // Ids that match no readable feed are simply left out of the result. No error reports
            // them.
            var feedFilter = Builders<FeedModel>.Filter.In(MongoId, ToObjectIds(feedIds));
            var result = await _feedCollection.FindAsync(orgFilter & feedFilter & authFilter).ConfigureAwait(false);
            return (result.ToList(), null);
        }

        /// <summary>
        /// Adds package references to the <see cref="FeedModel"/>
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="feedId">The feed to add the package references to.</param>
        /// <param name="packageIds">The packages IDs to add to the set of references.</param>
        public async Task AddPackageReferencesToFeedAsync(string orgId, string feedId, IEnumerable<string> packageIds)
        {
            // AddToSetEach skips package ids already in PackageReferences, so repeating a call
            // does not create duplicates. Only a feed in the given organization is updated.
            var update = Builders<FeedModel>.Update.AddToSetEach(MongoPackageReferences, packageIds).AddTimestampUpdate();
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var feedFilter = Builders<FeedModel>.Filter.Eq(MongoId, ToObjectId(feedId));
            await _feedCollection.UpdateOneAsync(orgFilter & feedFilter, update).ConfigureAwait(false);
        }

        /// <summary>
        /// Remove from removed packages list
        /// </summary>
        /// <param name="orgId">The feed org.</param>
        /// <param name="feedUri">The feed URI.</param>
        /// <param name="packagesToRemove">The packages to remove.</param>
        public async Task RemoveFromRemovedPackagesAsync(string orgId, string feedUri, IEnumerable<PackageClassIdentifierModel> packagesToRemove)
        {
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var filter = Builders<FeedModel>.Filter.Eq(MongoUri, feedUri);
            // PullAll removes the elements that are equal to one of the given identifiers. Entries
            // that are not present are ignored.
            var update = Builders<FeedModel>.Update.PullAll(MongoRemovedPackages, packagesToRemove).AddTimestampUpdate();
            await _feedCollection.UpdateOneAsync(orgFilter & filter, update).ConfigureAwait(false);
        }

        /// <summary>
        /// Add sources to the <see cref="FeedModel"/>
        /// </summary>
        /// <param name="orgId">The feed organization.</param>
        /// <param name="feedUri">The feed part of the feed URI.</param>
        /// <param name="sourcesToAdd">The list of sources to add.</param>
        public async Task AddToFeedPackageSources(string orgId, string feedUri, IEnumerable<string> sourcesToAdd)
        {
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var filter = Builders<FeedModel>.Filter.Eq(MongoUri, feedUri);
            // Sources already listed are not added again.
            var update = Builders<FeedModel>.Update.AddToSetEach(MongoPackageSources, sourcesToAdd).AddTimestampUpdate();
            await _feedCollection.UpdateOneAsync(orgFilter & filter, update).ConfigureAwait(false);
        }

        /// <summary>
        /// The same look-up under a single policy.
        /// </summary>
        public Task<(FeedModel, ErrorModel)> GetFeedByUriAsync(string orgId, AuthPolicy policy, string uri) => GetFeedByUriAsync(orgId, new[] { policy }, uri);

        /// <summary>
        /// Gets the specified feed.
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="policies">Policies to check authorization against.</param>
        /// <param name="uri">The URI of the feed to retrieve.</param>
        /// <returns>A tuple containing a <see cref="FeedModel"/> and an <see cref="ErrorModel"/>.
        ///   If an <see cref="ErrorModel"/> is returned, then the
        ///   <see cref="FeedModel"/> should be null, and vice versa.
        /// </returns>
        public async Task<(FeedModel, ErrorModel)> GetFeedByUriAsync(string orgId, IEnumerable<AuthPolicy> policies, string uri)
        {
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var authFilter = GetViewPrivilegeFilter(policies);

            if (authFilter == null)
            {
                return (null, new ErrorModel(new Error(WebServicesErrorCodes.Unauthorized)));
            }

            var filter = Builders<FeedModel>.Filter.Eq(MongoUri, uri);
            var result = await _feedCollection.Find(orgFilter & filter & authFilter).FirstOrDefaultAsync().ConfigureAwait(false);
            return (result, null);
        }

        /// <summary>
        /// Deletes the specified feed.
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="uri">Uri of the feed to delete.</param>
        public async Task DeleteFeedByUriAsync(string orgId, string uri)
        {
            // Deletion is scoped to the organization because the same Uri may exist in several
            // organizations.
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var filter = Builders<FeedModel>.Filter.Eq(MongoUri, uri);
            await _feedCollection.DeleteOneAsync(orgFilter & filter).ConfigureAwait(false);
        }

        /// <summary>
        /// Removes the given package IDs from the given feed's package references.
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="feedUri">The URI of the feed being updated.</param>
        /// <param name="packageIdsToRemove">A collection of package IDs to remove.</param>
        /// <param name="addToRemovedPackages">A flag denoting whether or not to add the packages to RemovedPackages.</param>
        public async Task RemovePackageReferencesFromFeedAsync(string orgId, string feedUri, IEnumerable<string> packageIdsToRemove, bool addToRemovedPackages)
        {
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var feedFilter = Builders<FeedModel>.Filter.Eq(MongoUri, feedUri);
            // The ids are materialized once, because they are used both for the pull and for
            // AddToRemovedPackages.
            var packagesToAdd = packageIdsToRemove as IList<string> ?? packageIdsToRemove.ToList();

            // Remove package references in the feed.
            var feedUpdate = Builders<FeedModel>.Update.PullAll(MongoPackageReferences, packagesToAdd).AddTimestampUpdate();
            // References are pulled first. The removed-packages record is written afterwards, as a
            // separate update with no transaction, so a failure between the two leaves the
            // references removed and nothing recorded.
            await _feedCollection.UpdateOneAsync(orgFilter & feedFilter, feedUpdate).ConfigureAwait(false);

            if (addToRemovedPackages)
            {
                // The ids passed on are the ones just removed, not only the ones that were present
                // in the feed.
                await AddToRemovedPackages(orgId, feedUri, packagesToAdd).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Add package ids to feed's removed packages
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="feedUri">The URI of the feed being updated.</param>
        /// <param name="packagesToAdd">Packages to be added</param>
        public async Task AddToRemovedPackages(string orgId, string feedUri, IEnumerable<string> packagesToAdd)
        {
            // Ids are resolved to packages within the organization. An id with no matching package
            // adds no entry.
            var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, orgId);
            var packageFilter = Builders<PackageModel>.Filter.In(MongoId, ToObjectIds(packagesToAdd));
            var packageCursor = await _packageCollection.FindAsync(orgFilter & packageFilter).ConfigureAwait(false);

            var removedPackagesSetKeys = new List<PackageClassIdentifierModel>();
            await packageCursor.ForEachAsync(package =>
            {
                // The recorded key is package name plus architecture, not id. Removed versions
                // that share a name and an architecture therefore give one entry in the set.
                removedPackagesSetKeys.Add(new PackageClassIdentifierModel(package.Metadata.PackageName,
                    package.Metadata.Architecture));
            }).ConfigureAwait(false);

            var orgFilterFeed = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var feedFilter = Builders<FeedModel>.Filter.Eq(MongoUri, feedUri);
            // AddToSetEach drops keys that are already present, so removing the same package class
            // twice keeps one entry.
            var feedUpdate = Builders<FeedModel>.Update.AddToSetEach(MongoRemovedPackages, removedPackagesSetKeys).AddTimestampUpdate();
            await _feedCollection.UpdateOneAsync(orgFilterFeed & feedFilter, feedUpdate).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the name, description, and/or workspace of a feed.
        /// </summary>
        /// <remarks>
        /// If <paramref name="setFeedName"/> or <paramref name="setWorkspace"/> are true,
        /// then the URI is also updated, since it contains them.
        /// </remarks>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="feedId">The ID of the feed being updated.</param>
        /// <param name="setFeedName">Set to true to make the feed name change.</param>
        /// <param name="feedName">Name to give to the feed if <paramref name="setFeedName"/> is true.</param>
        /// <param name="feedUri">The new URI affected by <paramref name="feedName"/> or <paramref name="feedWorkspace"/>.</param>
        /// <param name="setDescription">Set to true to make the description change.</param>
        /// <param name="feedDescription">Description to give to the feed if <paramref name="setDescription"/> is true.</param>
        /// <param name="setWorkspace">Set to true to make the workspace change.</param>
        /// <param name="feedWorkspace">Workspace to give to the feed if <paramref name="setWorkspace"/> is true.</param>
        /// <returns>Updated FeedModel</returns>
        public async Task<FeedModel> UpdateFeedInformation(string orgId, String feedId, bool setFeedName, string feedName, string feedUri, bool setDescription, string feedDescription, bool setWorkspace, string feedWorkspace)
        {
            var updates = new List<UpdateDefinition<FeedModel>>();

            if (setFeedName)
            {
                // The Uri is derived from the name and the workspace, so it is stored together
                // with whichever of them changes. The caller supplies the new feedUri.
                updates.Add(Builders<FeedModel>.Update.Set(MongoFeedName, feedName));
                updates.Add(Builders<FeedModel>.Update.Set(MongoUri, feedUri));
            }

            if (setDescription)
            {
                updates.Add(Builders<FeedModel>.Update.Set(MongoFeedDescription, feedDescription));
            }

            if (setWorkspace)
            {
                updates.Add(Builders<FeedModel>.Update.Set(MongoFeedWorkspace, feedWorkspace));
                updates.Add(Builders<FeedModel>.Update.Set(MongoUri, feedUri));
            }

            // The result is read back after the update, so the returned model shows the stored
            // state. It is null when no feed in this organization has feedId.
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var filter = Builders<FeedModel>.Filter.Eq(MongoId, ToObjectId(feedId));
            var update = Builders<FeedModel>.Update.Combine(updates.ToArray()).AddTimestampUpdate();
            await _feedCollection.UpdateOneAsync(orgFilter & filter, update).ConfigureAwait(false);
            return await _feedCollection.Find(orgFilter & filter).FirstOrDefaultAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Sets a feed's ready state.
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="feedId">The ID of the feed being updated.</param>
        /// <param name="ready">Whether or not to mark the feed ready.</param>
        public async Task SetFeedReady(string orgId, string feedId, bool ready)
        {
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var filter = Builders<FeedModel>.Filter.Eq(MongoId, ToObjectId(feedId));
            var update = Builders<FeedModel>.Update.Set(MongoReady, ready).AddTimestampUpdate();
            // This differs from SetFeedReadyAsync only in the ConfigureAwait call.
            await _feedCollection.UpdateOneAsync(orgFilter & filter, update);
        }

        /// <summary>
        /// Remove uri from package sources
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="uriToRemove">The URI to remove from the package sources</param>
        public async Task RemoveFromPackageSources(string orgId, string uriToRemove)
        {
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            // The filter limits the update to feeds that contain the Uri. Only those feeds get
            // Pull and a new LastUpdated value.
            var updateFilter = Builders<FeedModel>.Filter.In(MongoPackageSources, new[] { uriToRemove });
            var update = Builders<FeedModel>.Update.Pull(MongoPackageSources, uriToRemove).AddTimestampUpdate();
            await _feedCollection.UpdateManyAsync(orgFilter & updateFilter, update).ConfigureAwait(false);
        }

        /// <summary>
        /// Sets a feed's ready state.
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="feedId">The ID of the feed being updated.</param>
        /// <param name="ready">Whether or not to mark the feed ready.</param>
        public async Task SetFeedReadyAsync(string orgId, string feedId, bool ready)
        {
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var filter = Builders<FeedModel>.Filter.Eq(MongoId, ToObjectId(feedId));
            var update = Builders<FeedModel>.Update.Set(MongoReady, ready).AddTimestampUpdate();
            await _feedCollection.UpdateOneAsync(orgFilter & filter, update).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the last updated timestamp of the feed to trigger SQL Refresh
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="feedUri">The URI of the feed being updated.</param>
        public async Task UpdateFeedTimestamp(string orgId, string feedUri)
        {
            var orgFilter = Builders<FeedModel>.Filter.Eq(MongoOrgId, orgId);
            var filter = Builders<FeedModel>.Filter.Eq(MongoUri, feedUri);
            // Only LastUpdated is set. This is a plain time bump that changes no content, for
            // readers that track this field.
            var update = Builders<FeedModel>.Update.Set(MongoLastUpdated, DateTime.UtcNow);
            await _feedCollection.UpdateOneAsync(orgFilter & filter, update).ConfigureAwait(false);
        }
        #endregion

        #region Package Methods

        /// <summary>
        /// Gets the specified package.
        /// </summary>
        /// <param name="orgId">The organization of the package.</param>
        /// <param name="policies">Policies to check authorization against.</param>
        /// <param name="id">Id of the package to retrieve.</param>
        /// <returns>
        /// A tuple containing a <see cref="PackageModel" /> and an <see cref="ErrorModel" />.
        /// If an <see cref="ErrorModel" /> is returned, then the
        /// <see cref="PackageModel" /> should be null, and vice versa.
        /// </returns>
        public async Task<(PackageModel, ErrorModel)> GetPackage(string orgId, IEnumerable<AuthPolicy> policies, string id)
        {
            // Without feed:Read the package is not read at all.
            var authorizationError = AuthorizationHelper.ErrorIfDoesNotHaveAction("feed:Read", policies);

            if (authorizationError != null)
            {
                return (null, new ErrorModel(authorizationError));
            }

            var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, orgId);
            var filter = Builders<PackageModel>.Filter.Eq(MongoId, ToObjectId(id));
            // The package is read before the feed list. A missing package still pays for the feed
            // lookup and is returned as null.
            var package = _packageCollection.Find(orgFilter & filter).FirstOrDefault();

            // This will only include a subset of packages that are visible to the user.
            var (feeds, error) = await GetFeeds(orgId, policies, omitPackages: true);
            if (error != null)
            {
                return (null, error);
            }

            // Only feed references the caller can read stay in the returned object. The stored
            // document is not changed.
            if (package != null)
            {
                package.FeedReferences = AuthorizationHelper.FilterFeedReferences(package.FeedReferences, feeds.Select(feed => feed.Id)).ToList();
            }

            return (package, null);
        }

        /// <summary>
        /// Gets all packages of the organization.
        /// </summary>
        /// <param name="orgId">The organization of the packages.</param>
        /// <param name="policies">Policies to check authorization against.</param>
        /// <param name="omitAttributes">If set, omit attributes in the package metadata</param>
        /// <param name="omitReferences">If set, omit reference fields in the package.</param>
        /// <param name="returnUnreferencedOnly">Only return packages that are not in any feed.</param>
        /// <returns>A tuple containing an <see cref="IEnumerable<PackageModel>"/> and <see cref="ErrorModel"/> are returned.
        ///   There will be one and only one non-null value. If errors occurred, the <see cref="ErrorModel"/> will be
        ///   populated. Otherwise the <see cref="IEnumerable<PackageModel>"/> will be returned.</returns>
        public async Task<(IEnumerable<PackageModel>, ErrorModel)> GetAllPackages(string orgId, IEnumerable<AuthPolicy> policies, bool omitAttributes, bool omitReferences, bool returnUnreferencedOnly)
        {
            var authorizationError = AuthorizationHelper.ErrorIfDoesNotHaveAction("feed:Read", policies);

            if (authorizationError != null)
            {
                return (null, new ErrorModel(authorizationError));
            }

            var projections = new List<ProjectionDefinition<PackageModel>>();
            if (omitAttributes)
            {
                projections.Add(Builders<PackageModel>.Projection.Exclude(t => t.Metadata.Attributes));
            }

            if (omitReferences)
            {
                projections.Add(Builders<PackageModel>.Projection.Exclude(t => t.FeedReferences));
            }

            var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, orgId);
            IEnumerable<PackageModel> packages;
            if (returnUnreferencedOnly)
            {
                // Size 0 matches only an existing empty array. A document without FeedReferences
                // is not returned as unreferenced.
                var filter = new StringFieldDefinition<PackageModel>(MongoFeedReferences);
                var builder = Builders<PackageModel>.Filter.Size(filter, 0);
                // The projection is applied only when a flag is set, so Combine is never given an
                // empty list.
                packages = omitAttributes || omitReferences
                    ? _packageCollection.Find(orgFilter & builder)
                        .Project<PackageModel>(Builders<PackageModel>.Projection.Combine(projections)).ToEnumerable()
                    : _packageCollection.Find(orgFilter & builder).ToEnumerable();
            }
            else
            {
                packages = omitAttributes || omitReferences
                    ? _packageCollection.Find(orgFilter)
                        .Project<PackageModel>(Builders<PackageModel>.Projection.Combine(projections)).ToEnumerable()
                    : _packageCollection.Find(orgFilter).ToEnumerable();
            }

            // This will only include a subset of packages that are visible to the user.
            if (!omitReferences)
            {
                var (feeds, error) = await GetFeeds(orgId, policies, omitPackages: true);
                if (error != null)
                {
                    return (null, error);
                }

                var feedIds = feeds.Select(feed => feed.Id);
                // ToEnumerable is lazy and queries the database each time it is enumerated. The
                // list is materialized before the loop, so the filtered references are the ones
                // returned and not lost to a second query.
                packages = packages.ToList();
                foreach (var package in packages)
                {
                    package.FeedReferences = AuthorizationHelper.FilterFeedReferences(package.FeedReferences, feedIds).ToList();
                }
            }

            return (packages, null);
        }

        /// <summary>
        /// Add feed reference to package.
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="feedId">The feed to add</param>
        /// <param name="packageIds">The packages to add the feed reference to</param>
        public async Task AddFeedReferenceToPackagesAsync(string orgId, string feedId, IEnumerable<string> packageIds)
        {
            // AddToSet keeps FeedReferences free of duplicates when the same feed is added again.
            var update = Builders<PackageModel>.Update.AddToSet(MongoFeedReferences, feedId).AddTimestampUpdate();
            var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, orgId);
            var packageFilter = Builders<PackageModel>.Filter.In(MongoId, ToObjectIds(packageIds));
            await _packageCollection.UpdateManyAsync(orgFilter & packageFilter, update).ConfigureAwait(false);
        }

        /// <summary>
        /// Remove feed references from the <see cref="PackageModel"/>
        /// </summary>
        /// <param name="orgId">The organization of the feed.</param>
        /// <param name="feedId">The feed reference to remove.</param>
        /// <param name="packageIds">The packages to remove the feed reference from</param>
        public async Task RemoveFeedReferenceFromPackagesAsync(string orgId, string feedId, IEnumerable<string> packageIds)
        {
            var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, orgId);
            var packageFilter = Builders<PackageModel>.Filter.In(MongoId, ToObjectIds(packageIds));
            // After this pull a package may be left with an empty FeedReferences.
            // GetPackagesWithNoReferencesAsync and DeletePackagesWithNoReferences look for exactly
            // those packages.
            var update = Builders<PackageModel>.Update.Pull(MongoFeedReferences, feedId).AddTimestampUpdate();
            await _packageCollection.UpdateManyAsync(orgFilter & packageFilter, update).ConfigureAwait(false);
        }

        /// <summary>
        /// Get packages where feed references is empty
        /// </summary>
        /// <param name="orgId">The organization of the package.</param>
        /// <param name="packageIds">Ids of the packages.</param>
        /// <returns>List of packages that meet the criteria</returns>
        public async Task<IEnumerable<PackageModel>> GetPackagesWithNoReferencesAsync(string orgId, IEnumerable<string> packageIds)
        {
            var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, orgId);
            var packageFilter = Builders<PackageModel>.Filter.In(MongoId, ToObjectIds(packageIds));
            // Only packages with an existing, empty FeedReferences array match.
            var noReferencesFilter = Builders<PackageModel>.Filter.Size(MongoFeedReferences, 0);
            var packages = await _packageCollection.FindAsync(orgFilter & packageFilter & noReferencesFilter).ConfigureAwait(false);
            return packages.ToList();
        }

        /// <summary>
        /// Delete packages where feed references is empty
        /// </summary>
        /// <param name="orgId">The organization of the package.</param>
        /// <param name="packageIds">Ids of the packages.</param>
        public async Task DeletePackagesWithNoReferences(string orgId, IEnumerable<string> packageIds)
        {
            var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, orgId);
            var packageFilter = Builders<PackageModel>.Filter.In(MongoId, ToObjectIds(packageIds));
            // The size check is part of the delete filter itself, so a package that gains a
            // reference before the delete runs is not removed.
            var packagesWithNoReferencesFilter = Builders<PackageModel>.Filter.And(packageFilter, Builders<PackageModel>.Filter.Size(MongoFeedReferences, 0));
            await _packageCollection.DeleteManyAsync(orgFilter & packagesWithNoReferencesFilter).ConfigureAwait(false);
        }

        /// <summary>
        /// Get package by ids
        /// </summary>
        /// <param name="orgId">The organization of the package.</param>
        /// <param name="packageIds">Id of packages</param>
        /// <returns>List of packages that meet the criteria</returns>
        public async Task<IEnumerable<PackageModel>> GetPackagesByIdAsync(string orgId, IEnumerable<string> packageIds)
        {
            var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, orgId);
            var packageFilter = Builders<PackageModel>.Filter.In(MongoId, ToObjectIds(packageIds));
            var result = await _packageCollection.FindAsync(orgFilter & packageFilter).ConfigureAwait(false);
            return result.ToList();
        }

        /// <summary>
        /// Get package by id
        /// </summary>
        /// <param name="orgId">The organization of the package.</param>
        /// <param name="packageId">Id of package</param>
        public async Task<PackageModel> GetPackageByIdAsync(string orgId, string packageId)
        {
            var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, orgId);
            var packageFilter = Builders<PackageModel>.Filter.Eq(MongoId, ToObjectId(packageId));
            return await _packageCollection.Find(orgFilter & packageFilter).FirstOrDefaultAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Delete package by id.
        /// </summary>
        /// <param name="packageId">Id of package.</param>
        public async Task DeletePackageByIdAsync(string packageId)
        {
            // This overload matches on id alone, with no organization scope.
            var packageFilter = Builders<PackageModel>.Filter.Eq(MongoId, ToObjectId(packageId));
            await _packageCollection.DeleteOneAsync(packageFilter).ConfigureAwait(false);
        }

        /// <summary>
        /// Delete a package from the database
        /// </summary>
        /// <param name="orgId">The organization of the package.</param>
        /// <param name="packageId">Id of the package to delete.</param>
        public async Task DeletePackageByIdAsync(string orgId, string packageId)
        {
            var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, orgId);
            var packageFilter = Builders<PackageModel>.Filter.Eq(MongoId, ToObjectId(packageId));
            await _packageCollection.DeleteOneAsync(orgFilter & packageFilter).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the last updated timestamp of the package to trigger SQL Refresh
        /// </summary>
        /// <param name="orgId">The organization of the package.</param>
        /// <param name="packageUri">The URI of the package being updated.</param>
        public async Task UpdatePackageTimestamp(string orgId, string packageUri)
        {
            var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, orgId);
            var filter = Builders<PackageModel>.Filter.Eq(MongoUri, packageUri);
            // Only LastUpdated is set, just as in UpdateFeedTimestamp.
            var update = Builders<PackageModel>.Update.Set(MongoLastUpdated, DateTime.UtcNow);
            await _packageCollection.UpdateOneAsync(orgFilter & filter, update).ConfigureAwait(false);
        }

        /// <summary>
        /// Get package by file name. 
        /// </summary>
        /// <param name="orgId">The organization of the package.</param>
        /// <param name="packageFileName">FileName of the package.</param>
        /// <returns>The package model.</returns>
        public async Task<PackageModel> GetPackageByFileNameAsync(string orgId, string packageFileName)
        {
            var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, orgId);
            // This matches the nested Metadata.FileName. FileName is not part of a unique index,
            // so when several packages match, FirstOrDefault returns one of them.
            var filter = Builders<PackageModel>.Filter.Eq(MongoMetadataFileName, packageFileName);
            return await _packageCollection.Find(orgFilter & filter).FirstOrDefaultAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Inserts a package into the database handling the situation where multiple async
        /// requests are trying to insert the same package into the same feed concurrently.
        /// </summary>
        /// <param name="package">Package to add to the database</param>
        /// <returns>The inserted package, or the already stored package if it was added concurrently</returns>
        /// <remarks>
        /// If the insert fails due to a concurrent add, a duplicate key exception is thrown with code 11000.
        /// In that case the already added package is read back and returned.
        /// </remarks>
        public async Task<PackageModel> InsertPackageHandleConcurrentAdd(PackageModel package)
        {
            try
            {
                await _packageCollection.InsertOneAsync(package).ConfigureAwait(false);
            }
            catch (MongoWriteException e)
            {
                // A duplicate key here comes from the unique (OrgId, Uri) index, meaning another
                // request stored the same package first. The stored copy is returned instead of
                // the argument, so callers use its Id.
                if (e.WriteError != null && e.WriteError.Code == MongoDuplicateKeyErrorCode)
                {
                    // Duplicate key exception, return the already stored package
                    var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, package.OrgId);
                    var filter = Builders<PackageModel>.Filter.Eq(MongoUri, package.Uri);
                    // The stored package is looked up by the same key the index enforces, so the
                    // document that caused the conflict is found.
                    return await _packageCollection.Find(orgFilter & filter).FirstOrDefaultAsync().ConfigureAwait(false);
                }

                throw;
            }

            return package;
        }

        public async Task<PackageModel> UpdatePackage(PackageModel package, PackageEntryMetadataModel metadata, string fileId)
        {
            var orgFilter = Builders<PackageModel>.Filter.Eq(MongoOrgId, package.OrgId);
            var filter = Builders<PackageModel>.Filter.Eq(MongoId, ToObjectId(package.Id));
            // Metadata and FileId are replaced as a whole, and LastUpdated is bumped by
            // AddTimestampUpdate.
            var update = Builders<PackageModel>.Update.Set(MongoMetadata, metadata).Set(MongoFileId, fileId).AddTimestampUpdate();
            await _packageCollection.UpdateOneAsync(orgFilter & filter, update).ConfigureAwait(false);
            // The package is read back so the result shows the stored fields. It is null when no
            // package matched the id and organization.
            return await _packageCollection.Find(orgFilter & filter).FirstOrDefaultAsync().ConfigureAwait(false);
        }

        #endregion
    }
}
