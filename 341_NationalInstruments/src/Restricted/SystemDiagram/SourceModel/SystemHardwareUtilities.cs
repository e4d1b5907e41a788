using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Helpers to aide in debugging chassis, slots, and modules.
	/// </summary>
	internal static class SystemHardwareUtilities
	{
		/// <summary>
		/// Gets the static slot at the specified index on the specified chassis.
		/// </summary>
		/// <param name="chassis">The chassis.</param>
		/// <param name="index">The specified index.</param>
		/// <returns>The slot.</returns>
		public static SystemHardwareDiagram SlotAt(SystemHardware chassis, int index)
		{
			// ElementAt throws when index is at or past the number of static slots.
			return chassis.StaticSlots().ElementAt(index);
		}

		/// <summary>
		/// Gets the module at the specified slot.
		/// </summary>
		/// <param name="slot">The slot.</param>
		/// <returns>The module, or null if the slot is empty.</returns>
		public static SystemHardware SlotContent(SystemHardwareDiagram slot)
		{
			// Only the first SystemHardware counts; a slot with none yields null.
			return slot.Components.OfType<SystemHardware>().FirstOrDefault();
		}

		/// <summary>
		/// Gets the collection of static slots on the specified chassis.
		/// </summary>
		/// <param name="chassis">The chassis in question.</param>
		/// <returns>The list of statically created slots.</returns>
		public static IEnumerable<SystemHardwareDiagram> StaticSlots(this SystemHardware chassis)
		{
			// Group diagrams derive from SystemHardwareDiagram, so they must be excluded to keep
			// only static slots.
			return chassis.NestedDiagrams.OfType<SystemHardwareDiagram>().NotOfType<SystemHardwareGroupDiagram, SystemHardwareDiagram>();
		}

		/// <summary>
		/// Gets the collection of modules on the specified chassis' static slots.
		/// </summary>
		/// <param name="chassis">The chassis in question.</param>
		/// <returns>The list of modules on the chassis' static slots.</returns>
		public static IEnumerable<SystemHardware> StaticSlotContents(this SystemHardware chassis)
		{
			return chassis.StaticSlots()
				.Select(SlotContent)
				.WhereNotNull();
		}

		/// <summary>
		/// Gets the collection of modules in the specified chassis' dynamic slots.
		/// </summary>
		/// <returns>The list of modules on the chassis' dynamic slots.</returns>
		public static IEnumerable<SystemHardware> DynamicSlotContents(this SystemHardware desktopChassis)
		{
			var dynamicSlots = desktopChassis.NestedDiagrams.OfType<SystemHardwareGroupDiagram>();
			// A dynamic slot can hold several modules, so all of them are flattened.
			return dynamicSlots.SelectMany(slot => slot.Components).OfType<SystemHardware>();
		}

		/// <summary>
		/// Gets the collection of modules on the specified chassis.
		/// </summary>
		/// <param name="chassis">The chassis.</param>
		/// <returns>The list of modules.</returns>
		public static IEnumerable<SystemHardware> Modules(this SystemHardware chassis)
		{
			// Static slot modules come first, then dynamic ones.
			return chassis.StaticSlotContents().Concat(chassis.DynamicSlotContents());
		}

		/// <summary>
		/// Gets the first system model parent of the specified <see cref="ISystemDocumentContent" />.
		/// </summary>
		/// <param name="content">The SystemChildDiagram whose chassis you seek.</param>
		/// <returns>The first ancestor of the specified content that is on the root diagram.</returns>
		public static SystemHardware FindRootLevelHardware(this ISystemDocumentContent content)
		{
				// Throws if content is not an Element; returns null if no ancestor sits on the
				// root diagram or that ancestor is not SystemHardware.
				return ((Element)content).GetSelfAndAncestors()
				.FirstOrDefault(element=>element.Owner is SystemDiagramRootDiagram)as SystemHardware;
		}
	}
}
