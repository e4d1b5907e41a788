using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides access to the information stored with a selection item.
    /// </summary>
    public class HardwareSelectionItemInfo
    {
        /// <summary>
        /// Each constructor sets just one of the three properties; the other two stay null, which
        /// tells a caller what kind of item was selected.
        /// </summary>
        internal HardwareSelectionItemInfo(string categoryName)
        {
            CategoryName = categoryName;
        }

        internal HardwareSelectionItemInfo(HardwareToTargetMapping mapping)
        {
            Mapping = mapping;
        }

        internal HardwareSelectionItemInfo(NonProjectHardwareItemInfo hardwareItem)
        {
            NonProjectHardwareItem = hardwareItem;
        }

        /// <summary>
        /// Returns the <see cref="HardwareToTargetMapping"/> information for the current selection
        /// </summary>
        public HardwareToTargetMapping Mapping
        {
            get; private set;
        }

        /// <summary>
        /// Returns the <see cref="SystemManagement.NonProjectHardwareItemInfo"/> information for the current selection
        /// </summary>
        internal NonProjectHardwareItemInfo NonProjectHardwareItem
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the category name for the current selection
        /// </summary>
        public string CategoryName
        {
            get;
            private set;
        }
    }
}
