namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Utility methods for layoutables.
    /// </summary>
    internal class LayoutableUtilities
    {
        /// <summary>
        /// Returns true if the diagram is a resource diagram with non-default group.
        /// </summary>
        /// <param name="diagram">Diagram to evaluate.</param>
        public static bool IsResourceDiagramWithNoDefaultGroup(SystemHardwareDiagram diagram)
        {
            // Only top level visible port or software groups on hardware with non-default resource
            // groups qualify; nested diagrams never do.
            return diagram.IsContentVisible &&
                   diagram.NestLevel == 0 &&
                   diagram.OwningHardware.HasResourcesWithNonDefaultGroup &&
                   (diagram.IsPortGroup || diagram.IsSoftwareGroup);
        }

        /// <summary>
        /// Returns true if the diagram is a visible group diagram (otherwise add-button doesn't count).
        /// </summary>
        /// <param name="diagram">Diagram to evaluate.</param>
        public static bool HasVisibleGroupAddButton(SystemHardwareDiagram diagram)
        {
            // Slots and diagrams with a dynamic slot never count as having a visible group add
            // button.
            return diagram.IsContentVisible && 
                   (diagram is SystemHardwareGroupDiagram) &&
                   diagram.ShouldShowAddButton &&
                   !diagram.IsSlot && 
                   !diagram.HasDynamicSlot;
        }

        /// <summary>
        /// Returns true if the diagram is an embedded slot.
        /// </summary>
        /// <param name="diagram">Diagram to evaluate.</param>
        /// <param name="policy">Layout policy.</param>
        public static bool IsEmbeddedSlot(SystemHardwareDiagram diagram, LayoutPolicy policy)
        {
            // Accessory slots are never embedded; a root level slot counts only when the root has
            // no border treatment.
            return diagram.IsSlot && 
                   !diagram.IsAccessorySlot &&
                   (diagram.NestLevel > 0 || !policy.HasRootBorderTreatment);
        }

        public static bool IsAccessoryGroupDiagram(SystemHardwareDiagram diagram)
        {
            // Throws if OwningHardware is null for a group diagram.
            return (diagram is SystemHardwareGroupDiagram) && diagram.OwningHardware.IsAccessory;
        }
    }
}
