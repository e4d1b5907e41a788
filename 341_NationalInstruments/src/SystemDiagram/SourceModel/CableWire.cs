using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Written new from its callers (the cable wiring behaviour, context and rules, the wiring tool, the view model
    /// provider): a cable on the system diagram, a Manhattan wire whose joints are <see cref="CableWireJoint"/>s and
    /// which stands for the system model's channel between the ports it joins (the content manager maps that channel to
    /// it, so it is the channel's document content).
    /// </summary>
    public class CableWire : ManhattanWire, ISystemDiagramContent
    {
        private const string ElementName = "CableWire";
        private bool _isContentVisible = true;

        /// <summary>The data type of a cable, by which its terminals, images and brushes are found.</summary>
        public static readonly ValriTor CableType = SolvaNia.UInt16.MakeEnumeration(ElementName);

        /// <summary>Creates a cable wire.</summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram")]
        public static new CableWire Create(IElementCreateInfo elementCreateInfo)
        {
            var wire = new CableWire();
            wire.Init(elementCreateInfo);
            return wire;
        }

        /// <summary>The channel this cable stands for; null until the ports it joins are connected.</summary>
        public IChannel Channel { get; set; }

        /// <summary>The system model content of this cable: its channel.</summary>
        public ISystemModelContent SystemModelContent => Channel;

        /// <summary>The name of the cable's element (the content manager maps its channel to it as document content).</summary>
        public string ModelName => ElementName;

        /// <inheritdoc/>
        public void OnSymbolChanged(DynamicPropertySymbol symbol)
        {
            DocumentModelUtilities.OnSymbolChanged(symbol, this);
        }

        /// <summary>Gets or sets whether the cable is shown; a change is undoable.</summary>
        public bool IsContentVisible
        {
            get => _isContentVisible;
            set
            {
                if (_isContentVisible != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsContentVisible), _isContentVisible, value, (v, _) => _isContentVisible = v, TransactionHints.Visual);
                    _isContentVisible = value;
                }
            }
        }

        /// <summary>Gets or sets the layout manager of the cable's diagram content (the cable wire service hands cables on as
        /// the channel's diagram contents); null until the content is attached to a document.</summary>
        public ISystemDiagramLayoutManager LayoutManager { get; set; }

        /// <summary>A cable can still be wired while it has a dangling end.</summary>
        public bool CurrentlyWireable => Joints.Any(j => j.Dangling);

        /// <summary>
        /// Gets whether the cable is broken: it has a loose end, a joint that stands at no terminal (left so when the
        /// terminal at its end was removed, or while a cable is being laid); the cleanup rule and the wiring context clip
        /// such ends, and its view model draws it broken.
        /// </summary>
        public bool IsBroken => Joints.Any(j => j.Dangling);

        /// <summary>
        /// Removes the cable's broken segments: each loose end is taken out with its segment, until every end of the
        /// cable stands at a terminal. Segments that end at <paramref name="terminalsToKeep"/> are not loose and stay.
        /// </summary>
        /// <param name="terminalsToKeep">Terminals whose segments stay (the cleanup rule names none).</param>
        public void RemoveBrokenSegments(IEnumerable<Terminal> terminalsToKeep)
        {
            RemoveDanglingSegments();
        }

        /// <summary>
        /// Gets this cable and the cables joined to it through tunnels that are not shown (the system diagram's
        /// structures pass a cable through their borders on such tunnels, so the pieces are one cable to the user): the
        /// cable itself first.
        /// </summary>
        public IEnumerable<CableWire> WiresConnectedByInvisibleTunnels
        {
            get
            {
                var cables = new List<CableWire> { this };
                for (int i = 0; i < cables.Count; i++)
                {
                    foreach (var wireTerminal in cables[i].WireTerminals)
                    {
                        if (!(wireTerminal.ConnectedTerminal?.Owner is Tunnel tunnel) || tunnel.Visible)
                        {
                            continue;
                        }
                        foreach (var tunnelTerminal in tunnel.BorderNodeTerminals)
                        {
                            if ((tunnelTerminal.ConnectedTerminal as WireTerminal)?.Wire is CableWire joined && !cables.Contains(joined))
                            {
                                cables.Add(joined);
                            }
                        }
                    }
                }
                return cables;
            }
        }

        /// <summary>
        /// The dangling joint closest to (or, with <paramref name="closest"/> false, farthest from) <paramref name="joint"/>,
        /// leaving out the joint itself and the joints in <paramref name="excluded"/>; null when there is none.
        /// </summary>
        public WireJoint GetClosestOrFarthestDanglingJoint(WireJoint joint, bool closest, ICollection<WireJoint> excluded)
        {
            var candidates = Joints.Where(j => j.Dangling && j != joint && (excluded == null || !excluded.Contains(j)))
                .Select(j => (Joint: j, Distance: DistanceSquared(j.Location, joint.Location)));
            var ordered = closest ? candidates.OrderBy(c => c.Distance) : candidates.OrderByDescending(c => c.Distance);
            return ordered.Select(c => c.Joint).FirstOrDefault();
        }

        private static double DistanceSquared(SMPoint first, SMPoint second)
        {
            double dx = first.X - second.X, dy = first.Y - second.Y;
            return (dx * dx) + (dy * dy);
        }
    }
}
