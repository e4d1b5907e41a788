using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Visa.SystemDesign.SystemModel
{
	/// <summary>
	/// Represents the kind for all VISA instrument resources
	/// </summary>
	[ExportKind(typeof(VisaDeviceKind), IsAbstract = true)]
	public class VisaDeviceKind : DeviceKind
	{
		/// <summary>
		/// Represents the <see cref="KindName"/> of the kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("VisaResource.VisaDevice", VisaSystemModelNamespaceSchema.ParsableNamespaceName);
	}

    /// <summary>
    /// Represents the kind for all GPIB instrument resources
    /// </summary>
    [ExportKind(typeof(VisaGpibResourceKind))]
	public class VisaGpibResourceKind : VisaDeviceKind
	{
		/// <summary>
		/// Represents the <see cref="KindName"/> of the kind.
		/// </summary>
		public static new readonly KindName Name = KindName.Get("VisaResource.VisaGpibResource", VisaSystemModelNamespaceSchema.ParsableNamespaceName);
	}

	/// <summary>
	/// Represents the kind for all Pcie instrument resources
	/// </summary>
	[ExportKind(typeof(VisaPcieResourceKind))]
	public class VisaPcieResourceKind : DesktopModuleKind
	{
		/// <summary>
		/// Represents the <see cref="KindName"/> of the kind.
		/// </summary>
		public static new readonly KindName Name = KindName.Get("VisaResource.VisaPcieResource", VisaSystemModelNamespaceSchema.ParsableNamespaceName);
	}

    /// <summary>
    /// Represents the kind for all serial instrument resources
    /// </summary>
    [ExportKind(typeof(VisaSerialResourceKind))]
    public class VisaSerialResourceKind : VisaDeviceKind
    {
        /// <summary>
        /// Represents the <see cref="KindName"/> of the kind.
        /// </summary>
        public static new readonly KindName Name = KindName.Get("VisaResource.VisaSerialResource", VisaSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents the kind for all TCPIP ALRIREN instrument resources
    /// </summary>
    [ExportKind(typeof(VisaTcpAlrirenResourceKind))]
    public class VisaTcpAlrirenResourceKind : VisaDeviceKind
	{
		/// <summary>
		/// Represents the <see cref="KindName"/> of the kind.
		/// </summary>
		public static new readonly KindName Name = KindName.Get("VisaResource.VisaTcpipAlrirenResource", VisaSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents the kind for all TCP Socket instrument resources
    /// </summary>
    [ExportKind(typeof(VisaTcpSocketResourceKind))]
    public class VisaTcpSocketResourceKind : VisaDeviceKind
	{
		/// <summary>
		/// Represents the <see cref="KindName"/> of the kind.
		/// </summary>
		public static new readonly KindName Name = KindName.Get("VisaResource.VisaTcpipSocketResource", VisaSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Represents the kind for all USB instrument resources
    /// </summary>
    [ExportKind(typeof(VisaUsbAlrirenResourceKind))]
    public class VisaUsbAlrirenResourceKind : VisaDeviceKind
	{
		/// <summary>
		/// Represents the <see cref="KindName"/> of the kind.
		/// </summary>
		public static new readonly KindName Name = KindName.Get("VisaResource.VisaUsbAlrirenResource", VisaSystemModelNamespaceSchema.ParsableNamespaceName);
	}
}
