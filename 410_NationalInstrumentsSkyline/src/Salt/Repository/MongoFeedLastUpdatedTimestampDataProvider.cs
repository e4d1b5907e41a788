namespace NationalInstruments.Skyline.Salt.Repository
{
    using System.Linq.Expressions;
    using NationalInstruments.Skyline.DataStore.Core;
    using NationalInstruments.Skyline.DataStore.Providers.Mongo;
    using NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed;

    /// <summary>
    /// Implements a Feed Last Updated Timestamp data provider.
    /// </summary>
    internal class MongoFeedLastUpdatedTimestampDataProvider : MongoDataProvider<FeedLastUpdatedTimestampEntry>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MongoFeedLastUpdatedTimestampDataProvider"/> class.
        /// </summary>
        /// <param name="context">The mongo data context.</param>
        /// <param name="jobsCollectionName">The name of the collection where feed last updated timestamp are stored.</param>
        internal MongoFeedLastUpdatedTimestampDataProvider(IMongoDataContext context, string jobsCollectionName)
            : base(context, jobsCollectionName, new Model.v2.Feed.Bson.FeedLastUpdatedTimestampBsonDataModelRegistrar())
        {
        }
    }
}
