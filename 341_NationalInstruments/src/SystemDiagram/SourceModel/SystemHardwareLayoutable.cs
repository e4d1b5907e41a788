using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Computes the height of a hardware node and its nested group diagrams, and places nested
    /// hardware inside its parent.
    /// </summary>
    internal class SystemHardwareLayoutable : ILayoutable
    {
        protected SystemHardware Hardware { get; }
        protected LayoutPolicy Policy { get; }

        public SystemHardwareLayoutable(SystemHardware hardware, LayoutPolicy policy)
        {
            Hardware = hardware;
            Policy = policy;
        }

        /// <inheritdoc/>
        public float Layout(LayoutableData layoutableData)
        {
            return LayoutCore(layoutableData);
        }

        protected virtual float LayoutCore(LayoutableData layoutableData)
        {
            if (!Hardware.IsContentVisible)
            {
                // Hidden content is laid out by the visibility service when there is one;
                // otherwise it takes no height.
                return Hardware.SystemModelContent.QueryService<ISystemDiagramContentVisibilityService>().FirstOrDefault()?.LayoutHiddenContent(Hardware, layoutableData) ?? 0.0f;
            }

            if (Hardware.IsStackedTreeNode)
            {
                // Since this is stacked within a tree node, we defer to the parent tree node to do all of the layout computation
                return Hardware.Height;
            }

            float height = Hardware.ItemHeight;
            float extraSpaceOnBottom = 0;

            var nestedSystemHardwareDiagrams = Hardware.NestedDiagrams.OfType<SystemHardwareDiagram>().ToList();

            // The 5 extra for non-default resource groups takes priority: when it applies, the
            // bottom padding is not added.
            if (Hardware.HasResourcesWithNonDefaultGroup)
            {
                height += 5.0f;
            }
            else if (NeedsExtraSpaceOnBottom(nestedSystemHardwareDiagrams))
            {
                extraSpaceOnBottom = 4.0f;
            }

            if (Hardware.NestLevel > 0)
            {
                LayoutWidthForNestedHardware(layoutableData.ParentWidth, layoutableData.TotalAccessorySlotLabelWidth);
                // Only nested hardware is positioned here; the root keeps its own position.
                Hardware.Top = layoutableData.TopOffset;
            }


            foreach (var nestedDiagram in nestedSystemHardwareDiagrams)
            {
                // We must lay out all of our children within our layout width (which is the width of the parent + our horizontal padding) and
                // the height of the parent - our item height
                var nestedLayoutableData = LayoutableData.CreateDiagramLayoutData(layoutableData.ParentWidth, height, System.Math.Max(Hardware.MinimumSize.Width, Hardware.Width));
                // The layout has to run even for a diagram that is then skipped, so its own size
                // is still updated.
                var childHeight = LayoutableFactory.Create(nestedDiagram, Policy).Layout(nestedLayoutableData);

                if (ShouldSkipDiagramLayout(nestedDiagram))
                {
                    continue;
                }

                if (LayoutableUtilities.IsResourceDiagramWithNoDefaultGroup(nestedDiagram))
                {
                    height += 5.0f;
                }

                // For example an item height of 35 with two children of 40, one with a visible add
                // button, gives 35 + 40 + 40 + 3 = 118 before the footer.
                height += childHeight;

                // Some additional padding is applied if group has visible add buttons.
                if (LayoutableUtilities.HasVisibleGroupAddButton(nestedDiagram))
                {
                    height += 3.0f;
                }
            }

            var footerHeight = ComputeFooterHeight(extraSpaceOnBottom);

            // The minimum height always wins over the computed height.
            Hardware.Height = System.Math.Max(Hardware.MinimumSize.Height, height + footerHeight);
            return Hardware.Height;
        }

        private void LayoutWidthForNestedHardware(float parentWidth, float totalAccessoryLabelWidth)
        {
            if (Hardware.IsAccessory)
            {
                // Accessories start after the slot labels and end 7 short of the parent's right
                // edge.
                Hardware.Left = totalAccessoryLabelWidth;
                const float paddingFromDevice = 7f;
                var width = parentWidth - Hardware.Left - paddingFromDevice;
                Hardware.Width = System.Math.Max(Hardware.MinimumSize.Width, width);

                return;
            }

            // Direct children of a bordered root get a 2 inset on each side; all others get 5. A
            // parent width of 100 gives widths of 96 and 90 respectively.
            if (Hardware.NestLevel == 1 && Policy.HasRootBorderTreatment && !LayoutableUtilities.IsResourceDiagramWithNoDefaultGroup((SystemHardwareDiagram)Hardware.Owner))
            {
                const float diagramPadding = 2f;
                Hardware.Left = diagramPadding;
                Hardware.Width = System.Math.Max(Hardware.MinimumSize.Width, parentWidth - diagramPadding - diagramPadding); // Padding inset on both sides
            }
            else
            {
                const float paddingFromDevice = 5f;
                Hardware.Left = paddingFromDevice;
                Hardware.Width = System.Math.Max(Hardware.MinimumSize.Width, parentWidth - paddingFromDevice - paddingFromDevice); // Padding inset on both sides
            }
        }

        private static bool ShouldSkipDiagramLayout(SystemHardwareDiagram diagram)
        {
            // This can happen when the accessory group diagram is not visible but one or more terminals has visible but unloaded
            // resources inside of it.
            return !diagram.IsContentVisible && LayoutableUtilities.IsAccessoryGroupDiagram(diagram);
        }

        private float ComputeFooterHeight(float extraSpaceOnBottom)
        {
            // Nodes with no nested diagrams and accessories get no footer at all.
            return Hardware.NestedDiagrams.Any() is false || Hardware.IsAccessory ? 0f : Hardware.BottomSpacing + extraSpaceOnBottom;
        }

        private bool NeedsExtraSpaceOnBottom(IEnumerable<SystemHardwareDiagram> nestedDiagrams)
        {
            return nestedDiagrams.Any(x => x.IsPortGroup || x.IsSoftwareGroup || LayoutableUtilities.IsEmbeddedSlot(x, Policy));
        }
    }
}
