using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Symbols in the built-in Backplane symbol export.
    /// </summary>
    [ExportSymbols("http://www.ni.com/SystemDesigner/Common/SystemModel")]
    public sealed class BackplaneSymbols : SymbolsExport
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public BackplaneSymbols()
        {
        }

        /// <summary>
        /// The symbols declared here share this namespace, so their serialized names stay distinct
        /// from symbols of other exports that use the same local name.
        /// </summary>
        private static readonly XNamespace XmlNamespace = CommonSystemModelNamespaceSchema.XmlNamespace;

        /// <summary>
        /// identifies the bus clock property symbol
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> BusClock =
            DynamicPropertySymbol.CreateBuilder<bool>("Clock.BusClock", XmlNamespace)
                .WithSerializer(PropertySerializers.BooleanSerializer)
                .ToSymbol();

        /// <summary>
        /// identifies the backplane clock source bus property symbol
        /// </summary>
        public static readonly DynamicPropertySymbol<BackplaneBusType> BackplaneClockSourceBus =
            DynamicPropertySymbol.CreateBuilder<BackplaneBusType>("Clock.BackplaneClockSourceBus", XmlNamespace)
                .ToSymbol();
    }

    /// <summary>
    /// The clock port kind.
    /// </summary>
    [ExportKind(typeof(ClockPortKind))]
    public class ClockPortKind : PortKind
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ClockPortKind()
        {
        }

        /// <summary>
        /// Symbolic name.
        /// </summary>
        public static readonly KindName Name =
            KindName.Get("Port.Clock", "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }

    /// <summary>
    /// The clock gate port kind.
    /// </summary>
    [ExportKind(typeof(ClockGatePortKind))]
    public class ClockGatePortKind : PortKind
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ClockGatePortKind()
        {
        }

        /// <summary>
        /// Symbolic name.
        /// </summary>
        public static readonly KindName Name =
            KindName.Get("Port.ClockGate", "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }

    /// <summary>
    /// The Fifo port kind.
    /// </summary>
    [ExportKind(typeof(FifoPortKind))]
    public class FifoPortKind : PortKind
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public FifoPortKind()
        {
        }

        /// <summary>
        /// Symbolic name.
        /// </summary>
        public static readonly KindName Name =
            KindName.Get("Port.Fifo", "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }

    /// <summary>
    /// The memory port kind.
    /// </summary>
    [ExportKind(typeof(MemoryPortKind))]
    public class MemoryPortKind : PortKind
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MemoryPortKind()
        {
        }

        /// <summary>
        /// Symbolic name.
        /// </summary>
        public static readonly KindName Name =
            KindName.Get("Port.Memory", "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }

    /// <summary>
    /// The register port kind
    /// </summary>
    [ExportKind(typeof(RegisterPortKind))]
    public class RegisterPortKind : PortKind
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RegisterPortKind()
        {
        }

        /// <summary>
        /// Symbolic name.
        /// </summary>
        public static readonly KindName Name =
            KindName.Get("Port.Register", "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }

    /// <summary>
    /// The ClipSocketIO port kind
    /// </summary>
    [ExportKind(typeof(ClipSocketIOPortKind))]
    public class ClipSocketIOPortKind : PortKind
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ClipSocketIOPortKind()
        {
        }

        /// <summary>
        /// Symbolic name.
        /// </summary>
        public static readonly KindName Name =
            KindName.Get("Port.ClipSocketIo", "http://www.ni.com/SystemDesigner/Common/SystemModel");
    }
}
