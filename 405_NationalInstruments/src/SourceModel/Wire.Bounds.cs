using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

// Written new: the place a wire takes on its diagram, whether it is shown, and its joints as a property (the
// comparison's wire wrappers read them).
namespace NationalInstruments.SourceModel
{
    public partial class Wire
    {
        /// <summary>The joints of the wire as a property; not written with the wire (its joints are its components).</summary>
        public static readonly PropertySymbol JointsPropertySymbol = ExposeStaticProperty<Wire>(
            "Joints", wire => wire.Joints.ToList(), null, null, null, PropertySymbolAttributes.DoNotPersist);

        /// <summary>Gets the smallest rectangle of the wire's diagram that holds all its joints (empty for a wire with none).</summary>
        public SMRect Bounds
        {
            get
            {
                var points = Joints.Select(joint => joint.Location).ToList();
                if (points.Count == 0)
                {
                    return default(SMRect);
                }
                return new SMRect(
                    new SMPoint(points.Min(p => p.X), points.Min(p => p.Y)),
                    new SMPoint(points.Max(p => p.X), points.Max(p => p.Y)));
            }
        }

        /// <summary>Gets the left edge of the wire's bounds (238's wire adorners place themselves from it).</summary>
        public float Left => Bounds.Left;

        /// <summary>Gets the top edge of the wire's bounds.</summary>
        public float Top => Bounds.Top;

        /// <summary>Gets the joint the wire starts at: its source terminal's joint, else its first joint.</summary>
        public WireJoint StartJoint => SourceTerminal?.Joint ?? Joints.FirstOrDefault();

        /// <summary>
        /// Gets or sets whether the wire is shown: not when it is hidden (309's docked constants hide the wire to their
        /// terminal), nor when one of its ends is wired to a terminal that is hidden.
        /// </summary>
        public bool Visible
        {
            get
            {
                return !_hidden && Terminals.All(terminal => (terminal.ConnectedTerminal as WireableTerminal)?.Visible ?? true);
            }

            set
            {
                if (_hidden == value)
                {
                    var oldValue = _hidden;
                    _hidden = !value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Visible), !oldValue, value, (v, _) => _hidden = !v);
                }
            }
        }

        private bool _hidden;
    }
}
