using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;
namespace NationalInstruments.VI.Design
{
    // Written new in 351 (no part holds this generation's copy): the probe's view model over 309's ProbeViewModel, whose
    // value observer gives the value, its processed form, HasValue and the text; 381's older copy (left out) overrides those
    // value members itself.

    /// <summary>
    /// ViewModel for <see cref="VIProbe"/>.
    /// </summary>
    public class VIProbeViewModel : ProbeViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public VIProbeViewModel(VIProbe probe) : base(probe)
        {
        }

        #region Properties
        public VIProbe Probe
        {
            get { return (VIProbe)Element; }
        }

        /// <summary>
        ///     Gets the clone path of the current debugged item.
        /// </summary>
        public override ClonePath ClonePath
        {
            get
            {
                // With an edit control the clone path comes from its document editor, so values
                // are looked up for the clone being debugged rather than the source VI.
                return EditControl != null ? EditControl.DocumentEditor.GetClonePath() : base.ClonePath;
            }
        }

        #endregion

        #region Overrides

        protected override bool CanCreateBreakpointCore()
        {
            // A VI probe can always be turned into a breakpoint.
            return true;
        }

        /// <summary>
        /// Create a breakpoint from the probe
        /// </summary>
        protected override Breakpoint CreateBreakpointCore()
        {
            return VIBreakpoint.CopyFrom(Probe);
        }
        #endregion
    }
}
