using System.Collections.Generic;
using System.Xml.Serialization;

namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// An individual update to make to an X3Menu Menu Item
    /// </summary>
    public class UpdateMenuItem
    {
        /// <summary>
        /// Gets or sets the tag for the menu item you wish to update
        /// </summary>
        /// <value>
        /// The tag.
        /// </value>
        public string Tag { get; set; }

        /// <summary>
        /// Gets or sets whether or not the update sets the menu item as enabled
        /// </summary>
        /// <value>
        /// The is enabled nullable bool.
        /// </value>
        [XmlElement(IsNullable = true)]
        public bool? IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets whether or not the update sets the menu item as checked
        /// </summary>
        /// <value>
        /// The is checked nullable bool.
        /// </value>
        [XmlElement(IsNullable = true)]
        public bool? IsChecked { get; set; }

        /// <summary>
        /// Gets or sets whether or not the update sets the menu item as hidden
        /// </summary>
        /// <value>
        /// The is hidden nullable bool.
        /// </value>
        [XmlElement(IsNullable = true)]
        public bool? IsHidden { get; set; }
    }

    /// <summary>
    /// Represents a request to perform multiple updates to one or more X3 Menu Items.
    /// </summary>
    public class BatchUpdateMenuItemRequest : LauncherRequest
    {
        /// <summary>
        /// Represents a list of individual updates that the app shell will perform. 
        /// </summary>
        /// <value>
        /// The updates.
        /// </value>
        public List<UpdateMenuItem> Updates { get; set; }
    }
}
