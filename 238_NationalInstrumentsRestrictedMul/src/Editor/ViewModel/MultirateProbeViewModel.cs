using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// MultirateProbeViewModel
    /// </summary>
    public class MultirateProbeViewModel : ProbeViewModel
    {
        /// <summary>
        /// MultirateProbeViewModel constructor
        /// </summary>
        public MultirateProbeViewModel(MultirateProbe probe) : base(probe) { }

        /// <summary>
        /// Gets the data type of the wire that is being probed.
        /// </summary>
        public override ValriTor DataType
        {
            get
            {
                var type = base.DataType;

                // An unset type is passed through because there is no element type to derive from
                // it.
                if (type.IsUnset())
                {
                    return type;
                }

                // The probe always reports a one-level array of the element type, so a scalar wire
                // and an array wire of the same element both show as an array.
                return PFTypes.GetElementTypeIfArrayUsingEphemeral(type).MakeArray();
            }
        }

        protected override bool CanCreateBreakpointCore()
        {
            // The LVDSP compiler can't generate a diag wire inside of a multirate node
            // Block that scenario
            if (this.Probe.Connectable is Wire)
            {
                // Any probe on a wire is refused a breakpoint. Other connectables fall through to
                // the base rule.
                return false;
            }

            return base.CanCreateBreakpointCore();
        }

    }
}
