using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Panel Common")]
[assembly: AssemblyDescription("Defines members common to both the standard and moccable implementations of panel components.")]
[assembly: AssemblyFileVersion("22.5.0.49374")]
[assembly: InternalsVisibleTo("PanelCommonTestLibrary")]
[assembly: InternalsVisibleTo("PanelCommonServiceTests")]
[assembly: InternalsVisibleTo("MocControls")]
[assembly: InternalsVisibleTo("PanelCommonNIUnitTestProject")]
[assembly: InternalsVisibleTo("PanelCommonMocTestLibrary")]
[assembly: InternalsVisibleTo("PanelCommonNIMocTestProject")]
