using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

[assembly: AssemblyVersion("9.0.0.0")]
[assembly: AssemblyFileVersion("26.0.500.320")]
[assembly: AssemblyInformationalVersion("26.0.500-f320.0")]



[assembly: SupportedOSPlatform("windows")]



[assembly: AssemblyTitle("NationalInstruments.SystemDesigner")]
[assembly: AssemblyDescription("NationalInstruments.SystemDesigner")]


[assembly: NeutralResourcesLanguage("en")]
[assembly: ComVisible(false)]
