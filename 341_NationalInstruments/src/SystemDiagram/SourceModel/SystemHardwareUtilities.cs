using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Utility methods for <see cref="SystemHardware" />.
    /// </summary>
    internal static class SystemHardwareUtilities
    {
        /// <summary>
        /// Gets the slot at the specified index.
        /// </summary>
        /// <param name="chassis">The chassis.</param>
        /// <param name="index">The index.</param>
        /// <returns>The slot at the specified index.</returns>
        public static SystemHardwareDiagram SlotAt(SystemHardware chassis, int index)
        {
            // ElementAt throws when index is past the last static slot; group slots are not
            // counted in the index.
            return chassis.StaticSlots().ElementAt(index);
        }

        /// <summary>
        /// Gets the content of the slot.
        /// </summary>
        /// <param name="slot">The slot diagram.</param>
        /// <returns>The chassis or module inside the slot.</returns>
        public static SystemHardware SlotContent(SystemHardwareDiagram slot)
        {
            // Returns null for an empty slot; only the first hardware component is returned if
            // several are present.
            return slot.Components.OfType<SystemHardware>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the static slots for the specified chassis.
        /// </summary>
        /// <param name="chassis">The chassis.</param>
        /// <returns>Sequence of slots for the specified chassis.</returns>
        public static IEnumerable<SystemHardwareDiagram> StaticSlots(this SystemHardware chassis)
        {
            // Group diagrams are subtypes of SystemHardwareDiagram, so they are excluded here to
            // keep static slots separate from dynamic ones.
            return chassis.NestedDiagrams.OfType<SystemHardwareDiagram>().NotOfType<SystemHardwareGroupDiagram,SystemHardwareDiagram>();
        }

        /// <summary>
        /// Gets the static slot contents for the specified chassis.
        /// </summary>
        /// <param name="chassis">The chassis.</param>
        /// <returns>Sequence of modules inside the slots in the chassis.</returns>
        public static IEnumerable<SystemHardware> StaticSlotContents(this SystemHardware chassis)
        {
            // Empty slots are dropped, so this sequence can be shorter than StaticSlots and its
            // positions need not match slot indices.
            return chassis.StaticSlots().Select(SlotContent).WhereNotNull();
        }

        /// <summary>
        /// Gets the dynamic slots for the specified chassis.
        /// </summary>
        /// <param name="desktopChassis">The desktop chassis.</param>
        /// <returns>Sequence of slots (which are instances of <see cref="SystemHardwareGroupDiagram" />) for the specified chassis.</returns>
        public static IEnumerable<SystemHardware> DynamicSlotContents(this SystemHardware desktopChassis)
        {
            // Every hardware component in every group diagram is returned, so a single dynamic
            // slot can contribute several modules.
            return desktopChassis.NestedDiagrams.OfType<SystemHardwareGroupDiagram>().SelectMany(slot => slot.Components).OfType<SystemHardware>();
        }

        /// <summary>
        /// Gets the module contents for the specified chassis.
        /// </summary>
        /// <param name="chassis">The chassis.</param>
        /// <returns>Sequence of modules inside slots in the chassis.</returns>
        public static IEnumerable<SystemHardware> Modules(this SystemHardware chassis)
        {
            // Static slot contents always come before dynamic ones in the result.
            return chassis.StaticSlotContents().Concat(chassis.DynamicSlotContents());
        }

        /// <summary>
        /// Finds the System Diagram's top level hardware.
        /// </summary>
        /// <param name="content">Tree to find root hardware.</param>
        /// <returns>Top level hardware of a System Diagram.</returns>
        public static SystemHardware FindRootLevelHardware(this ISystemDocumentContent content)
        {
            // Walks up from the content itself and stops at the first element owned by the root
            // diagram; returns null when that element is not SystemHardware or no such element
            // exists.
            return ((Element)content).GetSelfAndAncestors().FirstOrDefault(element => element.Owner is SystemDiagramRootDiagram) as SystemHardware;
        }
    }
}
