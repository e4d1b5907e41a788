using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Lays out a hardware diagram's contents top to bottom and returns the height it consumes.
    /// </summary>
    internal class SystemHardwareDiagramLayoutable : ILayoutable
    {
        protected LayoutPolicy Policy { get; }
        public SystemHardwareDiagramLayoutable(SystemHardwareDiagram diagram, LayoutPolicy policy)
        {
            Policy = policy;
            _diagram = diagram;
        }
        public virtual float GetHeaderHeight()
        {
            return 0;
        }

        public virtual float GetFooterHeight()
        {
            return 0;
        }

        /// <summary>
        /// Diagram heights are never set below MinimumSize.Height, and the returned height matches the
        /// height set on the diagram.
        /// </summary>
        public float Layout(LayoutableData layoutableData)
        {
            if (!_diagram.IsContentVisible)
            {
                // Hidden diagrams take no space unless they are accessory slots.
                if (!_diagram.IsAccessorySlot)
                {
                    _diagram.Height = 0;
                    return 0;
                }

                var heightAdjustment = DiagramHeightAdjustmentIfLastAccessorySlot();
                // We don't want the height field to go negative.
                _diagram.Height = Math.Max(_diagram.MinimumSize.Height, heightAdjustment);
                return _diagram.Height;
            }

            if (LayoutableUtilities.IsAccessoryGroupDiagram(_diagram))
            {
                // Hide accessory group diagrams during layout
                _diagram.IsContentVisible = false;
                _diagram.Height = 0;
                return 0;
            }

            // Each child is laid out below the running height, with the header height as the first
            // offset.
            _diagram.Left = LayoutLeftForNestedDiagram();
            _diagram.Top = layoutableData.HardwareHeight;
            _diagram.Width = layoutableData.HardwareWidth;
            var height = GetHeaderHeight();
            foreach (var layoutable in GetLayoutableContent())
            {
                var innerLayoutableData =
                    LayoutableData.CreateHardwareLayoutData(height, _diagram.Width, _diagram.TotalAccessorySlotLabelWidth);

                height += layoutable.Layout(innerLayoutableData);
            }

            height = LayoutHeightForNestedDiagram(height);
            _diagram.Height = Math.Max(_diagram.MinimumSize.Height, height);
            return _diagram.Height;
        }

        private IEnumerable<ILayoutable> GetLayoutableContent()
        {
            var contents = (IEnumerable<ISystemDiagramContent>)_diagram.Contents;
            var comparer = _diagram.ContentsLayoutComparer;
            if (comparer != null)
            {
                // The ordering is only applied when the diagram supplies a comparer; otherwise the
                // contents keep their stored order.
                contents = contents.OrderBy(x => x, comparer);
            }
            // Contents without a layoutable are skipped and add no height.
            return contents.Select(x => LayoutableFactory.Create(x, Policy)).WhereNotNull();
        }

        private float LayoutLeftForNestedDiagram()
        {
            if (LayoutableUtilities.IsResourceDiagramWithNoDefaultGroup(_diagram))
            {
                //The createage in a hardware goes upto 8 pixels. four on the left and four on the right.
                return 4;
            }

            return 0;
        }

        private float LayoutHeightForNestedDiagram(float diagramHeight)
        {
            // Below 0.1 the height counts as empty. The item height of the first contained
            // hardware is used, or of the diagram itself when there is none.
            if (diagramHeight < .1 && _diagram.SystemModelContent != null)
            {
                //For empty inline modules it must use the item height so that it doesn't squish the empty module.
                diagramHeight = SystemDocumentContentUtilities.GetSystemHardwareContentService(
                    (ISystemDocumentContent)(_diagram.Components.OfType<SystemHardware>().FirstOrDefault<ISystemDiagramContent>() ?? _diagram)).ItemHeight;
            }

            // Accessory slots get extra spacing unless they are the last visible accessory slot.
            if (_diagram.IsAccessorySlot)
            {
                diagramHeight += DiagramHeightAdjustmentIfLastAccessorySlot();
            }

            // If there are embedded slots, add padding.  This prevents borders from running into each other.
            if (LayoutableUtilities.IsEmbeddedSlot(_diagram, Policy) && !_diagram.IsLastNestedDiagram)
            {
                // Adds 5 after every embedded slot except the last nested diagram.
                diagramHeight += 5;
            }

            diagramHeight += GetFooterHeight();
            return diagramHeight;
        }

        private float DiagramHeightAdjustmentIfLastAccessorySlot()
        {
            var owningHardware = _diagram.OwningHardware;
            // Only visible accessory slots count when looking for the last one.
            var lastOne = owningHardware?.NestedDiagrams.OfType<SystemHardwareDiagram>().Where(x=>x.IsContentVisible).LastOrDefault(x => x.IsAccessorySlot);
            if (lastOne != null)
            {
                // The last accessory slot doesn't need a spacing after it, so the heigth is adjusted.
                return (_diagram == lastOne) ? -4 : 5;
            }

            return 0;
        }

        private readonly SystemHardwareDiagram _diagram;
    }
}
