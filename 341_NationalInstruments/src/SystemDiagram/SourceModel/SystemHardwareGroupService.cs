namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Service that declares a hardware view grouping for cabling/resource termination
    /// </summary>
    public class SystemHardwareGroupService : ISystemHardwareGroupService
    {
        /// <summary>
        /// Create a new SystemHardwareGroupService
        /// </summary>
        /// <param name="group">The group the SystemHardware represents</param>
        public SystemHardwareGroupService(SystemHardwareGroup group)
        {
            // Content reports its group through this service; the group diagram's parse fixup
            // reads it.
            Group = group;
        }

        /// <summary>
        /// Gets the group that the SystemHardware represents
        /// </summary>
        public SystemHardwareGroup Group { get; }
    }
}
