using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Use this class to store show/hide info that will be displayed in the ribbon
    /// </summary>
    public class ShowHideInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShowHideInfo"/> class.
        /// </summary>
        /// <param name="properties">A variable containing info on the properties that should be shown in the ribbon</param>
        /// <param name="showLabelCheck">Initial value for the Show Label checkbox</param>
        public ShowHideInfo(IList<PropertyInfoAndModelValueEntry> properties, bool showLabelCheck)
        {
            // The list is kept by reference, so later changes made through the caller's list show
            // up here. IsEmpty is true only when the list has no entries and ShowLabelCheck is
            // false. A null list makes IsEmpty throw.
            VisibilityProperties = properties;
            ShowLabelCheck = showLabelCheck;
        }

        /// <summary>
        /// Gets a list of PropertyInfoAndModelValueEntries that this info contains
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public IList<PropertyInfoAndModelValueEntry> VisibilityProperties { get; set; }

        /// <summary>
        /// Gets or sets the initial value of the Show Label checkbox
        /// </summary>
        public bool ShowLabelCheck { get; set; }

        /// <summary>
        /// Gets a value indicating whether or not this info contains any groups of information
        /// </summary>
        public bool IsEmpty { get { return (VisibilityProperties.Count == 0 && ShowLabelCheck == false); } }
    }
}
