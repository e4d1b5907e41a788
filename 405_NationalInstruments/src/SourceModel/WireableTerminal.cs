using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A terminal that wires connect to, at its hotspot.
    /// </summary>
    public abstract partial class WireableTerminal : Terminal
    {
        private SMPoint _hotspot;

        /// <summary>Gets or sets where wires connect, relative to the top left corner of the terminal's owner.</summary>
        public virtual SMPoint Hotspot
        {
            get
            {
                return _hotspot;
            }

            set
            {
                if (_hotspot != value)
                {
                    var oldValue = _hotspot;
                    _hotspot = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Hotspot), oldValue, value, (v, _) => _hotspot = v);
                }
            }
        }

        /// <inheritdoc />
        protected override SMPoint GetHotspot()
        {
            return Hotspot;
        }

        /// <inheritdoc />
        protected override void SetHotspot(SMPoint hotspot)
        {
            Hotspot = hotspot;
        }

        /// <summary>Gets the hotspot in the coordinates of the terminal's diagram.</summary>
        public SMPoint ActualHotspot
        {
            get
            {
                var ownerBounds = (Owner as IViewElement)?.Bounds ?? default(SMRect);
                return new SMPoint(ownerBounds.X + _hotspot.X, ownerBounds.Y + _hotspot.Y);
            }
        }

        /// <summary>Gets the hotspot as a point of the terminal's diagram.</summary>
        public DiagramPoint HotspotDiagramPoint => new DiagramPoint(Diagram, ActualHotspot);

        /// <summary>Gets the hotspot in the coordinates of another diagram.</summary>
        public SMPoint TransformActualHotspot(Diagram diagram)
        {
            return new DiagramPoint(Diagram, ActualHotspot).TransformTo(diagram).Point;
        }
    }
}
