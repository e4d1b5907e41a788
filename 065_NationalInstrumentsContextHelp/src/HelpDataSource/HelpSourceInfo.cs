namespace NationalInstruments.ContextHelp.HelpDataSource
{
    /// <summary>
    /// This takes the location of help in the form of XML
    /// </summary>
    public struct HelpSourceInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HelpSourceInfo"/> struct.
        /// </summary>
        /// <param name="helpLocation">Contains the source for help documents</param>
        /// <param name="helpFormat">contains the content type of help document</param>
        /// <param name="helpId">contains the id used to located the element header</param>
        public HelpSourceInfo(string helpLocation, string helpFormat, string helpId)
            : this()
        {
            // The this() call above zeroes the struct first. Without it, a struct constructor
            // could not call these auto-property setters before every backing field is assigned.
            HelpLocation = helpLocation;
            HelpFormat = helpFormat;
            HelpId = helpId;
        }

        /// <summary>
        /// Gets or sets the help location.
        /// </summary>
        /// <value>
        /// The help location.
        /// </value>
        public string HelpLocation { get; set; }
        
        /// <summary>
        /// Gets or sets the help format.
        /// </summary>
        /// <value>
        /// The help format.
        /// </value>
        public string HelpFormat { get; set; }

        /// <summary>
        /// Gets or sets the help id.
        /// </summary>
        /// <value>
        /// The help id.
        /// </value>
        public string HelpId { get; set; }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the current <see cref="NationalInstruments.ContextHelp.HelpDataSource.HelpSourceInfo"/>.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with the current <see cref="NationalInstruments.ContextHelp.HelpDataSource.HelpSourceInfo"/>.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object"/> is equal to the current
        /// <see cref="NationalInstruments.ContextHelp.HelpDataSource.HelpSourceInfo"/>; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj is HelpSourceInfo)
            {
                var sourceInfo = (HelpSourceInfo)obj;
                // Ordinal, case-sensitive comparison of all three fields. This is stricter than
                // the factory's format match, which trims and ignores case.
                return HelpLocation == sourceInfo.HelpLocation && HelpFormat == sourceInfo.HelpFormat && HelpId == sourceInfo.HelpId;
            }
            // For null or any other type this falls to ValueType.Equals, which returns false for
            // an object of a different type.
            return base.Equals(obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// <see cref="System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="sourceInfo1">The source info1.</param>
        /// <param name="sourceInfo2">The source info2.</param>
        /// <returns>Returns true if both objects are equal, false otherwise</returns>
        public static bool operator ==(HelpSourceInfo sourceInfo1, HelpSourceInfo sourceInfo2)
        {
            // Compares by value through Equals. Two default instances with all fields null are
            // equal.
            return (sourceInfo1.Equals(sourceInfo2));
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="sourceInfo1">The source info1.</param>
        /// <param name="sourceInfo2">The source info2.</param>
        /// <returns>Returns true if both objects are not equal, false otherwise</returns>
        public static bool operator !=(HelpSourceInfo sourceInfo1, HelpSourceInfo sourceInfo2)
        {
            // Exact negation of ==, so the two operators never disagree.
            return (!sourceInfo1.Equals(sourceInfo2));
        }
    }
}
