using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FIR
{
    /// <summary>
    /// Implements helpers that encapsulate generation of Xilinx FIR Compiler Tcl scripts.
    /// </summary>
    public class Fir7NodeHelper : FirNodeHelper
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Fir7NodeHelper(FirNode node, DeviceCharacteristics device) : base(node, device)
        {
        }

        /// <summary>
        /// Gets the TCL task helpers.
        /// </summary>
        public override FirTclTaskHelper TclTaskHelper
        {
            // A new task helper is built on every read, so two reads never return the same
            // instance.
            get { return new Fir7TclTaskHelper(FirNode, Device); }
        }

        /// <summary>
        /// Gets the component name.
        /// </summary>
        protected override string ComponentName
        {
            // Replace is ordinal and case-sensitive and changes every "FIR" in the name, e.g.
            // "Top_FIR_3" becomes "Top_FIR7_3". A name without "FIR" passes through unchanged.
            get { return FirNode.ComponentName.Replace("FIR", "FIR7"); }
        }

        /// <summary>
        /// Gets the IP version.
        /// </summary>
        protected override string IpVersion
        {
            // Becomes the version field of the fir_compiler VLNV built in CreateComponentNode.
            get { return "7.2"; }
        }

        /// <summary>
        /// Gets the VI name.
        /// </summary>
        protected override string ViName
        {
            get { return "_FIR7_"; }
        }
    }
}
