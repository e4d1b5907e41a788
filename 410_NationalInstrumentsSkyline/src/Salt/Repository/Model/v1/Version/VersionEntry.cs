namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Version
{
    using System;

    /// <summary>
    /// Version Entry for use by the repository
    /// </summary>
    public class VersionEntry : ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VersionEntry"/> class.
        /// </summary>
        /// <param name="version">Version of the entry.</param>
        public VersionEntry(int version)
        {
            // Version is the only state, so a new entry built from the same number is a full copy.
            this.Version = version;
        }

        /// <summary>
        /// Gets or sets the Version
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Clone method for the veresion
        /// </summary>
        /// <returns>Version entry</returns>
        public object Clone()
        {
            // An int is a value type, so this clone shares nothing with the source.
            return new VersionEntry(this.Version);
        }
    }
}
