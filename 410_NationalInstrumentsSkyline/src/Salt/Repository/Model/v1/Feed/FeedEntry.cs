namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Feed
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Class for the feed entry and the packages it supports
    /// </summary>
    public class FeedEntry : ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeedEntry"/> class
        /// </summary>
        /// <param name="uri"> The Uri</param>
        /// <param name="packages"> list of packages that a particular feed contains</param>
        public FeedEntry(string uri, List<PackageEntry> packages)
        {
            // The list is stored by reference, not copied.
            this.Uri = uri;
            this.Packages = packages;
        }

        /// <summary>
        /// Gets or sets Uri
        /// </summary>
        public string Uri { get; set; }
        
        /// <summary>
        /// Gets or sets packages
        /// </summary>
        public List<PackageEntry> Packages { get; set; }

        /// <summary>
        /// Clone method for the feed entry
        /// </summary>
        /// <returns>The clone</returns>
        public object Clone()
        {
            // The clone shares the Packages list with the source, so adding or removing packages
            // on one shows in both.
            return new FeedEntry(this.Uri, this.Packages);
        }
    }
}
