/*
 * Static predicates that classify hardware diagrams and slots during layout.
 */
using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
   internal sealed class LayoutableUtilities
   {
      /// <summary>
      /// True only for a visible top-level port or software group whose owning hardware has
      /// resources in a non-default group.
      /// </summary>
      public static bool IsResourceDiagramWithNoDefaultGroup(SystemHardwareDiagram diagram)
         => diagram.IsContentVisible &&
            diagram.NestLevel == 0 &&
            diagram.OwningHardware.HasResourcesWithNonDefaultGroup &&
            (diagram.IsPortGroup || diagram.IsSoftwareGroup);

      public static bool HasVisibleGroupAddButton(SystemHardwareDiagram diagram) => diagram.IsContentVisible && diagram is SystemHardwareGroupDiagram && diagram.ShouldShowAddButton && !diagram.IsSlot && !diagram.HasDynamicSlot;

      /// <summary>
      /// A non-accessory slot is embedded when it is nested, or when it is at top level and the
      /// policy has no root border treatment.
      /// </summary>
      public static bool IsEmbeddedSlot(SystemHardwareDiagram diagram, LayoutPolicy policy) => diagram.IsSlot && !diagram.IsAccessorySlot && (diagram.NestLevel > 0 || !policy.HasRootBorderTreatment);

      public static bool IsAccessoryGroupDiagram(SystemHardwareDiagram diagram) => diagram is SystemHardwareGroupDiagram && diagram.OwningHardware.IsAccessory;
   }
}
