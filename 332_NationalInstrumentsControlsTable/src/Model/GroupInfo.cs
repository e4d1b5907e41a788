namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Metadata about a group on a DataSource.
    /// </summary>
    public class GroupInfo
    {
        /// <summary>
        /// Gets the GroupDescription associated with the GroupInfo.
        /// </summary>
        public GroupDescription GroupDescription { get; private set; }

        /// <summary>
        /// The flag indicating whether or not a group is sorted.
        /// </summary>
        public bool IsSorted { get; set; }

        /// <summary>
        /// Creates a GroupInfo.
        /// </summary>
        /// <param name="groupDescription">The description of the group being concerned.</param>
        public GroupInfo(GroupDescription groupDescription)
        {
            // A new group starts unsorted, since IsSorted defaults to false.
            this.GroupDescription = groupDescription;
        }
    }
}
