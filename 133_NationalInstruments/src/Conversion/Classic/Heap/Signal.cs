using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Signal Heap Object
    /// </summary>
    [DebuggerDisplay("{WireDescription}")]
    [ClassID(ClassID.Signal)]
    public class Signal : BasicObject
    {
        // 400 is the class number for Joint. Joints are encoded
        // under the terminals in a binary fashion and 400 comes up
        // as a heap tag number so Heap.TryGetHeapType() must
        // return the correct type
        private const int JointHeapClass = 400;

        private readonly List<Terminal> _terminals = new List<Terminal>();

        /// <summary>
        /// Gets or sets a value indicating whether this signal has been modified
        /// always true
        /// </summary>
        public bool Modified
        {   // indicator only
            get { return GetFlag(BasicObjectFlag.IndicatorOnly); }
            set { SetFlag(BasicObjectFlag.IndicatorOnly, value); }
        }

        /// <summary>
        ///  Gets or sets a value indicating whether this signal should span wires
        /// </summary>
        public bool SpanWires
        {
            get { return GetFlag(BasicObjectFlag.CanUseImmediateDraw); }
            set { SetFlag(BasicObjectFlag.CanUseImmediateDraw, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this signal should be adjusted
        /// </summary>
        public bool Adjusted
        {
            get { return GetFlag(BasicObjectFlag.Underlap); }
            set { SetFlag(BasicObjectFlag.Underlap, value); }
        }

        /// <summary>
        /// Gets the diagram that owns this signal
        /// </summary>
        public Diagram OwnerDiagram
        {
            get
            {
                return Owner as Diagram;
            }
        }

        /// <summary>
        /// Gets the terminals on this signal
        /// </summary>
        [HeapTagName(HeapTagName.Terminals)]
        [TagDataType(TagDataType.List)]
        public List<Terminal> Terminals
        {
            get { return _terminals; }
        }

        private string WireDescription
        {
            // Assumes at least one terminal; used only for the debugger display.
            get { return string.Format(CultureInfo.InvariantCulture, "{0} -> {1}", _terminals[0].UniqueID, string.Join(", ", _terminals.Skip(1).Select(t => t.UniqueID.ToString(CultureInfo.InvariantCulture)))); }
        }

        /// <summary>
        /// Gets or sets the label for this wire
        /// </summary>
        [HeapTagName(HeapTagName.Label)]
        [TagDataType(TagDataType.ScopedObject)]
        public Label Label { get; set; }

        /// <summary>
        /// Gets or sets the joints on the wire
        /// </summary>
        [HeapTagName(HeapTagName.WireTable)]
        [TagDataType(TagDataType.List)]
        [PropertyContextHeapClass(JointHeapClass, typeof(Joint))]
        public List<Joint> Joints { get; } = new List<Joint>();

        /// <summary>
        /// Gets or sets the compressed wire table
        /// Handled by DiagramWires now
        /// </summary>
        [HeapTagName(HeapTagName.CompressedWireTable)]
        [TagDataType(TagDataType.String)]
        public string CompressedWireTable
        {
            get { return string.Empty; }
            set { ParseCompressedWireTable(value.ToCharArray()); }
        }

        /// <summary>
        /// Gets or sets the last signal kind.  Used for scalar to array/cluster conversions
        /// and for locating control or indicator
        /// </summary>
        [HeapTagName(HeapTagName.LastSignalKind)]
        [TagDataType(TagDataType.Int16)]
        public short LastSignalKind { get; set; }

        /// <summary>
        /// Gets or sets the state of this signal.  Determined by the bits
        /// </summary>
        [HeapTagName(HeapTagName.State)]
        [TagDataType(TagDataType.Int16)]
        public SignalStates State { get; set; }

        /// <summary>
        /// Gets or sets the wire glyph id
        /// </summary>
        [HeapTagName(HeapTagName.WireGlyphID)]
        [TagDataType(TagDataType.Int32)]
        public int WireGlyphID { get; set; }

        /// <summary>
        /// Gets or sets the signal index
        /// Used for Build Flat Sequence
        /// </summary>
        [HeapTagName(HeapTagName.SignalIndex)]
        [TagDataType(TagDataType.Int32)]
        public int SignalIndex { get; set; }

        /// <summary>
        /// Gets or sets the string represntation of a signal that is in
        /// a state other than valid.  Usefull when DataType, (Locator) is NullD.
        /// Can contain verify times.
        /// </summary>
        [HeapTagName(HeapTagName.Description)]
        [TagDataType(TagDataType.ScopedObjectNoOwner)]
        public CompactStringList Description { get; set; }

        /// <summary>
        /// Gets or sets the wire id
        /// </summary>
        [HeapTagName(HeapTagName.WireID)]
        [TagDataType(TagDataType.Int32)]
        public int WireID { get; set; }

        /// <summary>
        /// A value indicating whether the wire this signal represents is broken
        /// </summary>
        public bool IsBroken
        {
            // Any Type bit set in State marks the wire as broken.
            get { return (State & SignalStates.Type) != 0; }
        }

        private void ParseCompressedWireTable(char[] compressedWireTable)
        {
            // The first char holds the joint count; 0xFF marks an escaped count in the next two
            // chars, low byte first, e.g. chars 0xFF, 0x2C, 0x01 give 300 joints.
            int numberOfJoints = compressedWireTable[0];
            if (numberOfJoints == 0xFF)
            {
                numberOfJoints = (compressedWireTable[2] << 8) + (compressedWireTable[1]);
            }
            // Only the joint count is used here; joint positions are not read from this table.
            Joints.Clear();
            for (int jointCount = 0; jointCount < numberOfJoints; jointCount++)
            {
                Joints.Add(new Joint());
            }
        }

        /// <summary>
        /// Each terminal's type is converted before the wire converter runs, so the converter sees
        /// bound types for all terminals.
        /// </summary>
        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            for (int i = 0; i < Terminals.Count; i++)
            {
                var terminal = Terminals[i];

                // The transaction is committed around the awaited type conversion and reopened
                // afterwards, so no transaction stays open across the await.
                context.VirtualInstrument.CommitTransaction();
                var conversionResult = await ClassicConversionHelpers.ConvertTypeAsync(context.ClassicConverter.ConversionEntry, WireConverter.GetElementTypeIfInnerAutoIndexTerminal(terminal));
                context.VirtualInstrument.BeginTransaction();

                // Bind converted type to terminal
                ((ClassicConverter)context.ClassicConverter).AddedConvertedWireTerminalType(terminal, conversionResult.ConvertedType);
            }

            await context.Host.GetSharedExportedValue<WireConverter>().HandleConversionPhaseAsync(this, context);
        }
    }

    /// <summary>
    /// Extension methods for signals.
    /// </summary>
    public static class SignalExtensions
    {
        /// <summary>
        /// Determines if the signal should be ignored based on conversion rules.
        /// </summary>
        /// <param name="signal">The signal.</param>
        /// <returns><see langword="true"/> if the signal should be ignored.</returns>
        public static bool ShouldIgnore(this Signal signal)
        {
            return IsHiddenSequenceTunnelSignal(signal) || IsHiddenTimedLoopSignal(signal);
        }

        /// <summary>
        /// Determines if the signal is a hidden signal for a sequence structure.
        /// </summary>
        /// <param name="signal">The signal.</param>
        /// <returns><see langword="true"/> if the signal is a hidden sequence structure signal.</returns>
        public static bool IsHiddenSequenceTunnelSignal(this Signal signal)
        {
            // Only two-terminal signals can be hidden duplicates.
            if (signal.Terminals.Count == 2)
            {
                // Hidden tunnels (not real) are connected to the terminals in different SequenceFrame but with
                // the same owner but with the same hotpoint (they are actually on top of the same tunnel).
                SequenceFrame first = signal.Terminals[0].Owner as SequenceFrame;
                SequenceFrame second = signal.Terminals[1].Owner as SequenceFrame;

                if (first != null
                    && second != null
                    && first != second
                    && first.Owner == second.Owner)
                {
                    // Equal hotpoints on sibling frames mean the wires overlap on one tunnel and
                    // would be converted twice.
                    if (signal.Terminals[0].EstimatedHotpoint.Equals(signal.Terminals[1].EstimatedHotpoint))
                    {
                        // On path from a tunnel inside SeqFrame going to some block
                        // diagram node, a NextGen flat sequence structure tunnel is created.  This
                        // Nextgen tunnel will have multiple wires (one for each frame).  Each of the
                        // wires will go into a different diagram, but these wires are on top of each
                        // other.  We don't want to convert one of these joints (hidden) wires twice.
                        // In Classic there is no concept of tunnels, they are just node terminals.
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines if the signal is a hidden signal for a timed loop.
        /// </summary>
        /// <param name="signal">The signal.</param>
        /// <returns><see langword="true"/> if the signal is a hidden timed loop signal.</returns>
        public static bool IsHiddenTimedLoopSignal(this Signal signal)
        {
            if (signal.Terminals.Count == 2)
            {
                TimeLoop timedLoopFirst = signal.Terminals[0].Owner as TimeLoop;
                TimeLoop timedLoopSecond = signal.Terminals[1].Owner as TimeLoop;

                XDataNode xNodeFirst = signal.Terminals[0].Owner as XDataNode;
                XDataNode xNodeSecond = signal.Terminals[1].Owner as XDataNode;

                // A wire between a timed loop and a data node whose SlaveOwner is that loop is
                // treated as hidden, in either terminal order.
                return (timedLoopFirst != null && xNodeSecond != null && xNodeSecond.SlaveOwner == timedLoopFirst)
                    || (xNodeFirst != null && timedLoopSecond != null && xNodeFirst.SlaveOwner == timedLoopSecond);
            }

            return false;
        }
    }

    /// <summary>
    /// Represents a simulation DCO
    /// </summary>
    [ClassID(ClassID.SdfDCO)]
    [ClassID(ClassID.SimulationDCO)]
    public class SimDCO : BlockDiagramController
    {
        /// <summary>
        /// Gets or sets the simulation type
        /// </summary>
        [HeapTagName(HeapTagName.Simtype)]
        [TagDataType(TagDataType.Int32)]
        public int Simtype { get; set; }
    }
}
