using System.Diagnostics.CodeAnalysis;
using PxiModel = NationalInstruments.Pxi.SystemModel;
using CoreModel = NationalInstruments.SystemModel;
using DesktopModel = NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DMM.SystemDesign.plugin.SystemModel
{
	/// <summary>
	/// Base kind for PXI multimeter modules; the DAQmx and 408x PXI kinds derive from it.
	/// </summary>
	[ExportKind(typeof(DMMPxiModuleKind))]
	public class DMMPxiModuleKind : PxiModel.PxiModuleKind
	{
        /// <summary>
        /// Initializes a new instance of the DMMPxiModuleKind class.
        /// </summary>
        public DMMPxiModuleKind()
: base()
		{
		}
		
		/// <summary>
		/// The name string and namespace URI identify this kind in persisted models; renaming
		/// either breaks loading of saved files.
		/// </summary>
		public static readonly KindName Name =
            KindName.Get("DMM.DMMPxiModule", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
	}
	
	/// <summary>
	/// Derives from a connector port kind rather than a module kind, unlike its siblings.
	/// </summary>
	[ExportKind(typeof(DMMDesktopKind))]
    public class DMMDesktopKind : CoreModel.ConnectorPortKind
	{
        /// <summary>
        /// Initializes a new instance of the DMMDesktopKind class.
        /// </summary>
        public DMMDesktopKind()
: base()
		{
		}
		
		public static readonly KindName Name =
            KindName.Get("DMM.DMMDesktop", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

	/// <summary>
	/// Base kind for desktop modules; the DAQmx and 408x desktop kinds derive from it.
	/// </summary>
	[ExportKind(typeof(DMMDesktopModuleKind))]
	public class DMMDesktopModuleKind : DesktopModel.DesktopModuleKind
	{
        /// <summary>
        /// Initializes a new instance of the DMMDesktopModuleKind class.
        /// </summary>
        public DMMDesktopModuleKind()
: base()
		{
		}
		
		public static readonly KindName Name =
            KindName.Get("DMM.DMMDesktopModule", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// Base kind for device modules; the DAQmx and 408x device kinds derive from it.
	/// </summary>
	[ExportKind(typeof(DMMDeviceModuleKind))]
    public class DMMDeviceModuleKind : CoreModel.DeviceKind
	{
        /// <summary>
        /// Initializes a new instance of the DMMDeviceModuleKind class.
        /// </summary>
        public DMMDeviceModuleKind()
: base()
		{
		}
		
		public static readonly KindName Name =
            KindName.Get("DMM.DMMDeviceModule", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
	}

    /// <summary>
    /// No driver service is registered for this accessory kind in the driver service builder.
    /// </summary>
    [ExportKind(typeof(DMMAccessoryModuleKind))]
    public class DMMAccessoryModuleKind : CoreModel.AccessoryKind
    {
        /// <summary>
        /// Initializes a new instance of the DMMAccessoryModuleKind class.
        /// </summary>
        public DMMAccessoryModuleKind()
        : base()
        {
        }

        public static readonly KindName Name =
            KindName.Get("DMM.DMMAccessoryModule", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

    /// <summary>
    /// The PXI catalog items in this plugin use this kind, and it receives the DAQmx driver
    /// service.
    /// </summary>
    [ExportKind(typeof(DMMPxiModuleDAQmxKind))]
    public class DMMPxiModuleDAQmxKind : DMMPxiModuleKind
    {
        /// <summary>
        /// Initializes a new instance of the DMMPxiModuleDAQmxKind class.
        /// </summary>
        public DMMPxiModuleDAQmxKind()
        : base()
        {
        }

        public static readonly KindName Name =
            KindName.Get("DMM.DMMPxiModuleDAQmx", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

    [ExportKind(typeof(DMMDesktopModuleDAQmxKind))]
    public class DMMDesktopModuleDAQmxKind : DMMDesktopModuleKind
    {
        /// <summary>
        /// Initializes a new instance of the DMMDesktopModuleDAQmxKind class.
        /// </summary>
        public DMMDesktopModuleDAQmxKind()
        : base()
        {
        }

        public static readonly KindName Name =
            KindName.Get("DMM.DMMDesktopModuleDAQmx", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

    [ExportKind(typeof(DMMDeviceModuleDAQmxKind))]
    public class DMMDeviceModuleDAQmxKind : DMMDeviceModuleKind
    {
        /// <summary>
        /// Initializes a new instance of the DMMDeviceModuleDAQmxKind class.
        /// </summary>
        public DMMDeviceModuleDAQmxKind()
        : base()
        {
        }

        public static readonly KindName Name =
            KindName.Get("DMM.DMMDeviceModuleDAQmx", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

    /// <summary>
    /// Receives the 408x driver service rather than the DAQmx one; the split is by kind type, not
    /// by base class.
    /// </summary>
    [ExportKind(typeof(DMMPxiModule408xKind))]
    public class DMMPxiModule408xKind : DMMPxiModuleKind
    {
        /// <summary>
        /// Initializes a new instance of the DMMPxiModule408xKind class.
        /// </summary>
        public DMMPxiModule408xKind()
        : base()
        {
        }

        public static readonly KindName Name =
            KindName.Get("DMM.DMMPxiModule408x", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

    [ExportKind(typeof(DMMDesktopModule408xKind))]
    public class DMMDesktopModule408xKind : DMMDesktopModuleKind
    {
        /// <summary>
        /// Initializes a new instance of the DMMDesktopModule408xKind class.
        /// </summary>
        public DMMDesktopModule408xKind()
        : base()
        {
        }

        public static readonly KindName Name =
            KindName.Get("DMM.DMMDesktopModule408x", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }

    [ExportKind(typeof(DMMDeviceModule408xKind))]
    public class DMMDeviceModule408xKind : DMMDeviceModuleKind
    {
        /// <summary>
        /// Initializes a new instance of the DMMDeviceModule408xKind class.
        /// </summary>
        public DMMDeviceModule408xKind()
        : base()
        {
        }

        public static readonly KindName Name =
            KindName.Get("DMM.DMMDeviceModule408x", "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel");
    }
}
