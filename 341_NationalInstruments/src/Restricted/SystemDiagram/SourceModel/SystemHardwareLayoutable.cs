using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Layouts <see cref="SystemHardware"/>
    /// </summary>
    internal class SystemHardwareLayoutable : ILayoutable
    {
        /// <summary>
        /// Associated element.
        /// </summary>
        protected SystemHardware Hardware { get; }

        /// <summary>
        /// Layouting policy.
        /// </summary>
        protected LayoutPolicy Policy { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="hardware">Associated hardware.</param>
        public SystemHardwareLayoutable(SystemHardware hardware, LayoutPolicy policy)
        {
            Hardware = hardware;
            Policy = policy;
        }

        /// <summary>
        /// Layouts the hardware based on <see cref="LayoutableData"/>.
        /// </summary>
        /// <param name="layoutableData">Data describing the layout dynamics.</param>
        /// <returns>Returns the total height of this layoutable.</returns>
        public float Layout(LayoutableData layoutableData)
        {
            return LayoutCore(layoutableData);
        }

        /// <summary>
        /// Customization point for the layouting.
        /// </summary>
        /// <param name="layoutableData">Data describing the layout dynamics.</param>
        /// <returns>Returns the total height of this layoutable.</returns>
        protected virtual float LayoutCore(LayoutableData layoutableData)
        {
            // Try to find the service associated with the content.
            // Value could be null in case of root nodes.
            if (!Hardware.IsContentVisible)
            {
                // Hidden hardware delegates to the first visibility service; with no service or
                // null content it takes 0 height.
                return Hardware.SystemModelContent
                    .QueryService<ISystemDiagramContentVisibilityService>()
                    .FirstOrDefault()?
                    .LayoutHiddenContent(Hardware, layoutableData) ?? 0;
            }

            var height = Hardware.ItemHeight;

            var nestedDiagrams = Hardware.NestedDiagrams.OfType<SystemHardwareDiagram>().ToList();

            var extraSpaceOnBottom = 0f;
            // Non-default resource groups add 5 to the height directly, and then no bottom space
            // from the else branch is added.
            if (Hardware.HasResourcesWithNonDefaultGroup)
            {
                height += 5;
            }
            else if (NeedsExtraSpaceOnBottom(nestedDiagrams))
            {
                // This is a workaround to increase hardware bounds to accommodate custom content size.
                extraSpaceOnBottom = 4;
            }

            // Only nested hardware is positioned; root hardware keeps its own left, top and width.
            if (Hardware.NestLevel > 0)
            {
                LayoutWidthForNestedHardware(layoutableData.ParentWidth, layoutableData.AccessoryExtraWidth);
                Hardware.Top = layoutableData.TopOffset;
            }

            // Any leaf content here will be skipped since SystemHardwareDiagram\SystemHardwareGroupDiagram only
            // layouts the diagrams contained in the hardware. The leaf\XNode added to group diagram will be layout
            // using the leaf's default layout by the AutoLayout module.

            foreach (var diagram in nestedDiagrams)
            {
                // Diagrams use the larger of minimum and current width, and start at the running
                // height, so each one stacks below the previous.
                LayoutableData layoutableDataDiagram = LayoutableData.CreateDiagramLayoutData(layoutableData.ParentWidth, height, Math.Max(Hardware.MinimumSize.Width, Hardware.Width));
                
                // If we set the layout policy on each diagram to be 'HasRootBorderTreatment', we end up 
                // cutting off the bottom of the diagrams, because there is already padding at the bottom.
                // The bottom of diagrams is from last resource to bottom of the diagram.
                var diagramHeight = LayoutableFactory.Create(diagram, Policy).Layout(layoutableDataDiagram);

                // After layout, an accessory group is hidden, so this skips it and it adds no
                // height.
                if (ShouldSkipLayoutingDiagram(diagram))
                {
                    continue;
                }

                if (LayoutableUtilities.IsResourceDiagramWithNoDefaultGroup(diagram))
                {
                    height += 5;
                }
                
                height += diagramHeight;

                if (LayoutableUtilities.HasVisibleGroupAddButton(diagram))
                {
                    height += 3; // bottom spacing before add components button
                }
            }

            var bottomOffset = ComputeFooterHeight(extraSpaceOnBottom);
            // For example item height 40, one diagram of 30, bottom spacing 6 and extra 4 give 80
            // unless the minimum height is larger.
            Hardware.Height = Math.Max(Hardware.MinimumSize.Height, height + bottomOffset);
            return Hardware.Height;
        }

        private void LayoutWidthForNestedHardware(float parentWidth, float accessoryExtraWidth)
        {
            float extraWidth;
            if (Hardware.IsAccessory)
            {
                // Accessories sit 140 units in plus the accessory extra width, with 7 units kept
                // on the right.
                Hardware.Left = 140 + accessoryExtraWidth;
                extraWidth = parentWidth - Hardware.Left - 7;
            }
            else if (Hardware.NestLevel == 1 && 
                     Policy.HasRootBorderTreatment && 
                     !LayoutableUtilities.IsResourceDiagramWithNoDefaultGroup((SystemHardwareDiagram)Hardware.Owner))
            {
                Hardware.Left = 2;
                // Under a bordered root, first level hardware uses 2 unit margins: a parent width
                // of 100 gives width 96.
                extraWidth = parentWidth - 2 - 2;
            }
            else
            {
                Hardware.Left = 5;
                extraWidth = parentWidth - 10;
            }

            // Width never drops below the minimum, so narrow parents can be overrun.
            Hardware.Width = Math.Max(Hardware.MinimumSize.Width, extraWidth);
        }

        private static bool ShouldSkipLayoutingDiagram(SystemHardwareDiagram diagram)
        {
            return !diagram.IsContentVisible && LayoutableUtilities.IsAccessoryGroupDiagram(diagram);
        }

        private float ComputeFooterHeight(float extraSpaceOnBottom)
        {
            // Just for optimization
            if (!Hardware.NestedDiagrams.Any() || Hardware.IsAccessory)
            {
                return 0f;
            }

            return Hardware.BottomSpacing + extraSpaceOnBottom;
        }

        private bool NeedsExtraSpaceOnBottom(IEnumerable<SystemHardwareDiagram> nestedDiagrams)
        {
            return nestedDiagrams.Any(x => x.IsPortGroup || x.IsSoftwareGroup || LayoutableUtilities.IsEmbeddedSlot(x, Policy));
        }
    }
}
