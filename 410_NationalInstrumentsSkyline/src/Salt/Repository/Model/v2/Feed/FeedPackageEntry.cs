namespace NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed
{
    using System;

    /// <summary>
    /// Contains information about a package and the feed it belongs to.
    /// </summary>
    public class FeedPackageEntry : ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeedPackageEntry"/> class.
        /// </summary>
        /// <param name="uri">A URI to the feed.</param>
        /// <param name="package">A package entry.</param>
        public FeedPackageEntry(string uri, PackageEntry package)
        {
            Uri = uri;
            Package = package;
        }

        /// <summary>
        /// Uri of the feed
        /// </summary>
        public string Uri { get; set; }

        /// <summary>
        /// Package information
        /// </summary>
        public PackageEntry Package { get; set; }

        /// <summary>
        /// Clone method.
        /// </summary>
        /// <returns>Cloned object.</returns>
        public object Clone()
        {
            return new FeedPackageEntry(Uri, Package);
        }
    }
}
