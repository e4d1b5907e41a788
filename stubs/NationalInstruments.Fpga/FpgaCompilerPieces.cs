// Stand-in for the FPGA module's compiler pieces that the multirate diagram (238) names on its FPGA paths: the clock-driven
// (single-cycle timed) loop that wraps a diagram's core pipeline, its clock type and validator, the FIFOs and memories of
// cycle-accurate code, the target information service, the FIFO type queries and the dot-file and attribute-name helpers.
// The module and its compiler are absent: what only it can build (loops, FIFOs, memories, clock types) stops here with
// NotSupportedException; the mark of a root compiled for a clock-driven-loop target is kept, and no FIFO type exists here.
using System;
using System.Runtime.CompilerServices;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Fpga.Dfir
{
    /// <summary>
    /// The clock-driven loop the FPGA compiler scripts around a diagram's core pipeline.
    /// </summary>
    public static class ClockDrivenLoop
    {
        private static readonly ConditionalWeakTable<DfirRoot, object> _marked = new ConditionalWeakTable<DfirRoot, object>();

        /// <summary>
        /// Marks <paramref name="dfirRoot"/> as compiled for a clock-driven-loop target.
        /// </summary>
        public static void MarkDfirRootOnClockDrivenLoopTarget(DfirRoot dfirRoot)
        {
            _marked.Remove(dfirRoot);
            _marked.Add(dfirRoot, null);
        }

        /// <summary>
        /// Removes the mark of <see cref="MarkDfirRootOnClockDrivenLoopTarget"/>.
        /// </summary>
        public static void UnmarkDfirRootOnClockDrivenLoopTarget(DfirRoot dfirRoot)
        {
            _marked.Remove(dfirRoot);
        }

        /// <summary>
        /// Scripts a clock-driven loop on <paramref name="diagram"/>, clocked by <paramref name="clockTerminal"/>.
        /// </summary>
        public static ClockDrivenLoopStructure Script(Diagram diagram, Terminal clockTerminal)
        {
            throw new NotSupportedException("Clock-driven loops are the FPGA module's, which is not installed.");
        }
    }

    /// <summary>
    /// A scripted clock-driven loop: its inner diagram, its loop condition and its resolvers.
    /// </summary>
    public abstract class ClockDrivenLoopStructure
    {
        public abstract Diagram Diagram { get; }

        public abstract object LoopCondition { get; }

        public abstract void AddResolver(ICompileResolver resolver);
    }

    /// <summary>
    /// The node that checks a clock input against the selected frequency.
    /// </summary>
    public abstract class ClockValidatorNode
    {
        public abstract Terminal Terminal { get; }

        public static ClockValidatorNode Create(Diagram diagram, ulong clockFrequencyHertz)
        {
            throw new NotSupportedException("Clock validation is the FPGA module's, which is not installed.");
        }
    }

    /// <summary>
    /// A FIFO between a port and a diagram's core pipeline.
    /// </summary>
    public class FIFO
    {
        public FIFO(int depth, ValriTor elementType, DfirRoot dfirRoot, int emptyThreshold)
        {
            throw new NotSupportedException("FIFOs are the FPGA module's, which is not installed.");
        }

        /// <summary>
        /// Drops the FIFO's node on the diagram and gives its terminal.
        /// </summary>
        public Terminal DropFIFONode()
        {
            throw new NotSupportedException("FIFOs are the FPGA module's, which is not installed.");
        }
    }

    /// <summary>
    /// How a FIFO of a given depth is built (the multirate diagram's analysis takes a block-RAM circular buffer as a
    /// bounded FIFO).
    /// </summary>
    public enum FifoType
    {
        BlockRamCircularBuffer
    }

    /// <summary>
    /// The kind of RAM a memory is built of.
    /// </summary>
    public enum MemoryType
    {
        BlockRam,
        DistributedRam,
        // Named by 303's memory node (its FPGA transform).
        RandomAccessMemory
    }

    /// <summary>
    /// How a memory is read and written.
    /// </summary>
    public enum MemoryMode
    {
        SynchronousReadSynchronousWrite,
        // Named by 303's memory node (its FPGA transform).
        CrossClockDomain
    }

    /// <summary>
    /// A memory node: the reference its readers take.
    /// </summary>
    public abstract class MemoryNode : IMemoryCreate
    {
        public abstract Terminal RefOutTerminal { get; }
    }

    /// <summary>
    /// A memory read node.
    /// </summary>
    public abstract class MemoryReadNode : IMemoryRead
    {
        public abstract Terminal RefInTerminal { get; }

        public abstract Terminal AddressTerminal { get; }

        public abstract Terminal DataTerminal { get; }
    }

    /// <summary>
    /// A node that creates a memory: the reference its readers and writers take (303's memory node names the nodes so).
    /// </summary>
    public interface IMemoryCreate
    {
        Terminal RefOutTerminal { get; }
    }

    /// <summary>
    /// A memory read node.
    /// </summary>
    public interface IMemoryRead
    {
        Terminal RefInTerminal { get; }

        Terminal AddressTerminal { get; }

        Terminal DataTerminal { get; }
    }

    /// <summary>
    /// A memory write node.
    /// </summary>
    public interface IMemoryWrite
    {
        Terminal RefInTerminal { get; }

        Terminal AddressTerminal { get; }

        Terminal DataTerminal { get; }
    }

    /// <summary>
    /// The FPGA compiler's memory nodes.
    /// </summary>
    public static class MemoryMethods
    {
        public static MemoryNode CreateMemoryWithInitialValues(Diagram diagram, string name, MemoryType memoryType, MemoryMode memoryMode,
            int readLatency, ValriTor elementType, Array initialValues)
        {
            throw new NotSupportedException("Memories are the FPGA module's, which is not installed.");
        }

        public static MemoryReadNode CreateRead(Diagram diagram)
        {
            throw new NotSupportedException("Memories are the FPGA module's, which is not installed.");
        }

        public static IMemoryWrite CreateWrite(Diagram diagram)
        {
            throw new NotSupportedException("Memories are the FPGA module's, which is not installed.");
        }
    }

    /// <summary>
    /// The FPGA target's information, as its target envoy serves it.
    /// </summary>
    public interface IFpgaTargetInformationService
    {
        FpgaTargetInformation TargetInformation { get; }
    }

    /// <summary>
    /// An FPGA target's facts.
    /// </summary>
    public class FpgaTargetInformation
    {
        public DeviceCharacteristics DeviceInfo { get; set; }
    }
}

namespace NationalInstruments.Fpga.DataTypes
{
    /// <summary>
    /// The FPGA module's clock type.
    /// </summary>
    public static class ClockDataType
    {
        public static ValriTor Type => throw new NotSupportedException("Clock types are the FPGA module's, which is not installed.");
    }

    /// <summary>
    /// Queries of the FPGA module's FIFO types.
    /// </summary>
    public static class FifoTypeExtensions
    {
        /// <summary>
        /// Whether <paramref name="type"/> is a FIFO type: FIFO types are made by the absent module only (FpgaTypes), so none is.
        /// </summary>
        public static bool IsFifoType(this ValriTor type)
        {
            return false;
        }

        public static ValriTor GetFifoElementType(this ValriTor type)
        {
            throw new NotSupportedException("FIFO types are the FPGA module's, which is not installed.");
        }
    }
}

namespace NationalInstruments.Restricted.Fpga.Dfir
{
    /// <summary>
    /// The name an attribute class registers its sparse attribute token under: the class's name.
    /// </summary>
    public static class GetAttributeClassName<T>
    {
        public static string Name => typeof(T).Name;
    }
}

namespace NationalInstruments.Restricted.Fpga.Compiler
{
    /// <summary>
    /// Text of a DFIR element's attributes in a dot file.
    /// </summary>
    public static class DotFileHelper
    {
        /// <summary>
        /// One attribute line: a new line, then the title and the value.
        /// </summary>
        public static string AddAttributeToString(string title, object value)
        {
            return "\n" + title + value;
        }
    }
}

namespace NationalInstruments.Restricted.Fpga.Compiler.Emitter
{
    /// <summary>
    /// Facts of the FPGA emitter about a semantic-analysis target.
    /// </summary>
    public static class SemanticAnalysisTargetInfoExtensions
    {
        /// <summary>
        /// Whether the target compiles for an FPGA: the FPGA compilers are the absent module's, so no target here does.
        /// </summary>
        public static bool IsFpgaCompiler(this ISemanticAnalysisTargetInfo targetInfo)
        {
            return false;
        }
    }
}
