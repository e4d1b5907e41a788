namespace NationalInstruments.Skyline.Salt.Repository
{
    using NationalInstruments.Skyline.DataStore.Providers.Mongo;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Groups;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Groups.Bson;

    /// <summary>
    /// MongoDB data provider for Groups
    /// </summary>
    internal class MongoGroupsDataProvider : MongoDataProvider<GroupEntry>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MongoGroupsDataProvider"/> class.
        /// </summary>
        /// <param name="context">Mongo Data Context.</param>
        /// <param name="jobsCollectionName">Jobs Collection Name.</param>
        internal MongoGroupsDataProvider(IMongoDataContext context, string jobsCollectionName) : base(context, jobsCollectionName, new GroupsBsonDataModelRegistrar())
        {
        }
    }
}
