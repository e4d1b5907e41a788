namespace NationalInstruments.Skyline.Salt.Repository
{
    using System;
    using System.Linq.Expressions;
    using NationalInstruments.Skyline.DataStore.Core;
    using NationalInstruments.Skyline.DataStore.Providers.Mongo;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Version;

    /// <summary>
    /// Implements a version data provider.
    /// </summary>
    internal class MongoVersionDataProvider : MongoDataProvider<VersionEntry>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MongoVersionDataProvider"/> class.
        /// </summary>
        /// <param name="context">The mongo data context.</param>
        /// <param name="collectionName">The name of the collection where the DB version is stored.</param>
        public MongoVersionDataProvider(IMongoDataContext context, string collectionName)
            : base(context, collectionName, new Model.v1.Version.Bson.VersionBsonDataModelRegistrar())
        {
        }
    }
}
