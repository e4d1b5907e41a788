namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
	using System.ComponentModel.Composition;
	using System.Windows;
	
	using NationalInstruments;
	using NationalInstruments.Core;
	using NationalInstruments.Collections;
	using NationalInstruments.Composition;
	using NationalInstruments.Configuration;
	using NationalInstruments.Linking;
	using NationalInstruments.Logging;	
	using NationalInstruments.Messaging;
	using NationalInstruments.ObjectModel;
	using NationalInstruments.PropertyPages;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.SourceModel.IO;
	using NationalInstruments.SourceModel.PropertyPages;
	using NationalInstruments.SourceModel.Services;
	using NationalInstruments.SystemDiagram;
	using NationalInstruments.SystemDiagram.DisplayData;
	using NationalInstruments.SystemDiagram.SourceModel;
	using NationalInstruments.SystemManagement;
	using NationalInstruments.SystemModel;
	using NationalInstruments.Targets;
	using NationalInstruments.Verification;

    using NationalInstruments.Core.Resources;

    

	/// <summary>
	/// A kind definition for ScopePxiModuleKind.
	/// </summary>
	[ExportKind(typeof(ScopePxiModuleKind))]
	public class ScopePxiModuleKind : global::NationalInstruments.Pxi.SystemModel.PxiModuleKind
	{
		/// <summary>
		/// The namespace and name of the ScopePxiModuleKind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopePxiModule", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopeDesktopKind.
	/// </summary>
	[ExportKind(typeof(ScopeDesktopKind))]
	public class ScopeDesktopKind : global::NationalInstruments.SystemModel.ConnectorPortKind
	{
		/// <summary>
		/// The namespace and name of the ScopeDesktopKind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopeDesktop", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopeDesktopModuleKind.
	/// </summary>
	[ExportKind(typeof(ScopeDesktopModuleKind))]
	public class ScopeDesktopModuleKind : global::NationalInstruments.Desktop.SystemModel.DesktopModuleKind
	{
		/// <summary>
		/// The namespace and name of the ScopeDesktopModuleKind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopeDesktopModule", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopeDeviceModuleKind.
	/// </summary>
	[ExportKind(typeof(ScopeDeviceModuleKind))]
	public class ScopeDeviceModuleKind : global::NationalInstruments.SystemModel.DeviceKind
	{
		/// <summary>
		/// The namespace and name of the ScopeDeviceModuleKind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopeDeviceModule", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopeAccessoryModuleKind.
	/// </summary>
	[ExportKind(typeof(ScopeAccessoryModuleKind))]
	public class ScopeAccessoryModuleKind : global::NationalInstruments.SystemModel.AccessoryKind
	{
		/// <summary>
		/// The namespace and name of the ScopeAccessoryModuleKind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopeAccessoryModule", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopePxiModuleDAQmxKind.
	/// </summary>
	[ExportKind(typeof(ScopePxiModuleDAQmxKind))]
	public class ScopePxiModuleDAQmxKind : global::NationalInstruments.Scope.SystemDesign.plugin.SystemModel.ScopePxiModuleKind
	{
		/// <summary>
		/// The namespace and name of the ScopePxiModuleDAQmxKind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopePxiModuleDAQmx", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopeDesktopModuleDAQmxKind.
	/// </summary>
	[ExportKind(typeof(ScopeDesktopModuleDAQmxKind))]
	public class ScopeDesktopModuleDAQmxKind : global::NationalInstruments.Scope.SystemDesign.plugin.SystemModel.ScopeDesktopModuleKind
	{
		/// <summary>
		/// The namespace and name of the ScopeDesktopModuleDAQmxKind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopeDesktopModuleDAQmx", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopeDeviceModuleDAQmxKind.
	/// </summary>
	[ExportKind(typeof(ScopeDeviceModuleDAQmxKind))]
	public class ScopeDeviceModuleDAQmxKind : global::NationalInstruments.Scope.SystemDesign.plugin.SystemModel.ScopeDeviceModuleKind
	{
		/// <summary>
		/// The namespace and name of the ScopeDeviceModuleDAQmxKind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopeDeviceModuleDAQmx", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopePxiModule5110Kind.
	/// </summary>
	[ExportKind(typeof(ScopePxiModule5110Kind))]
	public class ScopePxiModule5110Kind : global::NationalInstruments.Scope.SystemDesign.plugin.SystemModel.ScopePxiModuleKind
	{
		/// <summary>
		/// The namespace and name of the ScopePxiModule5110Kind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopePxiModule5110", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopeDesktopModule5110Kind.
	/// </summary>
	[ExportKind(typeof(ScopeDesktopModule5110Kind))]
	public class ScopeDesktopModule5110Kind : global::NationalInstruments.Scope.SystemDesign.plugin.SystemModel.ScopeDesktopModuleKind
	{
		/// <summary>
		/// The namespace and name of the ScopeDesktopModule5110Kind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopeDesktopModule5110", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopeDeviceModule5110Kind.
	/// </summary>
	[ExportKind(typeof(ScopeDeviceModule5110Kind))]
	public class ScopeDeviceModule5110Kind : global::NationalInstruments.Scope.SystemDesign.plugin.SystemModel.ScopeDeviceModuleKind
	{
		/// <summary>
		/// The namespace and name of the ScopeDeviceModule5110Kind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopeDeviceModule5110", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopePxiModule5164Kind.
	/// </summary>
	[ExportKind(typeof(ScopePxiModule5164Kind))]
	public class ScopePxiModule5164Kind : global::NationalInstruments.Scope.SystemDesign.plugin.SystemModel.ScopePxiModuleKind
	{
		/// <summary>
		/// The namespace and name of the ScopePxiModule5164Kind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopePxiModule5164", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopeDesktopModule5164Kind.
	/// </summary>
	[ExportKind(typeof(ScopeDesktopModule5164Kind))]
	public class ScopeDesktopModule5164Kind : global::NationalInstruments.Scope.SystemDesign.plugin.SystemModel.ScopeDesktopModuleKind
	{
		/// <summary>
		/// The namespace and name of the ScopeDesktopModule5164Kind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopeDesktopModule5164", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopeDeviceModule5164Kind.
	/// </summary>
	[ExportKind(typeof(ScopeDeviceModule5164Kind))]
	public class ScopeDeviceModule5164Kind : global::NationalInstruments.Scope.SystemDesign.plugin.SystemModel.ScopeDeviceModuleKind
	{
		/// <summary>
		/// The namespace and name of the ScopeDeviceModule5164Kind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopeDeviceModule5164", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopePxiModule517xKind.
	/// </summary>
	[ExportKind(typeof(ScopePxiModule517xKind))]
	public class ScopePxiModule517xKind : global::NationalInstruments.Scope.SystemDesign.plugin.SystemModel.ScopePxiModuleKind
	{
		/// <summary>
		/// The namespace and name of the ScopePxiModule517xKind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopePxiModule517x", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopeDesktopModule517xKind.
	/// </summary>
	[ExportKind(typeof(ScopeDesktopModule517xKind))]
	public class ScopeDesktopModule517xKind : global::NationalInstruments.Scope.SystemDesign.plugin.SystemModel.ScopeDesktopModuleKind
	{
		/// <summary>
		/// The namespace and name of the ScopeDesktopModule517xKind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopeDesktopModule517x", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}

	/// <summary>
	/// A kind definition for ScopeDeviceModule517xKind.
	/// </summary>
	[ExportKind(typeof(ScopeDeviceModule517xKind))]
	public class ScopeDeviceModule517xKind : global::NationalInstruments.Scope.SystemDesign.plugin.SystemModel.ScopeDeviceModuleKind
	{
		/// <summary>
		/// The namespace and name of the ScopeDeviceModule517xKind kind.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Scope.ScopeDeviceModule517x", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");
	}
}
