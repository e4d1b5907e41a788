namespace NationalInstruments.Skyline.Salt.Repository
{
    using NationalInstruments.Skyline.DataStore.Providers.Mongo;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions.Bson;

    /// <summary>
    /// MongoDB data provider for Minions
    /// </summary>
    public class MongoMinionsDataProvider : MongoDataProvider<MinionEntry>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MongoMinionsDataProvider"/> class.
        /// </summary>
        /// <param name="context">Mongo Data Context.</param>
        /// <param name="minionsCollectionName">Minions Collection Name.</param>
        public MongoMinionsDataProvider(IMongoDataContext context, string minionsCollectionName) : base(context, minionsCollectionName, new MinionsBsonDataModelRegistrar())
        {
        }
    }
}
