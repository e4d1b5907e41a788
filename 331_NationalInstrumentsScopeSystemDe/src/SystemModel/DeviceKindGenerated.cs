using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Compiler;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;

#region Namespace
namespace NationalInstruments.Scope.SystemDesign.SystemModel
{
    /// <summary>Specifies the kind of the 5110 module.</summary>
	[NationalInstruments.SourceModel.ExportKind(typeof(ScopePxiModule5110Kind))]
	public class ScopePxiModule5110Kind : ScopePxiModuleKind
	{
        /// <summary>Initializes a new instance of the class.</summary>
        public ScopePxiModule5110Kind()
		{
		}

        ///<summary>Get the kind name to used for this kind.</summary>
        public static readonly KindName Name = KindName.Get("Scope.ScopePxiModule5110", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

    /// <summary>Specifies the kind of the 5164 module.</summary>
	[NationalInstruments.SourceModel.ExportKind(typeof(ScopePxiModule5164Kind))]
	public class ScopePxiModule5164Kind : ScopePxiModuleKind
	{
        /// <summary>Initializes a new instance of the class.</summary>
        public ScopePxiModule5164Kind()
		{
		}

        ///<summary>Get the kind name to used for this kind.</summary>
        public static readonly KindName Name = KindName.Get("Scope.ScopePxiModule5164", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

    /// <summary>Specifies the kind of the 517x module.</summary>
	[NationalInstruments.SourceModel.ExportKind(typeof(ScopePxiModule517xKind))]
	public class ScopePxiModule517xKind : ScopePxiModuleKind
	{
        /// <summary>Initializes a new instance of the class.</summary>
        public ScopePxiModule517xKind()
		{
		}

        ///<summary>Get the kind name to used for this kind.</summary>
        public static readonly KindName Name = KindName.Get("Scope.ScopePxiModule517x", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

    /// <summary>Specifies the kind of the USB device.</summary>
	[NationalInstruments.SourceModel.ExportKind(typeof(ScopeUsbDeviceDAQmxKind))]
	public class ScopeUsbDeviceDAQmxKind : ScopeUsbDeviceKind
	{
        /// <summary>Initializes a new instance of the class.</summary>
        public ScopeUsbDeviceDAQmxKind()
		{
		}

        ///<summary>Get the kind name to used for this kind.</summary>
        public static readonly KindName Name = KindName.Get("Scope.ScopeUsbDeviceDAQmx", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}
}
#endregion
