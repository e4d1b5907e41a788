namespace NationalInstruments.Skyline.Salt.Repository
{
    using NationalInstruments.Skyline.DataStore.Providers.Mongo;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs.Bson;

    /// <summary>
    /// MongoDB data provider for Jobs
    /// </summary>
    internal class MongoJobsDataProvider : MongoDataProvider<JobEntry>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MongoJobsDataProvider"/> class.
        /// </summary>
        /// <param name="context">Mongo Data Context.</param>
        /// <param name="jobsCollectionName">Jobs Collection Name.</param>
        internal MongoJobsDataProvider(IMongoDataContext context, string jobsCollectionName) : base(context, jobsCollectionName, new JobsBsonDataModelRegistrar()) 
        {
        }
    }
}
