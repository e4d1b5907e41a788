using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Common;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.Resources;
using LocalizedStrings = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Abstract base class for element-based dynamic event registration nodes.
    /// </summary>
    public abstract class DynamicEventRegistrationNode : EventTunnel
    {
        /// <summary>
        /// The width of the dynamic event registration node.
        /// </summary>
        public static readonly float NodeWidth = 25;

        /// <summary>
        /// The height of the dynamic event registration node.
        /// </summary>
        public static readonly float NodeHeight = 20;

        /// <inheritdoc />
        public override SMSize DefaultSize => new SMSize(NodeWidth, NodeHeight);
    }
}
