using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// Kind for a copper MXI connector port; the kind name string is persisted in project files, so
    /// changing it breaks loading of saved projects.
    /// </summary>
    [ExportKind(typeof(CopperG1X4ConnectorPortKind))]
    public class CopperG1X4ConnectorPortKind : MxiConnectorPortKind
    {
        /// <summary>
        /// The name of this element
        /// </summary>
        public static readonly KindName Name = KindName.Get("Mxi.CopperG1X4", MxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Copper MXI connector port kind; its name is stored in saved projects and must stay stable.
    /// </summary>
    [ExportKind(typeof(CopperG1X8ConnectorPortKind))]
    public class CopperG1X8ConnectorPortKind : MxiConnectorPortKind
    {
        /// <summary>
        /// The name of this element
        /// </summary>
        public static readonly KindName Name = KindName.Get("Mxi.CopperG1X8", MxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Copper MXI connector port kind for the combined X4X8 variant; its persisted name must stay
    /// stable.
    /// </summary>
    [ExportKind(typeof(CopperG1X4X8ConnectorPortKind))]
    public class CopperG1X4X8ConnectorPortKind : MxiConnectorPortKind
    {
        /// <summary>
        /// The name of this element
        /// </summary>
        public static readonly KindName Name = KindName.Get("Mxi.CopperG1X4X8", MxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Copper MXI connector port kind; its persisted name must stay stable.
    /// </summary>
    [ExportKind(typeof(CopperG1X16ConnectorPortKind))]
    public class CopperG1X16ConnectorPortKind : MxiConnectorPortKind
    {
        /// <summary>
        /// The name of this element
        /// </summary>
        public static readonly KindName Name = KindName.Get("Mxi.CopperG1X16", MxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Fiber MXI connector port kind; its persisted name must stay stable.
    /// </summary>
    [ExportKind(typeof(FiberCX4ConnectorPortKind))]
    public class FiberCX4ConnectorPortKind : MxiConnectorPortKind
    {
        /// <summary>
        /// The name of this element
        /// </summary>
        public static readonly KindName Name = KindName.Get("Mxi.FiberCX4", MxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Fiber MXI connector port kind; its persisted name must stay stable.
    /// </summary>
    [ExportKind(typeof(FiberLCDuplexConnectorPortKind))]
    public class FiberLCDuplexConnectorPortKind : MxiConnectorPortKind
    {
        /// <summary>
        /// The name of this element
        /// </summary>
        public static readonly KindName Name = KindName.Get("Mxi.FiberLCDuplex", MxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// The only kind here derived from the reconfigurable base; reconfigurable bank endpoints
    /// create ports of this kind.
    /// </summary>
    [ExportKind(typeof(Sff8644ConnectorPortKind))]
    public class Sff8644ConnectorPortKind : ReconfigurableMxiConnectorPortKind
    {
        /// <summary>
        /// The name of this element
        /// </summary>
        public static readonly KindName Name = KindName.Get("Mxi.Sff8644", MxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
