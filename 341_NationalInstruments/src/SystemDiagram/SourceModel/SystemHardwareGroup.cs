namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Describes a group in the hardware view.
    /// </summary>
    public class SystemHardwareGroup
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SystemHardwareGroup"/> with a weight that places it in the middle of the hardware view.
        /// </summary>
        public SystemHardwareGroup(string uniqueId, string name) : this(uniqueId, name, 0.5)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SystemHardwareGroup"/> with the given weight.
        /// </summary>
        public SystemHardwareGroup(string uniqueId, string name, double weight) : this(uniqueId, name, weight, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SystemHardwareGroup"/> with a palette icon.
        /// </summary>
        public SystemHardwareGroup(string uniqueId, string name, double weight, string paletteIconPath)
            : this(uniqueId, name, weight, paletteIconPath, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SystemHardwareGroup"/> belonging to a parent group.
        /// </summary>
        public SystemHardwareGroup(string uniqueId, string name, double weight, string paletteIconPath, SystemHardwareGroup parentGroup)
            : this(uniqueId, name, weight, paletteIconPath, parentGroup, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="SystemHardwareGroup"/>.
        /// </summary>
        public SystemHardwareGroup(string uniqueId, string name, double weight, string paletteIconPath, SystemHardwareGroup parentGroup, bool shouldHideName)
        {
            // No argument is checked here, so a null id or name and a weight outside 0 to 1 are
            // stored as given; every constructor overload ends up at this one.
            UniqueId = uniqueId;
            Name = name;
            Weight = weight;
            PaletteIconPath = paletteIconPath;
            ParentGroup = parentGroup;
            ShouldHideName = shouldHideName;
        }

        /// <summary>
        /// Unique identifier for the group.
        /// </summary>
        public string UniqueId { get; }

        /// <summary>
        /// Name of the group which appears in the view.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Weight of the group which determines how close the groups is to the hardware affected (range 0-1).
        /// </summary>
        public double Weight { get; }

        /// <summary>
        /// Relative path to the icon in the device's files
        /// </summary>
        public string PaletteIconPath { get; }

        /// <summary>
        /// Parent group if this group belongs to a parent group yet, null otherwise
        /// </summary>
        public SystemHardwareGroup ParentGroup { get; }

        /// <summary>
        /// Indicates if the group name should be hidden
        /// </summary>
        public bool ShouldHideName { get; }

        /// <summary>
        /// Returns a description of the group with its unique identifier and, when it differs, its name.
        /// </summary>
        /// <returns>A description of the group.</returns>
        public override string ToString()
        {
            // The name is shown only when it adds something: a group built with the same id and
            // name, or with a null or empty name, prints just the id.
            if (Name != UniqueId && !string.IsNullOrEmpty(Name))
            {
                // For example id "Clocks" with name "System Clocks" gives: SystemHardwareGroup
                // Clocks "System Clocks".
                return $"{nameof(SystemHardwareGroup)} {UniqueId} \"{Name}\"";
            }
            return $"{nameof(SystemHardwareGroup)} {UniqueId}";
        }
    }
}
