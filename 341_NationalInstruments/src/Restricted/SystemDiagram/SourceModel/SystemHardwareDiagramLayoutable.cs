using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Layouts <see cref="SystemHardwareDiagram"/>
    /// </summary>
    internal class SystemHardwareDiagramLayoutable : ILayoutable
    {
        private readonly SystemHardwareDiagram _diagram;

        /// <summary>
        /// Returns the layout policy.
        /// </summary>
        protected LayoutPolicy Policy { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagram">Associated diagram.</param>
        /// <param name="policy">Layout policy to use.</param>
        public SystemHardwareDiagramLayoutable(SystemHardwareDiagram diagram, LayoutPolicy policy)
        {
            Policy = policy;
            _diagram = diagram;
        }

        /// <summary>
        /// Returns the height of the header.
        /// </summary>
        public virtual float GetHeaderHeight() { return 0; }

        /// <summary>
        /// Returns the height of the footer.
        /// </summary>
        public virtual float GetFooterHeight() { return 0; }

        /// <summary>
        /// Layouts the diagram based on <see cref="LayoutableData"/>.
        /// </summary>
        /// <param name="layoutableData">Data describing the layout dynamics.</param>
        /// <returns>Returns the total height of this layoutable.</returns>        
        public float Layout(LayoutableData layoutableData)
        {
            // Hidden non-accessory diagrams collapse to zero height; hidden accessory slots keep
            // an adjustment so the accessory below still lines up.
            if (!_diagram.IsContentVisible)
            {
                if (!_diagram.IsAccessorySlot)
                {
                    _diagram.Height = 0;
                    return 0;
                }
                else
                {
                    // Accessory or last child of an accessory is hidden but was already laid out
                    // after the the parent handled the layout of an accessory group. We need
                    // to account for the extra height of any accessory groups above us as well as
                    // the extra 4 that we account for on the bottom of a visible accessory
                    var heightAdjustment = DiagramHeightAdjustmentIfLastAccessorySlot();
                    // The adjustment is 4 for the last visible accessory slot, 5 for others, 0 if
                    // none is visible, never below the minimum height.
                    _diagram.Height = Math.Max(_diagram.MinimumSize.Height, heightAdjustment); 
                    return _diagram.Height;
                }
            }

            // An accessory group diagram is hidden here and then takes no space; the owning
            // hardware skips it afterwards.
            if (LayoutableUtilities.IsAccessoryGroupDiagram(_diagram))
            {
                // If the parent accessory is hidden go to next
                _diagram.IsContentVisible = false;
                _diagram.Height = 0;
                return 0;
            }

            _diagram.Left = LayoutLeftForNestedDiagram();
            // Top is the owning hardware's running height, so diagrams stack beneath the hardware
            // item and earlier diagrams.
            _diagram.Top = layoutableData.HardwareHeight;
            _diagram.Width = layoutableData.HardwareWidth;

            float totalHeight = GetHeaderHeight();

            foreach (var layoutable in GetLayoutableContent())
            {
                // Each child starts at the height accumulated so far; for example a 15 header and
                // a 25 leaf puts the next child at 40.
                var context = LayoutableData.CreateHardwareLayoutData(totalHeight, _diagram.Width, _diagram.AccessoryExtraWidth);
                totalHeight += layoutable.Layout(context);
            }

            totalHeight = LayoutHeightForNestedDiagram(totalHeight);
            // The returned height matches the height set on the diagram, which is
            // clamped to its minimum size.
            _diagram.Height = Math.Max(_diagram.MinimumSize.Height, totalHeight);

            return _diagram.Height;
        }

        private IEnumerable<ILayoutable> GetLayoutableContent()
        {
            // Content without a layoutable, such as plain nodes, is dropped and takes no height.
            return
                _diagram.Contents
                    .Select(x => LayoutableFactory.Create(x, Policy))
                    .WhereNotNull();
        }

        private float LayoutLeftForNestedDiagram()
        {
            if (LayoutableUtilities.IsResourceDiagramWithNoDefaultGroup(_diagram))
            {
                // We will be rendering an offset marker to accommodate, so adjust bounds
                return 4;
            }

            return 0;
        }

        private float LayoutHeightForNestedDiagram(float diagramHeight)
        {
            // Under 0.1 is treated as empty; the non-empty branch throws if no SystemHardware
            // component exists.
            if (diagramHeight < 0.1f && _diagram.SystemModelContent != null)
            {
                // If the diagram is empty (no resources), we can set the height to the size of the
                // default image. In cases where there is a default slot with a default group inside,
                // the height will be more than zero, but it won't be based on the size of the image.
                // In those situations, we use the default group to guess at the height of an empty
                // resource circle
                diagramHeight = _diagram.IsEmpty
                    ? SystemDocumentContentUtilities
                        .GetSystemHardwareContentService(_diagram)
                        .ItemHeight
                    : SystemDocumentContentUtilities
                        .GetSystemHardwareContentService(_diagram.Components
                            .OfType<SystemHardware>()
                            .First())
                        .ItemHeight;
            }

            // All accessory slots have a height that counts the bottom of the circle to the bottom of
            // the accessory and the lengths of the wires below. Therefore, the last one needs to account
            // for the extra 4 of height that nested hardware normally accounts for.
            if (_diagram.IsAccessorySlot)
            {
                diagramHeight += DiagramHeightAdjustmentIfLastAccessorySlot();
            }

            // Non-final embedded slots get 5 units of spacing below them; the last one relies on
            // the hardware's bottom spacing.
            if (LayoutableUtilities.IsEmbeddedSlot(_diagram, Policy) && !_diagram.IsLastNestedDiagram)
            {
                diagramHeight += 5;
            }

            diagramHeight += GetFooterHeight();
            return diagramHeight;
        }

        private float DiagramHeightAdjustmentIfLastAccessorySlot()
        {
            var parent = _diagram.OwningHardware;
            // Despite its name, this holds the last visible accessory slot of the owning hardware.
            var firstAccessorySlot = parent?.NestedDiagrams.OfType<SystemHardwareDiagram>()
                                           .Where(x => x.IsContentVisible)
                                           .LastOrDefault(x => x.IsAccessorySlot);
            if (firstAccessorySlot != null)
            {
                // Returns 4 when this diagram is that last slot, 5 for any other diagram of the
                // same hardware.
                return firstAccessorySlot == _diagram ? 4 : 5;
            }

            return 0;
        }

    }
}
