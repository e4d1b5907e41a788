namespace NationalInstruments.Skyline.Salt.Repository
{
    using System.Linq.Expressions;
    using NationalInstruments.Skyline.DataStore.Core;
    using NationalInstruments.Skyline.DataStore.Providers.Mongo;
    using NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed;

    /// <summary>
    /// Implements a feed data provider.
    /// </summary>
    internal class MongoFeedDataProvider : MongoDataProvider<FeedPackageEntry>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MongoFeedDataProvider"/> class.
        /// </summary>
        /// <param name="context">The mongo data context.</param>
        /// <param name="jobsCollectionName">The name of the collection where feeds are stored.</param>
        internal MongoFeedDataProvider(IMongoDataContext context, string jobsCollectionName)
            : base(context, jobsCollectionName, new Model.v2.Feed.Bson.FeedBsonDataModelRegistrar())
        {
        }
    }
}
