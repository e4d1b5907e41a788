/*
 * Heap object types for classic loops, each property bound to a heap tag by its attributes. Loop
 * is the abstract base that holds the index, limit and test controllers, the shift registers and
 * the conditional data controllers, and exposes its first diagram and its tunnels as loop tunnels.
 * LoopCount, LoopMax and LoopTest wrap their terminals and throw unless the terminal count is
 * exactly what they expect. LoopTunnel records the tunnel mode and the data controllers tied to a
 * tunnel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.Loop)]
    public abstract class Loop : Structure, ILoop
    {
        [HeapTagName(HeapTagName.LoopIndex)]
        [TagDataType(TagDataType.ScopedObject)]
        public ILoopCount Index {get; set;}

        [HeapTagName(HeapTagName.LoopLimit)]
        [TagDataType(TagDataType.ScopedObject)]
        public ILoopMax Limit {get; set;}

        /// <summary>
        /// Two tag names feed the same property, so a conditional terminal read under either tag
        /// lands in Test.
        /// </summary>
        [HeapTagName(HeapTagName.LoopTest)]
        [HeapTagName(HeapTagName.ForLoopConditionalTerminal)]
        [TagDataType(TagDataType.ScopedObject)]
        public ILoopTest Test {get; set;}

        /// <summary>
        /// The conditional output tunnel of a Loop. Its value is read but not kept.
        /// </summary>
        [HeapTagName(HeapTagName.LoopEnd)]
        [TagDataType(TagDataType.ScopedObject)]
        public DataController End
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Get-only, so reading the list tag has to add to this existing list rather than replace
        /// it; the same holds for ConditionalDCOList.
        /// </summary>
        [HeapTagName(HeapTagName.ShiftRegisters)]
        [TagDataType(TagDataType.List)]
        public List<IShiftRegister> ShiftRegisters { get; } = new List<IShiftRegister>();

        public Diagram Diagram
        {
            // Returns the first entry of Diagrams; indexing fails when the loop has none.
            get { return this.Diagrams[0]; }
        }

        [HeapTagName(HeapTagName.ConditionalDCOList)]
        [TagDataType(TagDataType.List)]
        public List<DataController> ConditionalDCOList { get; } = new List<DataController>();

        public IEnumerable<ILoopTunnel> LoopTunnels
        {
            get
            {
                // Cast is lazy: an InvalidCastException comes only while enumerating, at the first
                // tunnel that is not an ILoopTunnel.
                return this.Tunnels.Cast<ILoopTunnel>();
            }
        }

        /// <summary>
        /// List of feedback initializers of the loop.
        /// </summary>
        public List<InitializeFeedback> FeedbackInitializers { get; } = new List<InitializeFeedback>();
    }

    [ClassID(ClassID.LoopCount)]
    public class LoopCount : BlockDiagramController, ILoopCount
    {
        public Terminal Terminal
        {
            get
            {
                // Exactly one terminal is required, so Last here is that single terminal.
                if (this.Terminals.Count != 1)
                    throw new InvalidOperationException("Expected one terminal");
                else
                    return this.Terminals.Last();
            }
        }
    }

    [ClassID(ClassID.LoopMax)]
    public class LoopMax : BlockDiagramController, ILoopMax
    {
        public Terminal OuterTerminal
        {
            get
            {
                // With exactly two terminals, the last one is the outer terminal and the first,
                // returned by InnerTerminal, the inner one.
                if (this.Terminals.Count != 2)
                    throw new InvalidOperationException("Expected two terminals");
                else
                    return this.Terminals.Last();
            }
        }
        public Terminal InnerTerminal
        {
            get
            {
                if (this.Terminals.Count != 2)
                    throw new InvalidOperationException("Expected two terminals");
                else
                    return this.Terminals.First();
            }
        }
    }

    [ClassID(ClassID.LoopTest)]
    public class LoopTest : BlockDiagramController, ILoopTest
    {
        public Terminal Terminal
        {
            get
            {
                if (this.Terminals.Count != 1)
                    throw new InvalidOperationException("Expected one terminal");
                else
                    return this.Terminals.First();
            }
        }

        public bool StopIfTrue
        {
            get
            {
                // The value lives in the GrpLockedMask bit of the object's flags, so reading and
                // writing StopIfTrue reads and writes that bit.
                return GetFlag(BasicObjectFlag.GrpLockedMask);
            }

            set
            {
                SetFlag(BasicObjectFlag.GrpLockedMask, value);
            }
        }

        protected override void ReplaceWithPlaceholder(Converters.BasicObjectConversionContext context, string originalName, Reporting.ConversionMessage replacementMessage)
        {
            // Goes through the Terminal property, so it throws unless the test has exactly one
            // terminal; the placeholder takes this object's bounds and that terminal.
            Converters.ClassicConversionHelpers.AddDummyPlaceholderNode(context, this.Bounds, this.Terminal.ToEnumerable(), originalName, replacementMessage, false);
        }
    }

    [ClassID(ClassID.LoopTiming)]
    public class LoopTiming : BlockDiagramController
    {
        /// <summary>
        /// Byte offset in the dataspace. Ignore this because it normally differs between versions.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }
    }

    [ClassID(ClassID.LoopTunnel)]
    public class LoopTunnel : Tunnel, ILoopTunnel
    {
        /// <summary>
        /// Marked as a scoped object with no owner, unlike ConditionDCO below, which is a plain
        /// scoped object.
        /// </summary>
        [HeapTagName(HeapTagName.InnerLoopTunnelDCO)]
        [TagDataType(TagDataType.ScopedObjectNoOwner)]
        public DataController InnerLoopTunnelDCO { get; set; }
        
        [HeapTagName(HeapTagName.LoopTunnelConditionDCO)]
        [TagDataType(TagDataType.ScopedObject)]
        public DataController ConditionDCO { get; set; }
        
        [HeapTagName(HeapTagName.ConditionTunnelBoolean)]
        [TagDataType(TagDataType.FirstType)]
        public bool IsBoolean { get; set; }        // for boolean for loops

        [HeapTagName(HeapTagName.TunnelType)]
        [TagDataType(TagDataType.Int32)]
        public LoopTunnelType TunnelType { get; set; }

        [HeapTagName(HeapTagName.DefaultTunnelType)]
        [TagDataType(TagDataType.Int32)]
        public LoopTunnelType DefaultTunnelType { get; set; }

        [HeapTagName(HeapTagName.ThralledTunnel)]
        [TagDataType(TagDataType.ScopedObject)]
        public LoopTunnel ThrallingInputTunnel { get; set; }

        /// <summary>
        /// The three Is properties each compare TunnelType with one value, so at most one is true,
        /// and all are false for any other tunnel type.
        /// </summary>
        public bool IsAutoIndexing
        {
            get { return this.TunnelType == LoopTunnelType.Indexing; }
        }

        public bool IsConcatenating
        {
            get { return this.TunnelType == LoopTunnelType.Concatenating; }
        }

        public bool IsLastValue
        {
            get { return this.TunnelType == LoopTunnelType.LastValue; }
        }
    }
}
