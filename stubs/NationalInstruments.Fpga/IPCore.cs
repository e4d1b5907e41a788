// Stand-in for the FPGA module's IP-core model that the multirate diagram's Xilinx IP nodes (238) are built on: a component
// with its ports, generics (the core's parameters) and timing, its vendor-library-name-version identifier, the port and
// reset classes, and the DFIR node that instantiates a component. The module's netlist generation is absent; the model
// holds what its callers give it, and the node has one terminal per port and per generic.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.IP;
using NationalInstruments.Fpga.Structures.Netlist;

namespace NationalInstruments.Fpga.IP
{
    /// <summary>Vendor, library, name and version of an IP core.</summary>
    public class VLNV
    {
        public VLNV(string vendor, string library, string name, string version)
        {
            Vendor = vendor;
            Library = library;
            Name = name;
            Version = version;
        }

        public string Vendor { get; }

        public string Library { get; }

        public string Name { get; }

        public string Version { get; }
    }

    /// <summary>The class of an IP core's port (names as the callers give them; numbers not in the tree).</summary>
    public enum IPXactPortClass
    {
        Data,
        Clock,
        ClockEnable,
        Reset,
        BusSingleBitClock,
        XilinxClock
    }

    /// <summary>An IP core: its ports and generics.</summary>
    public interface IComponent
    {
        IEnumerable<IPort> Ports { get; }

        IEnumerable<IGeneric> Generics { get; }
    }

    /// <summary>A unit of an HDL library.</summary>
    public interface ILibraryUnit
    {
    }

    /// <summary>A generic (parameter) of an IP core.</summary>
    public interface IGeneric
    {
        string Name { get; }

        ValriTor DataType { get; }
    }

    /// <summary>The timing of an IP core.</summary>
    public interface IBehavior
    {
        uint ExecutionTime { get; }

        uint InitiationInterval { get; }
    }

    /// <summary>A port of an IP core.</summary>
    public interface IPort
    {
        string Name { get; }

        Direction Direction { get; }

        IPXactPortClass Classification { get; }
    }

    /// <summary>A port that carries a value of the diagram's data types.</summary>
    public interface IParameter
    {
        ValriTor HighLevelDataType { get; }
    }

    /// <summary>A file an IP core needs.</summary>
    public interface IFileDependency
    {
    }
}

namespace NationalInstruments.Fpga.Structures.Netlist
{
    /// <summary>The clock a port is sampled by.</summary>
    public interface IAssociatedClock
    {
    }

    /// <summary>The level that resets a port (names as the callers give them; numbers not in the tree).</summary>
    public enum ResetLogicLevel
    {
        NA
    }
}

namespace NationalInstruments.Fpga.Dfir
{
    /// <summary>
    /// The DFIR node of an IP core: one terminal per port (its direction, the type the node gives the port) and one input
    /// terminal per generic.
    /// </summary>
    public abstract class XilinxCoregenComponent : Node
    {
        private readonly List<IGeneric> _generics;
        private readonly int _firstGenericTerminal;

        protected XilinxCoregenComponent(Diagram parentDiagram, IComponent component)
            : base(parentDiagram)
        {
            Component = component;
            foreach (var port in component.Ports)
            {
                CreateTerminal(port.Direction, PortDataType(port));
            }

            _firstGenericTerminal = Terminals.Count;
            _generics = component.Generics.ToList();
            foreach (var generic in _generics)
            {
                CreateTerminal(Direction.Input, generic.DataType);
            }
        }

        protected XilinxCoregenComponent(Diagram diagram, XilinxCoregenComponent nodeToCopy, NodeCopyInfo copyInfo)
            : base(diagram, nodeToCopy, copyInfo)
        {
            Component = nodeToCopy.Component;
            _generics = nodeToCopy._generics;
            _firstGenericTerminal = nodeToCopy._firstGenericTerminal;
        }

        /// <summary>The IP core.</summary>
        public IComponent Component { get; }

        /// <summary>The terminals of the generics, in the component's order.</summary>
        public IEnumerable<Terminal> GenericTerminals => Terminals.Skip(_firstGenericTerminal);

        /// <summary>The generic a terminal stands for.</summary>
        public IGeneric GetGeneric(Terminal terminal) => _generics[Terminals.IndexOf(terminal) - _firstGenericTerminal];

        /// <summary>The data type of a port's terminal.</summary>
        protected abstract ValriTor PortDataType(IPort port);
    }
}

namespace NationalInstruments.Fpga.DataTypes
{
    /// <summary>The FPGA module's std_logic type: a single bit, standing as a Boolean here.</summary>
    public static class StdLogic
    {
        public static ValriTor Type => PFTypes.Boolean;
    }
}

namespace NationalInstruments.Restricted.Fpga.DataTypes
{
    /// <summary>The hardware (std_logic_vector) view of the diagram's data types.</summary>
    public static class StdLogicTypeExtensions
    {
        /// <summary>The bits a value of the type takes on a port.</summary>
        public static int VectorWidth(this ValriTor dataType) => dataType.IsBoolean() ? 1 : dataType.GetSizeOfTypeInBits();

        /// <summary>The std_logic_vector type of the type's width: an unsigned fixed-point number of as many integer bits here.</summary>
        public static ValriTor GetEquivalentStdLogicType(this ValriTor dataType) =>
            dataType.IsBoolean() ? StdLogicType : dataType.Factory.MakeUnsignedFixedPoint((short)dataType.VectorWidth(), 0);

        private static ValriTor StdLogicType => NationalInstruments.Fpga.DataTypes.StdLogic.Type;
    }
}
