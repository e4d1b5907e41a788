namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions
{
    using System;

    /// <summary>
    /// Class representing the minion entry
    /// </summary>
    public class MinionEntry : ICloneable
    {
        /// <summary>
        /// Gets or sets the Id of the entry
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the alias
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// Gets or sets the timestamp of when created
        /// </summary>
        public DateTime CreatedTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the timestamp of when the entry last updated.
        /// </summary>
        public DateTime LastUpdatedTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the connected
        /// </summary>
        public MinionConnection Connected { get; set; }
        
        /// <summary>
        /// Gets or sets the activation
        /// </summary>
        public MinionActivation Activation { get; set; }

        /// <summary>
        /// Gets or sets the grain collection
        /// </summary>
        public MinionDictionaryDataProperty Grains { get; set; }

        /// <summary>
        /// Gets or sets the system api collection
        /// </summary>
        public MinionObjectListDataProperty SysApi { get; set; }

        /// <summary>
        /// Gets or sets the collection of packages
        /// </summary>
        public MinionPackagesDataProperty Packages { get; set; }

        /// <summary>
        /// Gets or sets the collection of feeds
        /// </summary>
        public MinionDictionaryDataProperty Feeds { get; set; }

        /// <summary>
        /// Gets or sets the keywords of the minion
        /// </summary>
        public MinionStringListDataProperty Keywords { get; set; }

        /// <summary>
        /// Gets or sets the properties of the minion
        /// </summary>
        public MinionProperties Properties { get; set; }
        
        /// <summary>
        /// Gets or sets the Groups of the minion
        /// </summary>
        public MinionStringListDataProperty Groups { get; set; }
        
        /// <inheritdoc/>
        public override string ToString()
        {
            // Only Id is printed, so two entries with the same Id and different contents look
            // identical in logs.
            return "id:" + this.Id;
        }

        /// <summary>
        /// Clone method for the minion entry
        /// </summary>
        /// <returns>Clone of the entry</returns>
        public object Clone()
        {
            // This is a shallow copy: every property object is shared with the source, so editing
            // Grains.Data or Packages.Data on the clone also changes the original. Replace a
            // property object instead of mutating it.
            return new MinionEntry
            {
                Id = this.Id,
                Alias = this.Alias,
                CreatedTimestamp = this.CreatedTimestamp,
                LastUpdatedTimestamp = this.LastUpdatedTimestamp,
                Connected = this.Connected,
                Activation = this.Activation,
                Grains = this.Grains,
                SysApi = this.SysApi,
                Packages = this.Packages,
                Feeds = this.Feeds,
                Keywords = this.Keywords,
                Properties = this.Properties,
                Groups = this.Groups
            };
        }
    }
}
